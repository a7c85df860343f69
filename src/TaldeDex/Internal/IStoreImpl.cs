namespace TaldeDex.Internal
{
    /// <summary>
    /// The platform's store. Purchases and restores only start here; their outcome comes back
    /// from the platform.
    /// </summary>
    public interface IStoreImpl
    {
        void RegisterProduct(string sku, bool consumable);
        void Init();
        bool IsReady();
        void StartPurchase(string sku);
        void RestorePurchases();
    }
}
