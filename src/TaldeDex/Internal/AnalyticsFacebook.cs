/*
 * Adapts a Facebook wrapper to the analytics driver interface. Only purchases, spent virtual
 * currency and achieved levels are forwarded. All other calls have empty bodies and do nothing,
 * including SourceVirtualResource and SetUserEmail. Unlike the AppsFlyer driver, this one ignores
 * both quality events and the user email.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class AnalyticsFacebook : IAnalyticsDriver
    {
        private IFacebookInternal facebook;

        public AnalyticsFacebook(IFacebookInternal facebookImpl)
        {
            facebook = facebookImpl;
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

        public void RegisterPurchase(ProductListing listing, string orderId, string storeName, string itemType, string cartType, string receipt, string signature)
        {
            // The price is cast to float for LogPurchase, and the SKU is passed first. Other
            // purchase details, such as the order id and receipt, are dropped. A null listing
            // throws NullReferenceException.
            facebook.LogPurchase(listing.sku, (float)listing.price, listing.currency);
        }

        public void SinkVirtualResource(string gemType, float amount, string itemType, string itemId)
        {
            // Spending is reported with all four arguments passed unchanged. Earning the same
            // resource through SourceVirtualResource is not reported.
            facebook.SpentCredits(gemType, amount, itemType, itemId);
        }

        public void SourceVirtualResource(string gemType, float amount, string itemType, string itemId)
        {

        }

        public void LevelStarted(int level)
        {

        }

        public void LevelAchieved(int level, int score, bool isTutorial)
        {
            facebook.LevelAchieved(level, score);
        }

        public void LevelFailed(int level, int score)
        {

        }

        public void SetUserEmail(string email)
        {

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

        public void AppPause(bool isPaused)
        {

        }

        public void SendQualityEvent(string eventName)
        {

        }
    }
}
