using UnityEngine;

using System.Collections.Generic;


#if UNITY_ANDROID
#endif

namespace TaldeDex.Internal
{
	internal class StoreDummy : IStoreImpl
	{
		#region Functions
		
		public StoreDummy () 
		{
		
		}
		
		public void RegisterProduct(string sku, bool consumable)
		{		
			Log.d("TaldeDex.StoreDummy::RegisterProduct({0}, {1})", sku, consumable);			
			validSkus.Add(sku);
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
			Log.d("TaldeDex.StoreDummy::RestorePurchases()");		
		}
				
		#endregion
		
		#region Internal Variables
						
		HashSet<string> validSkus = new HashSet<string>();	

		#endregion				
	}
}
