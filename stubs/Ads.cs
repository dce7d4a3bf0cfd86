// Stand-ins for the ad SDKs (ad services are not rebuilt): no ad is ever shown. AdsManager and
// StartAppWrapper print each call with its arguments; the GoogleMobileAds types are empty, named
// only by interfaces that nothing implements. A native ad's position is the scripts' own AdPosition,
// taken here as an Enum since this assembly is built before theirs.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager
{
    public static bool BannerAtLeft;

    public static AdsManager Instance { get; } = new AdsManager();

    private static void Log(string args = "", [CallerMemberName] string call = "")
    {
        Console.WriteLine("[Ads] " + call + "(" + args + ")");
    }

    public void initAdmobBanner(string id) { Log(id); }
    public void initAdmobInterstitial(string id) { Log(id); }
    public void InitUnityadd(string id) { Log(id); }
    public void InitHeyzap(string id) { Log(id); }
    public void InitAppLovin(string sdkKey) { Log(sdkKey); }
    public void LoadAppLovin() { Log(); }
    public void LoadApLovinRewardedVideo() { Log(); }
    public void initSmallNativeAd(string id, int width, int height, Enum position) { Log(id + ", " + width + ", " + height + ", " + position); }
    public void initMediumNativeAd(string id, int width, int height, Enum position) { Log(id + ", " + width + ", " + height + ", " + position); }
    public void initLargeNativeAd(string id, int width, int height, Enum position) { Log(id + ", " + width + ", " + height + ", " + position); }
    public void showBanner() { Log(); }
    public void hideBanner() { Log(); }
    public void ShowInterstitail() { Log(); }
    public void HideAdmobInterstitial() { Log(); }
    public void RequestRewardBasedVideo(string id) { Log(id); }
    public void ShowStartappRewardedVideo() { Log(); }
    public void ShowStartappAUTOMATICBannerAtBottom() { Log(); }
    public void ShowStartappThreedBannerAtBottom() { Log(); }
    public void ShowStartappStandardBannerAtTop() { Log(); }
    public void HideStartappBannerAtBottom() { Log(); }
    public void HideStartappBannerAtTop() { Log(); }
    public void hideMediumNativeAd() { Log(); }
    public void hideLargeNativeAd() { Log(); }
    public void ShowUnityADS() { Log(); }
    public void heyzapShow() { Log(); }
    public void showTestSuite() { Log(); }
    public void onloadinggame() { Log(); }
    public void onlevelpausenew() { Log(); }
    public void onlevelcompletenew() { Log(); }

    // Shows its quit ad (none here), then quits.
    public void onlevelquitnew()
    {
        Log();
        Application.Quit();
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init()
        {
            Console.WriteLine("[StartApp] init()");
        }

        public static void loadAd()
        {
            Console.WriteLine("[StartApp] loadAd()");
        }

        // No ad is shown for the back key, so the game handles it.
        public static bool onBackPressed(string gameObjectName)
        {
            Console.WriteLine("[StartApp] onBackPressed(" + gameObjectName + ")");
            return false;
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
