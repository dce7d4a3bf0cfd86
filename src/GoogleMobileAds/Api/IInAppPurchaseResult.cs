namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the result of an in-app purchase attempt.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the Product Id.
        /// This is the item Sku that the client specified in the store.
        /// </summary>
        /// <value>The product Id.</value> 
        string ProductId { get;}

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
