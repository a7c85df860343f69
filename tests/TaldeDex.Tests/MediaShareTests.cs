/*
 * Runs the media-sharing front end over two backends. The dummy logs each call, and the Android
 * backend's plugin calls are read back from AndroidJavaObject.AllCalls. Files go to the temporary
 * cache path, and each one is deleted first so a leftover file cannot satisfy a check.
 */
using System.IO;
using System.Linq;
using TaldeDex.Internal;
using UnityEngine;
using Xunit;

public class MediaShareTests : SceneTest
{
    static string Cached(string file)
    {
        string path = Application.temporaryCachePath + "/" + file;
        File.Delete(path);
        return path;
    }

    /// <summary>
    /// Compares the first four bytes with the PNG file signature.
    /// </summary>
    static bool IsPng(string path) { return File.ReadAllBytes(path).Take(4).SequenceEqual(new byte[] { 137, 80, 78, 71 }); }

    [Theory]
    [InlineData("sky", "", "sky.png")]
    [InlineData("sky", "shot", "shot.png")]
    [InlineData("", "", "picture.png")]
    public void ShareImageWritesThePngUnderItsName(string texName, string nameOverride, string file)
    {
        string path = Cached(file);
        var tex = new Texture2D(4, 2) { name = texName };
        new MediaShare(new MediaShareDummy()).ShareImage(tex, nameOverride);
        Assert.True(IsPng(path));
        Assert.Contains(EngineHost.Logs, l => l.message == "TaldeDex.MediaShareDummy::ShareImage(" + path + ")");
    }

    [Fact]
    public void MailThroughDummyAndAndroid()
    {
        string screenshot = Cached("screenshot.png"), log = Cached("gamelog.txt");
        var dummy = new MediaShare(new MediaShareDummy());
        dummy.MailIssue("log text", new Texture2D(2, 2));
        Assert.True(IsPng(screenshot));
        Assert.Equal("log text", File.ReadAllText(log));
        // MailIssue writes the log text and the screenshot into the cache, then hands both paths
        // to the backend.
        Assert.Contains(EngineHost.Logs, l => l.message == "TaldeDex.MediaShareDummy::MailIssue(" + log + ", " + screenshot + ")");
        dummy.MailJSON("{\"a\":1}");
        // Through the dummy, MailJSON only logs the JSON text.
        Assert.Contains(EngineHost.Logs, l => l.message == "{\"a\":1}");

        string json = Cached("gdparams_new.json");
        var android = new MediaShare(new MediaShareAndroid());
        android.ShareImage(new Texture2D(2, 2) { name = "sky" });
        android.MailIssue("other log", new Texture2D(2, 2));
        android.MailJSON("{\"b\":2}");
        Assert.Equal("other log", File.ReadAllText(log));
        // The Android backend instead writes the JSON to gdparams_new.json and passes that file's
        // path.
        Assert.Equal("{\"b\":2}", File.ReadAllText(json));
        string cache = Application.temporaryCachePath;
        // Each recorded call prints as its class name, one separator and then the method with its
        // arguments. Substring strips the name and separator, and the calls are compared in order.
        Assert.Equal(new[] {
            "ShareImage(" + cache + "/sky.png)",
            "MailIssue(" + log + ", " + screenshot + ")",
            "MailJSONFile(" + json + ")" },
            AndroidJavaObject.AllCalls.Where(c => c.ClassName.EndsWith("MediaShare")).Select(c => c.ToString().Substring(c.ClassName.Length + 1)));
    }

    [Fact]
    public void HardwareAndroidCallsThePlugin()
    {
        IHardware hardware = new HardwareAndroid();
        hardware.GetMemoryInfo();
        hardware.EnableExitSystemDialog(true);
        // The bool argument prints as True, the form bool.ToString gives.
        Assert.Equal(new[] { "GetMemoryInfo()", "EnableExitSystemDialog(True)" },
            AndroidJavaObject.AllCalls.Where(c => c.ClassName.EndsWith("Hardware")).Select(c => c.ToString().Substring(c.ClassName.Length + 1)));
    }
}
