/*
 * Sends purchase, level, spending, quality-event and user-email tracking calls to a Java object
 * created in the constructor. No method returns anything, so the caller gets no confirmation that
 * an event was recorded.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class AppsFlyerAndroid : IAppsFlyer
    {
        private AndroidJavaObject javaObj;

        public AppsFlyerAndroid()
        { 
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaAppsFlyer"); 
        }

        /// <summary>
        /// revenue crosses JNI as a Java double. The Java method must take a double and three
        /// Strings, or the lookup by name and signature fails.
        /// </summary>
        public void TrackPurchaseEvent(double revenue, string contentType, string contentId, string currency)
        {
            javaObj.Call("TrackPurchaseEvent", revenue, contentType, contentId, currency);
        }

        public void TrackLevelAchieved(int level, int score)
        {
            javaObj.Call("TrackLevelAchieved", level, score);
        }

        public void TrackSpentCredits(string gemType, float amount, string itemType, string itemId)
        {
            // amount goes to Java as a float, not a double.
            javaObj.Call("TrackSpentCredits", gemType, amount, itemType, itemId);
        }

        public void SendQualityEvent(string eventName)
        {
            javaObj.Call("SendQualityEvent", eventName);
        }

        public void SetUserEmail(string email)
        {
            javaObj.Call("SetUserEmail", email);
        }
    }
}
