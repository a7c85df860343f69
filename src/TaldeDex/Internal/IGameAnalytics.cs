/*
 * The GameAnalytics calls that Analytics makes: design events, errors and warnings, business
 * events, virtual resource flows and level progress, plus three custom dimensions.
 */
namespace TaldeDex.Internal
{
    public interface IGameAnalytics
    {
        void SendDesignEvent(string eventId, float value);
        void LogError(string msg);
        void LogWarning(string msg);
        /// <summary>
        /// Takes the price as whole cents; Analytics passes the price times 100, rounded.
        /// </summary>
        void AddBusinessEventWithCurrency(string currency, int priceInCents, string itemType, string itemId, string cartType, string receipt, string store, string signature);
        void SinkVirtualResource(string gemType, float amount, string itemType, string itemId);
        void SourceVirtualResource(string gemType, float amount, string itemType, string itemId);
        void SetCustomDimension01(string value);
        void SetCustomDimension02(string value);
        void SetCustomDimension03(string value);
        void LevelStarted(int level);
        void LevelAchieved(int level, int score);
        void LevelFailed(int level, int score);
    }
}
