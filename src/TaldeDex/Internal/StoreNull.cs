/*
 * Implements IStoreImpl without a store. Registration, purchases and restores do nothing, and
 * IsReady always reports true.
 */
using UnityEngine;

namespace TaldeDex.Internal {
class StoreNull : IStoreImpl
{
	public StoreNull () {}

	public void RegisterProduct(string sku, bool consumable)
	{
	}

	public void Init()
	{
	}

	public bool IsReady()
	{
		return true;
	}

	public void StartPurchase(string sku)
	{
	}	

	public void RestorePurchases()
	{
	}
} // class StoreNull
} // namespace TaldeDex.Internal
