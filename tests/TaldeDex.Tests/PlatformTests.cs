/*
 * Checks how platform-dependent components behave on a simulated engine. Objects marked for other
 * platforms are switched off, mobile menus lose their highlighted button sprites, and the quality
 * selector picks a graphics variant from memory sizes, device type and supported texture formats.
 * Each test sets the fake platform or SystemInfo values first, builds its objects inactive, and
 * then activates them and steps one frame so that the components act on what they find.
 */
using TaldeDex;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class PlatformTests : SceneTest
{
    [Fact]
    public void OnAMobilePlatformOtherPlatformsObjectsGoAndHoverSpritesAreCleared()
    {
        // The platform is set before any object activates, because the components read it when
        // they wake.
        EngineHost.SetPlatform(RuntimePlatform.Android);
        var root = Make("iosRoot");
        var iosOnly = Make("iosOnly");
        iosOnly.transform.SetParent(root.transform, false);
        // The iOS marker names root as its root, so on Android the whole root is switched off, not
        // only the marked child.
        Add<ActivatedPerPlatform>(iosOnly, ("platforms", new[] { RuntimePlatform.IPhonePlayer }), ("root", root));
        var androidOnly = Make("androidOnly");
        Add<ActivatedPerPlatform>(androidOnly, ("platforms", new[] { RuntimePlatform.Android }));
        var menu = Make("menu", typeof(DisableHoverInMobile));
        var button = Make("button", typeof(Button));
        button.transform.SetParent(menu.transform, false);
        var hover = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        button.GetComponent<Button>().spriteState = new SpriteState { highlightedSprite = hover, pressedSprite = hover };
        // The button stays inactive, yet its hover sprite is still expected to be cleared, so the
        // menu reaches inactive children too.
        button.SetActive(false);

        iosOnly.SetActive(true);
        root.SetActive(true);
        androidOnly.SetActive(true);
        menu.SetActive(true);
        Step();

        Assert.False(root.activeSelf);
        Assert.True(androidOnly.activeSelf);
        Assert.Null(button.GetComponent<Button>().spriteState.highlightedSprite);
        // Only the highlighted sprite is cleared; the pressed sprite is still the same object.
        Assert.Same(hover, button.GetComponent<Button>().spriteState.pressedSprite);
        EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
        // CheckActivated is evaluated against the platform current at the call, not the one seen
        // at activation.
        Assert.False(androidOnly.GetComponent<ActivatedPerPlatform>().CheckActivated());
    }

    /// <summary>
    /// The rows show the order followed: enough memory on GLES3 gives hd, PVRTC wins over DXT1,
    /// DXT5 wins over ATC, and GLES2 or low system memory falls back to sd-atc.
    /// </summary>
    [Theory]
    [InlineData(1024, 512, true, new TextureFormat[0], "hd")]
    [InlineData(700, 512, true, new[] { TextureFormat.DXT1, TextureFormat.PVRTC_RGBA4 }, "sd-pvr")]
    [InlineData(1024, 255, true, new[] { TextureFormat.ATC_RGBA8, TextureFormat.DXT5 }, "sd-dxt")]
    [InlineData(1024, 512, false, new[] { TextureFormat.ATC_RGBA8 }, "sd-atc")]
    [InlineData(512, 512, true, new TextureFormat[0], "sd-atc")]
    public void GraphicsVariantFollowsMemoryDeviceAndCompression(int systemMemory, int graphicsMemory, bool gles3, TextureFormat[] formats, string variant)
    {
        SystemInfo.systemMemorySize = systemMemory;
        SystemInfo.graphicsMemorySize = graphicsMemory;
        SystemInfo.graphicsDeviceType = gles3 ? GraphicsDeviceType.OpenGLES3 : GraphicsDeviceType.OpenGLES2;
        SystemInfo.SetSupportedFormats(formats);
        IQualitySelector selector = Add<QualitySelector>(Make("quality"));

        Assert.Equal(variant, selector.GetGraphicsVariant());
        // An error is expected only when falling back to sd-atc with no supported formats; the
        // GLES2 row, which supports ATC, logs none.
        Assert.Equal(variant == "sd-atc" && formats.Length == 0, EngineHost.Logs.Exists(l => l.type == LogType.Error));
    }
}
