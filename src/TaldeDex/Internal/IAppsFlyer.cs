/*
 * AppsFlyer tracking calls: purchases with revenue and currency, level results, credits spent,
 * quality events and the user's email.
 */
namespace TaldeDex.Internal
{
    public interface IAppsFlyer
    {
        void TrackPurchaseEvent(double revenue, string contentType, string contentId, string currency);
        void TrackLevelAchieved(int level, int score);
        void TrackSpentCredits(string gemType, float amount, string itemType, string itemId);
        void SendQualityEvent(string eventName);
        void SetUserEmail(string email);
    }
}
