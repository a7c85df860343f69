// Stand-in for the Unity engine: Debug (not Unity's code). Messages go to the console and to the
// host's log; lines are not drawn (a renderer is not rebuilt).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }

        static void Write(LogType type, object message)
        {
            var text = message == null ? "Null" : message.ToString();
            EngineHost.Logs.Add((type, text));
            if (EngineHost.PrintLogs) Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
        }

        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }
}
