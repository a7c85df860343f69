/*
 * Implements IGameAnalytics without recording or sending any event: each method only passes its
 * own name and its arguments to Log.d as a format string. The constructor sets up no state and no
 * method returns a value, so the methods can be called in any order and repeated without effect on
 * one another. The class is internal, so only code in the same assembly can create it.
 */
using UnityEngine;


namespace TaldeDex.Internal
{
	internal class GameAnalyticsDummy : IGameAnalytics		
	{
		public GameAnalyticsDummy()
		{

		}

        public void SendDesignEvent(string eventId, float value)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::SendDesignEvent({0}, {1})", eventId, value);
        }

        public void LogError(string msg)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::LogError({0})", msg);
        }

        public void LogWarning(string msg)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::LogWarning({0})", msg);
        }

        /// <summary>
        /// Only currency, price, item type, item id and cart type reach the log; receipt, store and
        /// signature are accepted but are not passed to Log.d.
        /// </summary>
        public void AddBusinessEventWithCurrency(string currency, int priceInCents, string itemType, string itemId, string cartType, string receipt, string store, string signature)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::AddBusinessEventWithCurrency({0}, {1}, {2}, {3}, {4})", currency, priceInCents, itemType, itemId, cartType);
        }

        /// <summary>
        /// Sink and source take the same arguments and differ only in the method name written to
        /// the log.
        /// </summary>
        public void SinkVirtualResource(string gemType, float amount, string itemType, string itemId)
        {            
            Log.d("TaldeDex.GameAnalyticsDummy::SinkVirtualResource({0}, {1}, {2}, {3})", gemType, amount, itemType, itemId);
        }

        public void SourceVirtualResource(string gemType, float amount, string itemType, string itemId)
        {     
            Log.d("TaldeDex.GameAnalyticsDummy::SourceVirtualResource({0}, {1}, {2}, {3})", gemType, amount, itemType, itemId);
        }

        /// <summary>
        /// Each of the three custom dimension setters logs its value and keeps nothing, so no
        /// dimension is remembered between calls.
        /// </summary>
        public void SetCustomDimension01(string value)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::SetCustomDimension01({0})", value);
        }

        public void SetCustomDimension02(string value)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::SetCustomDimension02({0})", value);
        }

        public void SetCustomDimension03(string value)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::SetCustomDimension03({0})", value);
        }

        public void LevelStarted(int level)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::LevelStarted({0})", level);
        }

        public void LevelAchieved(int level, int score)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::LevelAchieved({0}, {1})", level, score);
        }

        public void LevelFailed(int level, int score)
        {
            Log.d("TaldeDex.GameAnalyticsDummy::LevelFailed({0}, {1})", level, score);
        }

    }
}
