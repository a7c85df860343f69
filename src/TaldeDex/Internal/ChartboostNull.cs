/*
 * Implements IChartboost without an ad service: Init and both cache methods do nothing, both show
 * methods return true without showing anything, and both readiness checks return false.
 */
namespace TaldeDex.Internal {
	internal class ChartboostNull : IChartboost {
        public ChartboostNull() { }

        public void Init() { }
        public bool ShowInterstitial(string placement) { return true; }
        public bool ShowRewardedVideo(string placement) { return true; }
        public void CacheInterstitial(string placement) {}
        public void CacheRewardedVideo(string placement) {}
        public bool IsInterstitialReady(string placement) { return false; }
        public bool IsRewardedVideoReady(string placement) { return false; }
	}
}
