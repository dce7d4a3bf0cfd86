namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a default processor for in-app purchases. This interface is implemented by the client
    /// in their prefab and is called by the Unity Plugin when an in-app purchase event occurs.
    /// <para />
    /// The SKU is used to match the In-App purchase results to the IDefaultInAppPurchaseProcessor inside of
    /// a pool of IDefaultInAppPurchaseProcessors.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {

        /// <summary>
        /// Processes the completed in-app purchase.
        /// <para />
        /// For consumable products, the client should finish the purchase by calling
        /// <see cref="IInAppPurchaseResult.FinishPurchase"/>.
        /// </summary> 
        /// <param name="result">Purchase result.</param> 
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Validation of purchase request.
        /// <para />
        /// If the purchase should proceed, then this should return true.  If the request
        /// is not valid, then this should return false.
        /// </summary> 
        /// <param name="sku">The purchase sku.</param>
        /// <return> <see langword="true"/> If purchase is valid. <see langword="false"/> If purchase is not valid.</return>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key (required by Android).
        /// <para />
        /// This is required if you want verify your in-app purchases.  If you do not need to 
        /// verify in-app purchases, then you can use an empty string.  This string should only
        /// be retrieved from Android only and avoided on all other platforms as it is wasteful in
        /// those other platforms.
        /// </summary> 
        /// <value>The public key.</value>
        string AndroidPublicKey { get; }
    }
}
