/*
 * Adapts an AppsFlyer wrapper to the analytics driver interface. Only purchases, achieved levels,
 * the user email and quality events are forwarded. Every other call has an empty body, so it is
 * accepted and discarded. The wrapper is supplied at construction and held for the lifetime of the
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class AnalyticsAppsFlyer : IAnalyticsDriver
    {
        private IAppsFlyer appsFlyer;

        public AnalyticsAppsFlyer(IAppsFlyer appsFlyerImpl)
        {
            appsFlyer = appsFlyerImpl;
        }

        public void EnterScreen(string name)
        {

        }

        public void LogError(string logString, string stackTrace, LogType type)
        {

        }

        public void SendEvent(string category, string action, string label, long value, Dictionary<string, string> extraParams)
        {

        }

        public void AdNetworkTotalFailure(string placement)
        {

        }

        /// <summary>
        /// Only the price, item type, SKU and currency reach the wrapper. The order id, store name,
        /// cart type, receipt and signature are dropped. A null listing throws
        /// NullReferenceException.
        /// </summary>
        public void RegisterPurchase(ProductListing listing, string orderId, string storeName, string itemType, string cartType, string receipt, string signature)
        {
            appsFlyer.TrackPurchaseEvent(listing.price, itemType, listing.sku, listing.currency);
        }

        public void SinkVirtualResource(string gemType, float amount, string itemType, string itemId)
        {
        }

        public void SourceVirtualResource(string gemType, float amount, string itemType, string itemId)
        {

        }

        public void LevelStarted(int level)
        {

        }

        /// <summary>
        /// The isTutorial flag is not forwarded, so tutorial levels and regular levels are tracked
        /// the same way.
        /// </summary>
        public void LevelAchieved(int level, int score, bool isTutorial)
        {
            appsFlyer.TrackLevelAchieved(level, score);
        }

        public void LevelFailed(int level, int score)
        {

        }

        public void SetUserEmail(string email)
        {
            appsFlyer.SetUserEmail(email);
        }

        public void SetSampleRate(int sampleRate)
        {

        }

        public void SetLeftHanded(bool active)
        {

        }

        public void SetRemoteParamsVersion(int version)
        {

        }

        public void NoMoreTimers(bool noMore)
        {

        }

        /// <summary>
        /// Pause and resume are not reported to the wrapper.
        /// </summary>
        public void AppPause(bool isPaused)
        {

        }

        public void SendQualityEvent(string eventName)
        {
            appsFlyer.SendQualityEvent(eventName);
        }

    }
}
