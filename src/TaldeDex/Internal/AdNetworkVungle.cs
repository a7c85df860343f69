/*
 * Adapts a Vungle wrapper to the ad-network driver interface by forwarding the Init, show and
 * readiness calls. Regular ads map to the wrapper's plain ad calls, and rewarded ads map to its
 * incentivized calls.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    public class AdNetworkVungle : IAdNetworkDriver
    {
        private IVungle vungle;
        
        public AdNetworkVungle(IVungle vungleImpl)
        {
            vungle = vungleImpl;
        }

        public string GetName()
        {
            return "vungle";
        }

        public void Init()
        {
            vungle.Init();
        }

        /// <summary>
        /// No per-placement caching request is made here. Readiness is read from the wrapper's
        /// IsAdReady and IsIncentivizedAdReady instead.
        /// </summary>
        public void InitPlacementRegular(string placement)
        {

        }

        public void InitPlacementRewarded(string placement)
        {

        }

        public bool ShowRegularAd(string placement)
        {
            return vungle.PlayAd(placement);
        }

        public bool ShowRewardedAd(string placement)
        {
            return vungle.PlayIncentivizedAd(placement);
        }

        public bool IsRegularAdReady(string placement)
        {
            return vungle.IsAdReady(placement);
        }

        public bool IsRewardedAdReady(string placement)
        {
            return vungle.IsIncentivizedAdReady(placement);
        }
    }
}
