namespace TaldeDex.Internal
{
    /// <summary>
    /// The platform layer's side of Facebook: app events for analytics and remote parameters.
    /// </summary>
    public interface IFacebookInternal
    {
        IFacebook GetPublicInterface();
        void ActivateApp();

        void LevelAchieved(int level, int score);
        void LogPurchase(string sku, float price, string currency);
        void SpentCredits(string gemType, float amount, string itemType, string itemId);

        bool UpdateParamFromRemote(string[] path, int idx, object value);
        void SetGameMetrics(GameMetrics gameMetrics);
    }
}
