/*
 * Implements IInMobi without an ad network. Init and caching do nothing, both play calls report
 * true, and both readiness checks always report false.
 */
using UnityEngine;

namespace TaldeDex.Internal {
class InMobiNull : IInMobi
{
	public InMobiNull() {}

	public void Init()
	{
	}

	public bool PlayRegularAd(string placement)
	{
		return true;
	}

	public bool PlayRewardedAd(string placement)
	{
		return true;
	}

	public void CacheRegularAd(string placement)
	{

	}

	public void CacheRewardedAd(string placement)
	{

	}

	public bool IsRegularAdReady(string placement)
	{
		return false;
	}

	public bool IsRewardedAdReady(string placement)
	{
		return false;
	}
} // class InMobiNull
} // namespace TaldeDex.Internal
