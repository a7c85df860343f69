/*
 * Forwards container setup, login, string lookups by key and typed variable pushes to a Java
 * object. No state is kept on the C# side.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class GoogleTagManagerAndroid : IGoogleTagManager
    {
        private AndroidJavaObject javaObj;
        public GoogleTagManagerAndroid()
        {
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaGoogleTagManager");
        }
        public void Login()
        {
            javaObj.Call("Login");
        }

        public void Init(string containerId)
        {
            javaObj.Call("Init", containerId);
        }

        public string GetString(string key)
        {
            return javaObj.Call<string>("GetString", key);
        }

        public void PushVariable(string key, string value)
        {
            javaObj.Call("PushVariable", key, value);
        }
        /// <summary>
        /// The overload is chosen at compile time by the static type of value, and int and float
        /// arrive as Java primitives. The Java class needs a matching PushVariable for each of
        /// String, int and float.
        /// </summary>
        public void PushVariable(string key, int value)
        {
            javaObj.Call("PushVariable", key, value);
        }
        public void PushVariable(string key, float value)
        {
            javaObj.Call("PushVariable", key, value);
        }
    }
}
