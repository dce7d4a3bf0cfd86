/*
 * Sets up the ad networks once per app run and exposes public wrappers for UI buttons. The static
 * initializeOnce flag outlives scene reloads, so only the first instance's Awake starts StartApp,
 * AdMob banner and interstitial, Unity Ads, Heyzap, AppLovin and three native slots from the
 * serialized ids and sizes, then keeps the screen awake and shows the banner. Most wrappers
 * forward to a single AdsManager call.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class adInitialize : MonoBehaviour
{
	public static bool initializeOnce = true;

	[SerializeField]
	private string BannerId;


	[SerializeField]
	private string InterstitialId;



	[SerializeField]
	private string unityid;

	[SerializeField]
	private string heyzappid;




	[SerializeField]
	private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

	[SerializeField]
	private string admobRewardedVideo;



	// Native Ads
	public string smallNativeID;
	public string mediumNativeID;
	public string largeNativeID;


	public AdPosition smallNativePosition;
	public AdPosition mediumNativePosition = AdPosition.Top;
	public AdPosition largeNativePosition;


	[SerializeField]
	private float loadingtime = 6f;

	// Small native bannner size
	public int smallheight = 80;
	public int smallwidth = 280;

	// Medium native bannner size
	public int mediumheight = 132;
	public int mediumwidth = 280;

	// Large native bannner size
	public int largeheight = 250;
	public int largewidth = 280;



	void Awake ()
	{
		// Runs on every load, so the game runs at normal speed even when the setup below is
		// skipped.
		Time.timeScale = 1;
		if (initializeOnce) {

			// Cleared before setup, so any later instance, in this scene or a reloaded one, skips
			// it.
			initializeOnce = false;

			AdsManager.BannerAtLeft = true;
			StartApp.StartAppWrapper.init ();
			AdsManager.Instance.initAdmobBanner (BannerId);
			AdsManager.Instance.initAdmobInterstitial (InterstitialId);

			AdsManager.Instance.InitUnityadd (unityid);
			AdsManager.Instance.InitHeyzap (heyzappid);

			// AppLovin is given its SDK key before its interstitial and rewarded video loads are
			// requested.
			AdsManager.Instance.InitAppLovin (AppLovin_sdk_Key);
			AdsManager.Instance.LoadAppLovin ();
			AdsManager.Instance.LoadApLovinRewardedVideo ();




			// Native slots take width then height; the defaults give 280x80, 280x132 and 280x250.
			AdsManager.Instance.initSmallNativeAd (smallNativeID, smallwidth, smallheight, smallNativePosition);
			AdsManager.Instance.initMediumNativeAd (mediumNativeID, mediumwidth, mediumheight, mediumNativePosition);
			AdsManager.Instance.initLargeNativeAd (largeNativeID, largewidth, largeheight, largeNativePosition);

			// ShowNextLevel fires after loadingtime seconds, 6 by default.
			Invoke ("ShowNextLevel", loadingtime);
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			AdsManager.Instance.showBanner ();
		}
	}


	void ShowNextLevel ()
	{
	}

	void ShowInterstitial ()
	{
		AdsManager.Instance.ShowInterstitail ();
	}

	public void hideInterstitial ()
	{
		AdsManager.Instance.HideAdmobInterstitial ();
	}


	public void requestAdmobRewarded ()
	{
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
	}

	/// <summary>
	/// Calls the StartApp rewarded video, the same call as showstartappRewarded.
	/// </summary>
	public void showAdmobRewarded ()
	{
		AdsManager.Instance.ShowStartappRewardedVideo ();

	}


	public void showstartappRewarded ()
	{
		AdsManager.Instance.ShowStartappRewardedVideo ();

	}

	public void showSmallNativeAd ()
	{
		AdsManager.Instance.ShowStartappAUTOMATICBannerAtBottom ();
	}

	public void showmediumNativeAd ()
	{
		AdsManager.Instance.ShowStartappThreedBannerAtBottom ();
	}

	public void showlargeNativeAd ()
	{
	}

	/// <summary>
	/// Shows a StartApp standard banner at the top; hideAdmobBanner hides that top banner.
	/// </summary>
	public void showAdmobBanner ()
	{
		AdsManager.Instance.ShowStartappStandardBannerAtTop ();
	}

	public void hideSmallNativeAd ()
	{
		AdsManager.Instance.HideStartappBannerAtBottom ();
	}

	public void hideMediumNativeAd ()
	{
		AdsManager.Instance.hideMediumNativeAd ();
	}

	public void hideLargeNativeAd ()
	{
		AdsManager.Instance.hideLargeNativeAd ();
print("hide large native ad");
	}

	public void hideAdmobBanner ()
	{
		AdsManager.Instance.HideStartappBannerAtTop ();
	}

	public void showAdmobInterstitial ()
	{
		AdsManager.Instance.ShowInterstitail ();
	}

	public void showUnityAD ()
	{
		AdsManager.Instance.ShowUnityADS ();
	}

	public void showHeyzap ()
	{
		AdsManager.Instance.heyzapShow ();
	}

	public void showTestSuite ()
	{
		AdsManager.Instance.showTestSuite ();
	}
}
