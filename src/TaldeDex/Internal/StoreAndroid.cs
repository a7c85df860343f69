/*
 * Bridges product registration, store setup, readiness checks, purchases and restores to a Java
 * object. Only Init adds data of its own, the value returned by Services.GetMetaData; the other
 * methods forward their arguments unchanged.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
    internal class StoreAndroid : IStoreImpl
    {
        private AndroidJavaObject javaObj;

        public StoreAndroid()
        {
            javaObj = new AndroidJavaObject("com.fentaragames.unity.FentaRaStore");
        }

        public void RegisterProduct(string sku, bool consumable)
        {
            javaObj.Call("RegisterProduct", sku, consumable);
        }

        public void Init()
        {
            javaObj.Call("Init", Services.GetMetaData());
        }

        public bool IsReady()
        {
            // Reports the Java side's state at the moment of the call; nothing is cached here.
            return javaObj.Call<bool>("IsReady");
        }

        public void StartPurchase(string sku)
        {
            javaObj.Call("StartPurchase", sku);
        }

        public void RestorePurchases()
        {
            javaObj.Call("RestorePurchases");
        }
    }
}
