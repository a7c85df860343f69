/*
 * InMobi ad calls by placement: regular and rewarded ads, cached ahead, polled for readiness and
 * played.
 */
namespace TaldeDex.Internal
{
    public interface IInMobi
    {
        void Init();
        bool PlayRegularAd(string placement);
        bool PlayRewardedAd(string placement);
        void CacheRegularAd(string placement);
        void CacheRewardedAd(string placement);
        bool IsRegularAdReady(string placement);
        bool IsRewardedAdReady(string placement);
    }
}
