// Stand-in for the Unity engine: AndroidJavaObject, SystemInfo, Gizmos, GUI, ScriptableObject and
// the engine's enums (not Unity's code). Java is not reachable: AndroidJavaObject records its calls
// and answers what the host set. Gizmos draw nothing; GUI.Box keeps what it was last given.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public sealed class JavaCall
        {
            internal JavaCall(string className, string method, object[] args) { ClassName = className; Method = method; Args = args; }
            public string ClassName { get; }
            public string Method { get; }
            public object[] Args { get; }
            public override string ToString() { return ClassName + "." + Method + "(" + string.Join(", ", Args) + ")"; }
        }

        static readonly Dictionary<(string, string), object> answers = new Dictionary<(string, string), object>();
        // Every call made on any AndroidJavaObject, in order (host helper, not Unity API).
        public static readonly List<JavaCall> AllCalls = new List<JavaCall>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            constructorArgs = args ?? new object[0];
        }

        public readonly string className;
        public readonly object[] constructorArgs;
        public readonly List<JavaCall> Calls = new List<JavaCall>();
        public bool Disposed { get; private set; }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }

        // Returns the answer set for this class and method, else for the method on any class, else default(T).
        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            object value;
            if (!answers.TryGetValue((className, methodName), out value) && !answers.TryGetValue((null, methodName), out value))
                return default(T);
            if (value == null || value is T) return (T)value;
            return (T)Convert.ChangeType(value, typeof(T));
        }

        void Record(string methodName, object[] args)
        {
            var call = new JavaCall(className, methodName, args ?? new object[0]);
            Calls.Add(call);
            AllCalls.Add(call);
        }

        public void Dispose() { Disposed = true; }

        // Host helpers (not Unity API): what a Java method answers (className null: on any class), and a reset.
        public static void SetAnswer(string className, string methodName, object value) { answers[(className, methodName)] = value; }
        public static void SetAnswer(string methodName, object value) { SetAnswer(null, methodName, value); }
        public static void Reset()
        {
            answers.Clear();
            AllCalls.Clear();
        }
    }

    // Host-settable values; the defaults are those of a desktop editor.
    public static class SystemInfo
    {
        static readonly HashSet<TextureFormat> supported = new HashSet<TextureFormat>();

        static SystemInfo() { Reset(); }

        public static string graphicsDeviceName { get; set; }
        public static GraphicsDeviceType graphicsDeviceType { get; set; }
        public static int graphicsMemorySize { get; set; }
        public static int systemMemorySize { get; set; }

        public static bool SupportsTextureFormat(TextureFormat format) { return supported.Contains(format); }

        // Host helpers (not Unity API).
        public static void SetSupportedFormats(params TextureFormat[] formats)
        {
            supported.Clear();
            supported.UnionWith(formats);
        }

        public static void Reset()
        {
            graphicsDeviceName = "Stand-in GPU";
            graphicsDeviceType = GraphicsDeviceType.OpenGLCore;
            graphicsMemorySize = 2048;
            systemMemorySize = 8192;
            SetSupportedFormats(TextureFormat.DXT1, TextureFormat.DXT5);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class GUI
    {
        // Host helpers (not Unity API): what the last Box was given.
        public static Rect LastBoxRect { get; private set; }
        public static string LastBoxText { get; private set; }

        public static void Box(Rect position, string text)
        {
            LastBoxRect = position;
            LastBoxText = text;
        }

        public static void Reset()
        {
            LastBoxRect = default(Rect);
            LastBoxText = null;
        }
    }

    public class ScriptableObject : Object
    {
        protected ScriptableObject() { name = ""; }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public enum LogType { Error = 0, Warning = 2, Log = 3 }

    public enum KeyCode
    {
        Mouse0 = 323, Mouse2 = 325,
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        OpenGLES2 = 8,
        OpenGLES3 = 11,
        OpenGLCore = 17,
    }
}
