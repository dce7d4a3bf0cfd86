namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the in-app purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// InApp purchase resolution message type.
        /// </summary>
        Failure, 
        
        /// <summary>
        /// InApp purchase resolution successful message type.
        /// </summary>
        Success, 
        
        /// <summary>
        /// InApp purchase resolution cancelled message type.
        /// </summary>
        Cancelled, 
        
        /// <summary>
        /// InApp purchase resolution invalid product message type.
        /// </summary>
        InvalidProduct
    }
}
