/*
 * Replaces the interstitial and rewarded-video bridge with debug logging. Cache calls only log,
 * while every Show and IsReady call logs and returns true. Code that waits for a cached ad
 * therefore proceeds at once.
 */
namespace TaldeDex.Internal
{
    internal class ChartboostDummy : IChartboost
    {
        public ChartboostDummy()
        { }

        public void Init()
        {
            Log.d("TaldeDex.ChartboostDummy::Init()");
        }

        public bool ShowInterstitial(string placement)
        {
            Log.d("TaldeDex.ChartboostDummy::ShowInterstitial({0})", placement);
            return true;
        }

        public bool ShowRewardedVideo(string placement)
        {
            Log.d("TaldeDex.ChartboostDummy::ShowRewardedVideo({0})", placement);
            return true;
        }

        public void CacheInterstitial(string placement)
        {
            Log.d("TaldeDex.ChartboostDummy::CacheInterstitial({0})", placement);
        }

        public void CacheRewardedVideo(string placement)
        {
            Log.d("TaldeDex.ChartboostDummy::CacheRewardedVideo({0})", placement);
        }

        /// <summary>
        /// Returns true even if CacheInterstitial was never called, because this class keeps no
        /// record of cached placements.
        /// </summary>
        public bool IsInterstitialReady(string placement)
        {
            Log.d("TaldeDex.ChartboostDummy::IsInterstitialReady({0})", placement);
            return true;
        }

        public bool IsRewardedVideoReady(string placement)
        {
            Log.d("TaldeDex.ChartboostDummy::IsRewardedVideoReady({0})", placement);
            return true;
        }
    }
}
