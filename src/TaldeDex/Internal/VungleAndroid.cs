/*
 * Forwards plain and incentivized ad playback and readiness checks to a Java object created once
 * in the constructor. Each Java bool result is returned unchanged, and no state is kept in C#.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class VungleAndroid : IVungle
    {
        private AndroidJavaObject javaObj;

        public VungleAndroid()
        { 
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaVungle"); 
        }

        public void Init()
        {
            javaObj.Call("Init"); 
        }

        /// <summary>
        /// This method does not check IsAdReady first; a false result is simply the Java side's
        /// answer.
        /// </summary>
        public bool PlayAd(string placement)
        {
            return javaObj.Call<bool>("PlayAd", placement);
        }

        public bool PlayIncentivizedAd(string placement)
        {
            return javaObj.Call<bool>("PlayIncentivizedAd", placement);
        }

        public bool IsAdReady(string placement)
        {
            return javaObj.Call<bool>("IsAdReady", placement);
        }

        public bool IsIncentivizedAdReady(string placement)
        {
            return javaObj.Call<bool>("IsIncentivizedAdReady", placement);
        }
    }
}
