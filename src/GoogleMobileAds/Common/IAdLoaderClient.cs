/*
 * Loader contract: LoadAd sends a request, and the result arrives either as a custom native
 * template ad event or as a failure event.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
