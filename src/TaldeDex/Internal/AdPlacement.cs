namespace TaldeDex.Internal
{
    /// <summary>
    /// A place in the game where an ad is shown, of a regular or a rewarded kind.
    /// </summary>
    public class AdPlacement
    {
        private string name;
        private bool rewarded;

        public AdPlacement(string placementName, bool isRewarded)
        {
            name = placementName;
            rewarded = isRewarded;
        }

        public bool IsReady(IAdNetworkDriver driver, AdNetwork adNetwork)
        {
            string id = adNetwork.GetPlacementId(driver, name);
            return rewarded ? driver.IsRewardedAdReady(id) : driver.IsRegularAdReady(id);
        }

        /// <summary>
        /// Shows this placement's kind of ad on the driver; true when it played.
        /// </summary>
        public bool ShowAd(IAdNetworkDriver driver, AdNetwork adNetwork)
        {
            string id = adNetwork.GetPlacementId(driver, name);
            return rewarded ? driver.ShowRewardedAd(id) : driver.ShowRegularAd(id);
        }
    }
}
