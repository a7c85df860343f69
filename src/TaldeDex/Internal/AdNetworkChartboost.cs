/*
 * Adapts an IChartboost object to the IAdNetworkDriver interface by forwarding calls to it.
 * Regular ads map to the wrapped object's interstitial methods and rewarded ads map to its
 * rewarded-video methods. The placement string passes through unchanged, and bool results are
 * returned as is. Unlike the AdColony driver, the placement setup methods here forward to caching
 * calls, each taking a placement name in the same way as the show and readiness calls.
 */
namespace TaldeDex.Internal
{
    public class AdNetworkChartboost : IAdNetworkDriver
    {
        private IChartboost chartboost;

        public AdNetworkChartboost(IChartboost chartboostImpl)
        {
            chartboost = chartboostImpl;
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public string GetName()
        {
            return "chartboost";
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public void Init()
        {
            chartboost.Init();
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public void InitPlacementRegular(string placement)
        {
            // Regular placements go to the interstitial cache, while rewarded placements below use
            // the rewarded-video cache.
            chartboost.CacheInterstitial(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public void InitPlacementRewarded(string placement)
        {
            chartboost.CacheRewardedVideo(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool ShowRegularAd(string placement)
        {
            return chartboost.ShowInterstitial(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool ShowRewardedAd(string placement)
        {
            return chartboost.ShowRewardedVideo(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool IsRegularAdReady(string placement)
        {
            return chartboost.IsInterstitialReady(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool IsRewardedAdReady(string placement)
        {
            return chartboost.IsRewardedVideoReady(placement);
        }
    }

}
