using UnityEngine;
using TaldeDex;
using Rendering = UnityEngine.Rendering;

public class QualitySelector : MonoBehaviour, IQualitySelector
{
	private const string HD = "hd";

	private const string SD = "sd";

	private enum TextureCompression {DXT, PVRTC, ATC, NOT_SUPPORTED};

	/// <summary>
	/// Get identifier of graphics variant, e.g. "hd", "sd-pvr", "sd-atc", or "sd-dxt".
	/// </summary>
	string IQualitySelector.GetGraphicsVariant() {
		// Yields "hd", or "sd-" plus a compression suffix such as "sd-pvr".
		return IsHD () ? HD : "sd-" + GetSupportedCompression();
	}

	/// <summary>
	/// Determines whether HD resources should be loaded.
	/// </summary>
	public static bool IsHD()
	{
		// HD requires all three: over 700 MB system memory, over 255 MB graphics memory and an
		// OpenGL ES 3 device.
		return 	SystemInfo.systemMemorySize > 700 &&
			SystemInfo.graphicsMemorySize > 255 &&
			SystemInfo.graphicsDeviceType == Rendering.GraphicsDeviceType.OpenGLES3;
	}

	/// <summary>
	/// Return which compression method to use.
	/// </summary>
	private string GetSupportedCompression()
	{
		var pvrtc = false;
		var dxt = false;
		var atc = false;

		pvrtc |= SystemInfo.SupportsTextureFormat (TextureFormat.PVRTC_RGBA2);
		pvrtc |= SystemInfo.SupportsTextureFormat (TextureFormat.PVRTC_RGBA4);
		dxt |= SystemInfo.SupportsTextureFormat (TextureFormat.DXT1);
		dxt |= SystemInfo.SupportsTextureFormat (TextureFormat.DXT5);
		atc |= SystemInfo.SupportsTextureFormat (TextureFormat.ATC_RGBA8);
		
		// Priority is PVRTC, then DXT, then ATC when several are supported.
		if (pvrtc)
			return "pvr";
		else if (dxt)
			return "dxt";
		else if (atc) 
			return "atc";
		else {
			Log.e ("No texture compression supported, defaulting to ATC: " + SystemInfo.graphicsDeviceName);
			// ATC is still returned when nothing is supported, so a variant name always exists.
			return "atc";
		}
	}

}
