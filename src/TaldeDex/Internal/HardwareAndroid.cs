/*
 * Asks a Java object for a memory report returned as a string and toggles the system exit dialog.
 * Unlike the internal bridges in this namespace, this class is public.
 */
using UnityEngine;


namespace TaldeDex.Internal
{
    public class HardwareAndroid : IHardware
    {
        private AndroidJavaObject javaObj;

        public HardwareAndroid()
        {
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaHardware");
        }

        public string GetMemoryInfo()
        {
            return javaObj.Call<string>("GetMemoryInfo");
        }

        public void EnableExitSystemDialog(bool enable)
        {
            javaObj.Call("EnableExitSystemDialog", enable);
        }
    }
}
