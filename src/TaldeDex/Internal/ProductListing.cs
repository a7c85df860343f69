namespace TaldeDex.Internal
{
    /// <summary>
    /// A store product as the store lists it: its sku, price and the price's currency.
    /// </summary>
    public class ProductListing
    {
        public string sku;
        public double price;
        public string currency;
    }
}
