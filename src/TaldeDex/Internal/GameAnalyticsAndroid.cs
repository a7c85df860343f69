/*
 * Passes design events, log messages, purchase and virtual-currency flows, three custom dimensions
 * and level progress to a Java object created in the constructor. Every method is a one-way call
 * with no return value. Each argument is marshalled to the Java primitive or String that matches
 * its static C# type, so the Java signatures must agree exactly.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class GameAnalyticsAndroid : IGameAnalytics
    {
        private AndroidJavaObject javaObj;

        public GameAnalyticsAndroid()
        {
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaGameAnalytics");
        }

        public void SendDesignEvent(string eventId, float value)
        {
            javaObj.Call("SendDesignEvent", eventId, value);
        }

        public void LogError(string msg)
        {
            javaObj.Call("LogError", msg);
        }

        public void LogWarning(string msg)
        {
            javaObj.Call("LogWarning", msg);
        }

        /// <summary>
        /// All eight arguments go in this order, and priceInCents travels as a Java int. The caller
        /// must already have turned any fractional price into whole units.
        /// </summary>
        public void AddBusinessEventWithCurrency(string currency, int priceInCents, string itemType, string itemId, string cartType, string receipt, string store, string signature)
        {
            javaObj.Call("AddBusinessEventWithCurrency", currency, priceInCents, itemType, itemId, cartType, receipt, store, signature);
        }

        /// <summary>
        /// Sink and Source differ only in the Java method they call. Both take the same four
        /// arguments, with amount sent as a Java float.
        /// </summary>
        public void SinkVirtualResource(string gemType, float amount, string itemType, string itemId)
        {
            javaObj.Call("SinkVirtualResource", gemType, amount, itemType, itemId);
        }

        public void SourceVirtualResource(string gemType, float amount, string itemType, string itemId)
        {
            javaObj.Call("SourceVirtualResource", gemType, amount, itemType, itemId);
        }

        /// <summary>
        /// Each of the three dimension setters targets its own Java method rather than one method
        /// with an index.
        /// </summary>
        public void SetCustomDimension01(string value)
        {
            javaObj.Call("SetCustomDimension01", value);
        }

        public void SetCustomDimension02(string value)
        {
            javaObj.Call("SetCustomDimension02", value);
        }

        public void SetCustomDimension03(string value)
        {
            javaObj.Call("SetCustomDimension03", value);
        }

        public void LevelStarted(int level)
        {
            javaObj.Call("LevelStarted", level);
        }

        public void LevelAchieved(int level, int score)
        {
            javaObj.Call("LevelAchieved", level, score);
        }

        public void LevelFailed(int level, int score)
        {
            javaObj.Call("LevelFailed", level, score);
        }
    }
}
