using UnityEngine;

/// <summary>
/// Utility class for detecting the current platform
/// </summary>
public class PlatformDetect
{
    /// <summary>
    /// returns true if the current platform is equal to the parameter platform.
    /// 
    /// This method provides a temporary solution to the current incompleteness of
    /// the Unity Runtime Platform Enum class when it comes to desktop platforms:
    /// http://docs.unity3d.com/Documentation/ScriptReference/RuntimePlatform.html
    /// </summary>
    /// <param name="platform">the platform to compare against the current</param>
    /// <returns>true if current platform equals parameter platform</returns>
    public static bool IsPlatform(RuntimePlatform platform)
    {
        // Android, like every other platform, is current only when Application.platform is it.
        if (platform == RuntimePlatform.Android)
            return Application.platform == RuntimePlatform.Android;
        
        // Non-Android platforms are compared against the running platform directly.
        return platform.Equals(Application.platform);
    }
}
