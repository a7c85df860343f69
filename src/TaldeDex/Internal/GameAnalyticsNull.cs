/*
 * Implements IGameAnalytics with empty bodies for every event, logging, resource, custom-dimension
 * and level method, so analytics calls have no effect and return nothing.
 */
namespace TaldeDex.Internal {
	internal class GameAnalyticsNull: IGameAnalytics {

		public GameAnalyticsNull() {}
		public void SendDesignEvent(string eventId, float value) {}
		public void LogError(string msg) {}
		public void LogWarning(string msg) {}
		/// <summary>
		/// The receipt, signature and price arguments are discarded, and no purchase data is
		/// checked or sent.
		/// </summary>
		public void AddBusinessEventWithCurrency(string currency, int priceInCents, string itemType, string itemId, string cartType, string receipt, string store, string signature) {}
		public void SinkVirtualResource(string gemType, float amount, string itemType, string itemId) {}
		public void SourceVirtualResource(string gemType, float amount, string itemType, string itemId) {}
		/// <summary>
		/// None of the three custom dimension values is stored.
		/// </summary>
		public void SetCustomDimension01(string value) {}
		public void SetCustomDimension02(string value) {}
		public void SetCustomDimension03(string value) {}
		public void LevelStarted(int level) {}
		public void LevelAchieved(int level, int score) {}
		public void LevelFailed(int level, int score) {}
	}
}
