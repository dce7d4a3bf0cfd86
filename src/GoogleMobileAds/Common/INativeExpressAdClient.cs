/*
 * Platform contract for a native express ad view, shaped like the banner client: it is created
 * with an ad unit, size and position, then loaded, shown, hidden and destroyed, with lifecycle
 * outcomes raised through the events.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    internal interface INativeExpressAdClient
    {
        event EventHandler<System.EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<System.EventArgs> OnAdOpening;

        event EventHandler<System.EventArgs> OnAdClosed;

        event EventHandler<System.EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
