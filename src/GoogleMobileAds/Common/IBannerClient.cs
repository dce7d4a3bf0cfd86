/*
 * Platform banner contract: CreateBannerView sets the ad unit, size and position, and then LoadAd,
 * show, hide and destroy act on that view, with load, failure, open, close and leave-app outcomes
 * raised as events.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    internal interface IBannerClient
    {
        event EventHandler<System.EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<System.EventArgs> OnAdOpening;

        event EventHandler<System.EventArgs> OnAdClosed;

        event EventHandler<System.EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
