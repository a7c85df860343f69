/*
 * Implements IVungle through logging alone: Init only logs, and each of the four ad methods logs
 * its placement and returns true. Callers therefore always treat ads as ready and as played.
 */
using UnityEngine;


namespace TaldeDex.Internal
{
    internal class VungleDummy : IVungle        
    {
        public VungleDummy()
        {

        }       

        public void Init() 
        {          

            Log.d("TaldeDex.VungleDummy::Init())");
        }

        /// <summary>
        /// No ad is played; true is returned for any placement string.
        /// </summary>
        public bool PlayAd(string placement)
        {
            Log.d("TaldeDex.VungleDummy::PlayAd({0})", placement);
            return true;
        }

        public bool PlayIncentivizedAd(string placement)
        {
            Log.d("TaldeDex.VungleDummy::PlayIncentivizedAd({0})", placement);
            return true; 
        }

        public bool IsAdReady(string placement)
        {
            Log.d("TaldeDex.VungleDummy::IsAdReady({0})", placement);
            return true; 
        }

        public bool IsIncentivizedAdReady(string placement)
        {
            Log.d("TaldeDex.VungleDummy::IsIncentivizedAdReady({0})", placement);
            return true; 
        }

    }
}
