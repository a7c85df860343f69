/*
 * Chartboost ad calls by placement: interstitials and rewarded videos, each cached ahead, polled
 * for readiness and shown.
 */
namespace TaldeDex.Internal
{
    public interface IChartboost
    {
        void Init();
        bool ShowInterstitial(string placement);
        bool ShowRewardedVideo(string placement);
        void CacheInterstitial(string placement);
        void CacheRewardedVideo(string placement);
        bool IsInterstitialReady(string placement);
        bool IsRewardedVideoReady(string placement);
    }
}
