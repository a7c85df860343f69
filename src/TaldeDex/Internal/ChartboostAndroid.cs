/*
 * Drives interstitial and rewarded-video ads through a Java object created in the constructor.
 * Cache methods ask the Java side to preload a placement, IsReady methods report whether one can
 * be shown, and Show methods return the Java side's bool answer.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class ChartboostAndroid : IChartboost
    {
        private AndroidJavaObject javaObj;

        public ChartboostAndroid()
        { 
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaChartboost"); 
        }

        public void Init()
        {
            javaObj.Call("Init"); 
        }

        public bool ShowInterstitial(string placement)
        {
            return javaObj.Call<bool>("ShowInterstitial", placement);
        }

        public bool ShowRewardedVideo(string placement)
        {
            return javaObj.Call<bool>("ShowRewardedVideo", placement);
        }

        /// <summary>
        /// Returns nothing, so the C# side learns that caching finished only by polling the
        /// matching IsReady method.
        /// </summary>
        public void CacheInterstitial(string placement)
        {
            javaObj.Call("CacheInterstitial", placement);
        }

        public void CacheRewardedVideo(string placement)
        {
            javaObj.Call("CacheRewardedVideo", placement);
        }

        public bool IsInterstitialReady(string placement)
        {
            return javaObj.Call<bool>("IsInterstitialReady", placement);
        }

        public bool IsRewardedVideoReady(string placement)
        {
            return javaObj.Call<bool>("IsRewardedVideoReady", placement);
        }
    }
}
