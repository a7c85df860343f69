/*
 * Adapts an IAdColony object to the IAdNetworkDriver interface by forwarding calls to it. Regular
 * ads map to the wrapped object's video-ad methods and rewarded ads map to its V4VC methods. Each
 * call passes the placement through unchanged and returns its bool result as is. Both placement
 * setup methods are empty, so nothing is prepared per placement before a readiness check or a
 * show.
 */
namespace TaldeDex.Internal
{
    public class AdNetworkAdColony : IAdNetworkDriver
    {
        private IAdColony adColony;

        public AdNetworkAdColony(IAdColony adColonyImpl)
        {
            adColony = adColonyImpl;
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public string GetName()
        {
            return "adcolony";
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public void Init()
        {
            adColony.Init();
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public void InitPlacementRegular(string placement)
        {
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public void InitPlacementRewarded(string placement)
        {
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool ShowRegularAd(string placement)
        {
            // No caching step comes before this call, so whether an ad can be shown depends wholly
            // on the wrapped object.
            return adColony.ShowVideoAd(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool ShowRewardedAd(string placement)
        {
            return adColony.ShowV4VCAd(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool IsRegularAdReady(string placement)
        {
            return adColony.IsVideoAdReady(placement);
        }

        //interface TaldeDex.Internal.IAdNetworkDriver
        public bool IsRewardedAdReady(string placement)
        {
            return adColony.IsV4VCAdReady(placement);
        }
    }

}
