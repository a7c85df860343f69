// Stand-in for the Unity engine: Screen and Application (not Unity's code). The host chooses the
// screen size and the platform (the editor by default, as in the editor's play mode).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Application
    {
        internal static readonly List<string> openedUrls = new List<string>();

        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxEditor;
        public static bool isEditor
        {
            get { return platform == RuntimePlatform.LinuxEditor || platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; }
        }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isPlaying { get { return true; } }
        public static string temporaryCachePath
        {
            get
            {
                var path = Path.Combine(Path.GetTempPath(), "TaldeDex", "cache");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url) { openedUrls.Add(url); }
    }
}
