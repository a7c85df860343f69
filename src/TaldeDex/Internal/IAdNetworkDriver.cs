namespace TaldeDex.Internal
{
    /// <summary>
    /// One ad network as the ad placements see it: a name, placements set up ahead, and regular or
    /// rewarded ads shown or polled by placement.
    /// </summary>
    public interface IAdNetworkDriver
    {
        string GetName();
        void Init();
        void InitPlacementRegular(string placement);
        void InitPlacementRewarded(string placement);
        bool ShowRegularAd(string placement);
        bool ShowRewardedAd(string placement);
        bool IsRegularAdReady(string placement);
        bool IsRewardedAdReady(string placement);
    }
}
