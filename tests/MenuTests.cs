/*
 * Drives the menu scenes through Play's text commands and checks what becomes active, which scene
 * is current, which preferences are written, and what the ad, URL and Android calls print to the
 * console. Each test starts from Play.Load, which clears preferences, sets the listed ones, resets
 * quitting and time scale, then runs the first frames of a scene by build index: 0 is the privacy
 * and loading scene, 1 the main menu, and 2 level selection. Timings are checked by waiting just
 * short of a scene load and then just past it, so changing a delay in the scenes moves these
 * numbers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchAcceptsPrivacyThenLoadsMainMenu()
    {
        // An empty preference string means Removeadsss is unset. That shows the first-launch
        // privacy panel, with the continue button in its off state.
        Play.Load(0, "");
        Assert.True(Play.Active("PrivacyPanel"));
        Assert.True(Play.Active("ContinueButtonOff"));
        Assert.False(Play.Active("ContinueButton"));
        // The test checks both continue objects, so a swap that leaves both visible, or neither,
        // fails.
        Play.Do("click AcceptBox");
        Assert.True(Play.Active("ContinueButton"));
        Assert.False(Play.Active("ContinueButtonOff"));
        Assert.Contains("OpenURL https://policy.example/home", Play.Output("click PolicyButton"));

        // Continuing stores Removeadsss=1, which the next test preloads to skip the panel.
        Play.Do("click ContinueButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Removeadsss"));
        Assert.True(Play.Active("LoadingPanel"));
        Assert.False(Play.Active("PrivacyPanel"));
        // The waits add up: the scene is still Privacy at 1.9 s after continue and MainMenu by 2.1
        // s, which brackets the loading delay.
        Play.Do("wait 1.9");
        Assert.Equal("Privacy", Play.Scene);
        Play.Do("wait 0.2");
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void ReturningPlayerSkipsThePanel()
    {
        // With the flag already saved, loading starts at once, but the wait is longer. The scene
        // is still Privacy after 5.8 s and MainMenu by 6.1 s.
        Play.Load(0, "Removeadsss=1");
        Assert.False(Play.Active("PrivacyPanel"));
        Assert.True(Play.Active("LoadingPanel"));
        Play.Do("wait 5.8");
        Assert.Equal("Privacy", Play.Scene);
        Play.Do("wait 0.3");
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void AdNetworksAreSetUpOnceAndAdButtonsReachAdsManager()
    {
        // initializeOnce is static, so it is set before loading. The first Load then prints
        // network setup and a shown banner, and a second Load prints no init line at all.
        adInitialize.initializeOnce = true;
        string first = Play.Output(() => Play.Load(0));
        Assert.Contains("[StartApp] init()", first);
        Assert.Contains("[Ads] initAdmobBanner(", first);
        Assert.Contains("[Ads] showBanner()", first);
        Assert.DoesNotContain("[Ads] init", Play.Output(() => Play.Load(0)));
        Assert.True(AdsManager.BannerAtLeft);

        // Each row pairs a message sent to adInitialize with the AdsManager method whose name must
        // appear in the output. Several messages reach a differently named method, and
        // showAdmobInterstitial and ShowInterstitial both reach ShowInterstitail.
        string[,] calls = {
            { "hideInterstitial", "HideAdmobInterstitial" }, { "requestAdmobRewarded", "RequestRewardBasedVideo" },
            { "showAdmobRewarded", "ShowStartappRewardedVideo" }, { "showSmallNativeAd", "ShowStartappAUTOMATICBannerAtBottom" },
            { "showmediumNativeAd", "ShowStartappThreedBannerAtBottom" }, { "showAdmobBanner", "ShowStartappStandardBannerAtTop" },
            { "hideSmallNativeAd", "HideStartappBannerAtBottom" }, { "hideMediumNativeAd", "hideMediumNativeAd" },
            { "hideLargeNativeAd", "hideLargeNativeAd" }, { "hideAdmobBanner", "HideStartappBannerAtTop" },
            { "showAdmobInterstitial", "ShowInterstitail" }, { "showUnityAD", "ShowUnityADS" },
            { "showHeyzap", "heyzapShow" }, { "showTestSuite", "showTestSuite" }, { "ShowInterstitial", "ShowInterstitail" }
        };
        for (int i = 0; i < calls.GetLength(0); i++)
        {
            // The trailing parenthesis makes the check match the whole method name rather than the
            // prefix of a longer one.
            Assert.Contains("[Ads] " + calls[i, 1] + "(", Play.Output("send adInitialize " + calls[i, 0]));
        }
    }

    [Fact]
    public void BackKeyQuitsWhenStartAppShowsNoAd()
    {
        Play.Load(1);
        // Escape in the main menu goes to the back handler. When that handler shows no ad, the
        // application quits.
        Assert.Contains("[StartApp] onBackPressed(StartAppBackPlugin)", Play.Output("key Escape"));
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void MainMenuPlayMoreAppsShareAndQuit()
    {
        Play.Load(1);
        // The Loading object shows at once, is hidden at 0.5 s and shown again by 1.1 s. The scene
        // switches to LevelSelection only after about 2.2 s.
        Play.Do("click PlayButton");
        Assert.True(Play.Active("Loading"));
        Play.Do("wait 0.5");
        Assert.False(Play.Active("Loading"));
        Play.Do("wait 0.6");
        Assert.True(Play.Active("Loading"));
        Assert.Equal("MainMenu", Play.Scene);
        Play.Do("wait 1.1");
        Assert.Equal("LevelSelection", Play.Scene);

        Play.Load(1);
        // MoreApps opens a panel; moreyes opens the store page and moreno closes the panel.
        Play.Do("send MainMenu MoreApps");
        Assert.True(Play.Active("MorePanel"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample%20Studio", Play.Output("send MainMenu moreyes"));
        Play.Do("send MainMenu moreno");
        Assert.False(Play.Active("MorePanel"));

        // The test host prints Java calls. These checks follow the share intent from setAction,
        // through createChooser, to startActivity on the current activity.
        string share = Play.Output("send MainMenu Share");
        Assert.Contains("Call android.content.Intent.setAction(", share);
        Assert.Contains("CallStatic android.content.Intent.createChooser(android.content.Intent, Share Via)", share);
        Assert.Contains("Call com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser)", share);

        Play.Do("send MainMenu Quit");
        Assert.True(Application.isQuitting);
        // Play.Load resets isQuitting, so the QuitAd case starts unquit. It calls the level-quit
        // ad hook before quitting.
        Play.Load(1);
        Assert.Contains("[Ads] onlevelquitnew()", Play.Output("send MainMenu QuitAd"));
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void ButtonSoundPlaysThroughTheKeptAudioManager()
    {
        Play.Load(1);
        // The button has no ButtonSound of its own. Its click still reaches the AudioManager kept
        // from scene 0, which is shown by the null reference once that manager's source is
        // removed.
        Assert.Null(GameObject.Find("PlayButton").GetComponent<ButtonSound>());
        AudioManager kept = AudioManager.defaultManager;
        AudioSource source = kept.audioSource;
        kept.audioSource = null;
        try
        {
            // The click's sound goes to the kept manager's source, missing here.
            Assert.Throws<NullReferenceException>(() => Play.Do("click PlayButton"));
        }
        finally
        {
            // Restored in finally because the same manager serves every later test in the process.
            kept.audioSource = source;
        }
    }

    [Fact]
    public void StarsLightUpAndRateChoosesStoreOrMail()
    {
        Play.Load(1);
        // The third star lights buttons 0 to 2 and leaves 3 and 4 off. With three stars, Rate
        // opens a feedback mail link; with four, it opens the store listing.
        Play.Do("click Star3");
        StarScript stars = Play.Get<StarScript>();
        for (int i = 0; i < 5; i++)
        {
            Assert.Same(i < 3 ? stars.starOn : stars.starOff, stars.buttons[i].image.sprite);
        }
        Assert.Contains("OpenURL mailto:feedback@studio.example?subject=Empire%20Zone%3A%20Defense%20War&body=Type%20your%20suggestions%20here...", Play.Output("click RateButton"));
        Play.Do("click Star4");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=YOUR_APP_ID", Play.Output("click RateButton"));
    }

    [Fact]
    public void LevelSelectionOpensPlayedLevelsPagesWrapAndBack()
    {
        // currentPage is static and outlives scene loads, so it is reset to start on the first
        // page.
        LevelSelection.currentPage = 0;
        // levels_played=1 unlocks levels 1 and 2. Level 3 stays locked, and clicking it leaves the
        // scene unchanged.
        Play.Load(2, "tutorial=4 levels_played=1");
        Assert.False(Play.Active("Level1Lock"));
        Assert.False(Play.Active("Level2Lock"));
        Assert.True(Play.Active("Level3Lock"));
        Assert.Equal("3", Play.Text("Level3Title"));
        Play.Do("click Level3", "wait 2.2");
        Assert.Equal("LevelSelection", Play.Scene);

        // Paging wraps: Previous from the first page shows the third, and Next from the third
        // returns to the first.
        Play.Do("send LevelSelection PreviousPage");
        Assert.True(Play.Active("Page3"));
        Assert.False(Play.Active("Page1"));
        Play.Do("send LevelSelection NextPage");
        Assert.True(Play.Active("Page1"));
        Assert.False(Play.Active("Page3"));

        Play.Do("send LevelSelection PreviousPage");
        // The static page index survives the reload, so the scene reopens on page three.
        Play.Load(2, "tutorial=4 levels_played=1");
        Assert.True(Play.Active("Page3"));
        Assert.False(Play.Active("Page1"));
        Play.Do("send LevelSelection NextPage");
        Assert.True(Play.Active("Page1"));
        Assert.False(Play.Active("Page3"));

        // An unlocked level sets GameStats.currentLevel and loads PlayScene, whose spawner under
        // LevelsManager carries that level's name.
        Play.Do("click Level2", "wait 2.2");
        Assert.Equal("PlayScene", Play.Scene);
        Assert.Equal(2, GameStats.currentLevel);
        Assert.Equal("Level2", Play.Get<LevelsManager>().GetComponentInChildren<EnemySpawner>().name);

        Play.Load(2);
        Play.Do("send LevelSelection Back", "wait 2.1");
        Assert.Equal("MainMenu", Play.Scene);
    }
}
