/*
 * Implements IAppsFlyer with every tracking and user-email method as an empty body, so calls
 * through the interface are accepted and discarded.
 */
namespace TaldeDex.Internal {
    internal class AppsFlyerNull : IAppsFlyer {
        public AppsFlyerNull() {}

		/// <summary>
		/// The revenue, currency and content arguments are ignored, and nothing is recorded or
		/// sent.
		/// </summary>
		public void TrackPurchaseEvent(double revenue, string contentType, string contentId, string currency) {}
		public void TrackLevelAchieved(int level, int score) {}
		public void TrackSpentCredits(string gemType, float amount, string itemType, string itemId) {}
		public void SendQualityEvent(string eventName) {}
		public void SetUserEmail(string email) {}
    }
}
