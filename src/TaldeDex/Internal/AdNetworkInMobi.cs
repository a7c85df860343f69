/*
 * Adapts an InMobi wrapper to the ad-network driver interface, so callers can use it like any
 * other network. Each method forwards directly to the wrapper given at construction. The
 * InitPlacement methods ask the wrapper to cache a placement, and the Show and IsReady methods
 * play that placement or query it.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    public class AdNetworkInMobi : IAdNetworkDriver
    {
        /// <summary>
        /// Every call is delegated to this wrapper. It is set once in the constructor and never
        /// replaced.
        /// </summary>
        private IInMobi inMobi;
        
        public AdNetworkInMobi(IInMobi inMobiImpl)
        {
            inMobi = inMobiImpl;
        }

        public string GetName()
        {
            // Fixed identifier returned for this network.
            return "inmobi";
        }

        public void Init()
        {
            inMobi.Init();
        }

        public void InitPlacementRegular(string placement)
        {
            inMobi.CacheRegularAd(placement);
        }

        public void InitPlacementRewarded(string placement)
        {
            inMobi.CacheRewardedAd(placement);
        }

        public bool ShowRegularAd(string placement)
        {
            return inMobi.PlayRegularAd(placement);
        }

        public bool ShowRewardedAd(string placement)
        {
            return inMobi.PlayRewardedAd(placement);
        }

        public bool IsRegularAdReady(string placement)
        {
            return inMobi.IsRegularAdReady(placement);
        }

        public bool IsRewardedAdReady(string placement)
        {
            return inMobi.IsRewardedAdReady(placement);
        }
                

    }
}
