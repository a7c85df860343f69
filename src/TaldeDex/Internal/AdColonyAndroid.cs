/*
 * Forwards video and rewarded-video ad requests to a Java object and returns each bool answer
 * unchanged. The object is created once in the constructor, and C# keeps no other state.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class AdColonyAndroid : IAdColony
    {
        /// <summary>
        /// Every call names a Java method by string and resolves it by that name and the JNI types
        /// of its arguments.
        /// </summary>
        private AndroidJavaObject javaObj;

        public AdColonyAndroid()
        { 
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaAdColony"); 
        }

        public void Init()
        {
            javaObj.Call("Init"); 
        }

        public bool ShowVideoAd(string placement)
        {
            return javaObj.Call<bool>("ShowVideoAd", placement);
        }

        public bool ShowV4VCAd(string placement)
        {
            return javaObj.Call<bool>("ShowV4VCAd", placement);
        }

        public bool IsVideoAdReady(string placement)
        {
            return javaObj.Call<bool>("IsVideoAdRead", placement);
        }

        public bool IsV4VCAdReady(string placement)
        {
            return javaObj.Call<bool>("IsV4VCAdReady", placement);
        }
    }
}
