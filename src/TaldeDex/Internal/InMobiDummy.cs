/*
 * Implements IInMobi by logging each call through Log.d and doing nothing else. Every Play and
 * IsReady method returns true, so a caller always sees an ad as ready and as played. The Cache
 * methods only log and keep nothing, so no placement is remembered between calls.
 */
using UnityEngine;


namespace TaldeDex.Internal
{
	internal class InMobiDummy : IInMobi		
	{
		public InMobiDummy()
		{

		}

        public void Init()
        {
            Log.d("TaldeDex.InMobiDummy::Init()");
        }

        /// <summary>
        /// No ad is shown here; the true result only reports success for any placement.
        /// </summary>
        public bool PlayRegularAd(string placement)
        {
            Log.d("TaldeDex.InMobiDummy::PlayRegularAd({0})", placement);
            return true;
        }

        public bool PlayRewardedAd(string placement)
        {
            Log.d("TaldeDex.InMobiDummy::PlayRewardedAd({0})", placement);
            return true;
        }

        public void CacheRegularAd(string placement)
        {
            Log.d("TaldeDex.InMobiDummy::CacheRegularAd({0})", placement); 
        }

        public void CacheRewardedAd(string placement)
        {
            Log.d("TaldeDex.InMobiDummy::CacheRewardedAd({0})", placement);
        }

        public bool IsRegularAdReady(string placement)
        {
            Log.d("TaldeDex.InMobiDummy::IsRegularAdReady({0})", placement);
            return true;
        }

        public bool IsRewardedAdReady(string placement)
        {
            Log.d("TaldeDex.InMobiDummy::IsRewardedAdReady({0})", placement);
            return true;
        }
    }
}
