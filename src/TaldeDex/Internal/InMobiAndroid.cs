/*
 * Controls regular and rewarded ads through a Java object created in the constructor. Cache
 * methods request a placement in advance, IsReady methods poll for it, and Play methods start it
 * and return the Java side's bool result.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class InMobiAndroid : IInMobi
    {
        private AndroidJavaObject javaObj;

        public InMobiAndroid()
        {
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaInMobi");
        }

        public void Init()
        {
            javaObj.Call("Init");
        }

        public bool PlayRegularAd(string placement)
        {
            return javaObj.Call<bool>("PlayRegularAd", placement);
        }

        public bool PlayRewardedAd(string placement)
        {
            return javaObj.Call<bool>("PlayRewardedAd", placement);
        }

        /// <summary>
        /// No result comes back, so whether caching succeeded is seen only through the matching
        /// IsReady method.
        /// </summary>
        public void CacheRegularAd(string placement)
        {
            javaObj.Call("CacheRegularAd", placement);
        }

        public void CacheRewardedAd(string placement)
        {
            javaObj.Call("CacheRewardedAd", placement);
        }

        public bool IsRegularAdReady(string placement)
        {
            return javaObj.Call<bool>("IsRegularAdReady", placement);
        }

        public bool IsRewardedAdReady(string placement)
        {
            return javaObj.Call<bool>("IsRewardedAdReady", placement);
        }
    }
}
