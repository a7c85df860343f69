/*
 * Fans each analytics call out to two drivers, AppsFlyer then Facebook, each wrapped as an
 * IAnalyticsDriver adapter, and for most calls also to the IGameAnalytics object. The drivers are
 * called in list order and GameAnalytics last, so an exception from an earlier one skips the rest.
 * Calls with no GameAnalytics counterpart, such as screens, user settings and app pause, reach the
 * drivers only. Ad display attempts and total failures also become GameAnalytics design events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TaldeDex.Internal
{
    /// <summary>
    /// The game's analytics: each call goes to every analytics driver (AppsFlyer, Facebook), and to
    /// GameAnalytics for the calls it has a method for.
    /// </summary>
    public class Analytics : IAnalyticsDriver
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards; it holds exactly two drivers.
        /// </summary>
        private List<IAnalyticsDriver> drivers;
        private IGameAnalytics gameAnalytics;

        /// <summary>
        /// Callers pass the raw service objects, and the AppsFlyer and Facebook ones are wrapped in
        /// their adapters here.
        /// </summary>
        public Analytics(IAppsFlyer appsFlyer, IFacebookInternal facebook, IGameAnalytics gameAnalyticsImpl)
        {
            drivers = new List<IAnalyticsDriver> { new AnalyticsAppsFlyer(appsFlyer), new AnalyticsFacebook(facebook) };
            gameAnalytics = gameAnalyticsImpl;
        }

        /// <summary>
        /// Records that an ad of the given network is about to be shown.
        /// </summary>
        public void AdNetworkTryDisplay(string network)
        {
            // Goes through SendEvent, so GameAnalytics gets the design event
            // "AdNetwork:TryDisplay:" followed by the network name, with value 1.
            SendEvent("AdNetwork", "TryDisplay", network, 1, null);
        }

        public void EnterScreen(string name)
        {
            drivers.ForEach(d => d.EnterScreen(name));
        }

        public void LogError(string logString, string stackTrace, LogType type)
        {
            drivers.ForEach(d => d.LogError(logString, stackTrace, type));
            // GameAnalytics gets warnings as the message alone, and errors, asserts and exceptions
            // with the stack trace after a newline; plain Log messages reach only the drivers.
            if (type == LogType.Warning)
                gameAnalytics.LogWarning(logString);
            else if (type != LogType.Log)
                gameAnalytics.LogError(logString + "\n" + stackTrace);
        }

        /// <summary>
        /// GameAnalytics gets it as a design event "category:action:label".
        /// </summary>
        public void SendEvent(string category, string action, string label, long value, Dictionary<string, string> extraParams)
        {
            // extraParams reach only the drivers, and the design event leaves them out; category
            // "Shop", action "Buy" and label "Gem" give the id "Shop:Buy:Gem".
            drivers.ForEach(d => d.SendEvent(category, action, label, value, extraParams));
            gameAnalytics.SendDesignEvent(category + ":" + action + ":" + label, value);
        }

        /// <summary>
        /// No network had an ad ready for the placement; also recorded as an event.
        /// </summary>
        public void AdNetworkTotalFailure(string placement)
        {
            // The drivers get the bare placement, while GameAnalytics gets it appended to
            // "AdNetwork:TotalFailure:" with value 1.
            drivers.ForEach(d => d.AdNetworkTotalFailure(placement));
            gameAnalytics.SendDesignEvent("AdNetwork:TotalFailure:" + placement, 1);
        }

        /// <summary>
        /// GameAnalytics takes the price in cents, so 1.99 becomes 199.
        /// </summary>
        public void RegisterPurchase(ProductListing listing, string orderId, string storeName, string itemType, string cartType, string receipt, string signature)
        {
            drivers.ForEach(d => d.RegisterPurchase(listing, orderId, storeName, itemType, cartType, receipt, signature));
            // Math.Round rounds midpoints to the nearest even cent before the cast to int; the sku
            // becomes the item id, and orderId reaches only the drivers.
            gameAnalytics.AddBusinessEventWithCurrency(listing.currency, (int)Math.Round(listing.price * 100), itemType, listing.sku, cartType, receipt, storeName, signature);
        }

        public void SinkVirtualResource(string gemType, float amount, string itemType, string itemId)
        {
            drivers.ForEach(d => d.SinkVirtualResource(gemType, amount, itemType, itemId));
            gameAnalytics.SinkVirtualResource(gemType, amount, itemType, itemId);
        }

        public void SourceVirtualResource(string gemType, float amount, string itemType, string itemId)
        {
            drivers.ForEach(d => d.SourceVirtualResource(gemType, amount, itemType, itemId));
            gameAnalytics.SourceVirtualResource(gemType, amount, itemType, itemId);
        }

        public void LevelStarted(int level)
        {
            drivers.ForEach(d => d.LevelStarted(level));
            gameAnalytics.LevelStarted(level);
        }

        public void LevelAchieved(int level, int score, bool isTutorial)
        {
            // isTutorial goes to the drivers only, because GameAnalytics takes just the level and
            // the score.
            drivers.ForEach(d => d.LevelAchieved(level, score, isTutorial));
            gameAnalytics.LevelAchieved(level, score);
        }

        public void LevelFailed(int level, int score)
        {
            drivers.ForEach(d => d.LevelFailed(level, score));
            gameAnalytics.LevelFailed(level, score);
        }

        public void SetUserEmail(string email)
        {
            // This call and every call after it reach only the drivers, because GameAnalytics has
            // no matching method for them.
            drivers.ForEach(d => d.SetUserEmail(email));
        }

        public void SetSampleRate(int sampleRate)
        {
            drivers.ForEach(d => d.SetSampleRate(sampleRate));
        }

        public void SetLeftHanded(bool active)
        {
            drivers.ForEach(d => d.SetLeftHanded(active));
        }

        public void SetRemoteParamsVersion(int version)
        {
            drivers.ForEach(d => d.SetRemoteParamsVersion(version));
        }

        public void NoMoreTimers(bool noMore)
        {
            drivers.ForEach(d => d.NoMoreTimers(noMore));
        }

        public void AppPause(bool isPaused)
        {
            drivers.ForEach(d => d.AppPause(isPaused));
        }

        public void SendQualityEvent(string eventName)
        {
            drivers.ForEach(d => d.SendQualityEvent(eventName));
        }
    }
}
