namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a representation of an in-app purchase. This interface is implemented for both
    /// iOS and Android devices, and accounts for both consumable and non-consumable
    /// products.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {

        /// <summary>
        /// Processes the in-app purchase.
        /// </summary>
        /// <param name="purchase">The in-app purchase.</param> 
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
