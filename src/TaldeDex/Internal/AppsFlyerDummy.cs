/*
 * Logs each tracking call with its arguments instead of sending it anywhere. It keeps the same
 * method set as the Android bridge, so callers need no platform checks, and nothing is stored or
 * returned.
 */
namespace TaldeDex.Internal
{
    internal class AppsFlyerDummy : IAppsFlyer
    {
        public AppsFlyerDummy()
        { }

        public void TrackPurchaseEvent(double revenue, string contentType, string contentId, string currency)
        {
            // Arguments fill the {0} to {3} placeholders in order, so the log shows revenue,
            // content type, content id and currency exactly as received.
            Log.d("TaldeDex.AppsFlyerDummy::TrackPurchaseEvent({0}, {1}, {2}, {3})", revenue, contentType, contentId, currency);
        }

        public void TrackLevelAchieved(int level, int score)
        {
            Log.d("TaldeDex.AppsFlyerDummy::TrackLevelAchieved({0}, {1})", level, score);
        }

        public void TrackSpentCredits(string gemType, float amount, string itemType, string itemId)
        {
            Log.d("TaldeDex.AppsFlyerDummy::TrackSpentCredits({0}, {1}, {2}, {3})", gemType, amount, itemType, itemId);
        }

        public void SendQualityEvent(string eventName)
        {
            Log.d("TaldeDex.AppsFlyerDummy::SendQualityEvent({0})", eventName); 
        }

        public void SetUserEmail(string email)
        {
            Log.d("TaldeDex.AppsFlyerDummy::SetUserEmail({0})", email);
        }
    }
}
