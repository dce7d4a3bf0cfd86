namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a client-side instance of an in-app purchase. This interface is implemented for both
    /// iOS and Android devices, and accounts for both consumable and non-consumable products.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the Product Id.
        /// This is the Product Id that was specified in the store.
        /// </summary>
        /// <value>The product Id.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the purchase resolution.
        /// For processing unfinished non-consumables and subscriptions, call this method to record
        /// the resolution rather than calling CompletePurchase on the non-deserialized instance.
        /// </summary>
        /// <param name="resolution">The purchase resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
