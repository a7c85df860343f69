/*
 * Declares the analytics calls that the Analytics class fans out to each service adapter. An
 * implementation receives every call, even the ones it ignores, because Analytics calls each
 * method on every driver in its list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeDex.Internal
{
    /// <summary>
    /// One analytics service as the platform layer feeds it; each driver passes on what its
    /// service takes.
    /// </summary>
    public interface IAnalyticsDriver
    {
        void EnterScreen(string name);
        void LogError(string logString, string stackTrace, LogType type);
        /// <summary>
        /// value is a long, and extraParams may be null, as AdNetworkTryDisplay passes it.
        /// </summary>
        void SendEvent(string category, string action, string label, long value, Dictionary<string, string> extraParams);
        void AdNetworkTotalFailure(string placement);
        /// <summary>
        /// listing carries the sku, price and currency; the remaining strings are passed through as
        /// given.
        /// </summary>
        void RegisterPurchase(ProductListing listing, string orderId, string storeName, string itemType, string cartType, string receipt, string signature);
        void SinkVirtualResource(string gemType, float amount, string itemType, string itemId);
        void SourceVirtualResource(string gemType, float amount, string itemType, string itemId);
        void LevelStarted(int level);
        void LevelAchieved(int level, int score, bool isTutorial);
        void LevelFailed(int level, int score);
        void SetUserEmail(string email);
        void SetSampleRate(int sampleRate);
        void SetLeftHanded(bool active);
        void SetRemoteParamsVersion(int version);
        void NoMoreTimers(bool noMore);
        void AppPause(bool isPaused);
        void SendQualityEvent(string eventName);
    }
}
