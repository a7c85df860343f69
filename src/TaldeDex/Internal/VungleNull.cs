/*
 * Implements IVungle without an ad network. Init does nothing, play calls return true, and
 * readiness checks return false.
 */
namespace TaldeDex.Internal {
class VungleNull : IVungle
{
	public VungleNull() {}

	public void Init()
	{
	}

	public bool PlayAd(string placement)
	{
		return true;
	}

	public bool PlayIncentivizedAd(string placement)
	{
		return true;
	}

	public bool IsAdReady(string placement)
	{
		return false;
	}
	
	public bool IsIncentivizedAdReady(string placement)
	{
		return false;
	}
}
}
