namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Enum for native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template native ad.
        /// </summary>
        CustomTemplate
    }
}
