/*
 * Checks the battle scene's screens and helpers: UIManager.ShowUI switching by index with its time
 * scale, the tutorial sequence and forced restart, pause and victory flows with their saved
 * progress and ad hooks, fast forward, camera drag, the timed ad button, and a purchase wrapper
 * around a Java object. ShowUI indexes 0 to 5 are PlayUI, DefeatUI, VictoryUI, UpgradeUI, StoreUI
 * and PauseUI. Pause and upgrade overlay PlayUI, while defeat, victory and store replace it, and
 * every screen but PlayUI stops time.
 */
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void ScreensSwitchWithTheirTimeScale()
    {
        Play.Level(1);
        Play.Do("send UIManager ShowUI 5");
        Assert.True(Play.Active("PauseUI"));
        Assert.True(Play.Active("PlayUI"));
        Assert.Equal(0, Time.timeScale);
        Play.Do("send UIManager ShowUI 0");
        Assert.False(Play.Active("PauseUI"));
        Assert.Equal(1, Time.timeScale);
        Play.Do("send UIManager ShowUI 3");
        Assert.True(Play.Active("UpgradeUI"));
        Assert.True(Play.Active("PlayUI"));
        Assert.Equal(0, Time.timeScale);
        // The array is indexed by ShowUI type. Each type is shown from PlayUI, so the previous
        // screen does not affect the check.
        string[] screens = { "PlayUI", "DefeatUI", "VictoryUI", "UpgradeUI", "StoreUI" };
        foreach (int type in new[] { 1, 2, 4 })
        {
            Play.Do("send UIManager ShowUI 0", "send UIManager ShowUI " + type);
            Assert.True(Play.Active(screens[type]));
            Assert.False(Play.Active("PlayUI"));
            Assert.Equal(0, Time.timeScale);
        }
    }

    [Fact]
    public void TutorialLeadsANewPlayerThenStartsTheWaves()
    {
        Play.Level(1, "");
        Tutorial tutorial = Play.Get<Tutorial>();
        string[] steps = { "click WorkerButton", "click ArcherButton", "send UIManager ShowUI 3" };
        for (int step = 0; step < 3; step++)
        {
            // Each step shows its text, and the arrow sits at that step's position while the
            // dialog stays hidden.
            Assert.Equal(tutorial.texts[step], Play.Text("TutorialText"));
            Assert.Equal(tutorial.positions[step].x, tutorial.arrow.anchoredPosition.x);
            Assert.False(Play.Active("TutorialDialog"));
            Play.Do(steps[step]);
        }
        // At the third step, ShowUI 3 brings up the tutorial dialog with the fourth text instead
        // of the upgrade screen.
        Assert.False(Play.Active("UpgradeUI"));
        Assert.Equal(tutorial.texts[3], Play.Text("TutorialText"));
        Assert.True(Play.Active("TutorialDialog"));

        // TutorialOk removes the tutorial, starts the waves and saves step 4, so a restart does
        // not bring it back.
        Play.Do("click TutorialOk");
        Assert.Null(Play.Get<Tutorial>());
        Play.Do("wait 0.1");
        Assert.StartsWith("Waves: 1/2", Play.Text("WaveLabel"));
        Assert.Equal(4, PlayerPrefs.GetInt("tutorial"));
        Play.Do("send UIManager ShowUI 5", "send PauseUI Restart", "wait 2.1");
        Assert.Null(Play.Get<Tutorial>());
    }

    [Fact]
    public void ForceShowStartsTheTutorialAgainFromCleanPreferences()
    {
        // Scene 3 is loaded directly, so levels_played=5 is still saved. Its reset to 0 shows
        // forceShow clears saved progress as well as the tutorial step.
        Play.Load(2, "tutorial=4 levels_played=5");
        GameStats.currentLevel = 1;
        Application.LoadLevel(3);
        PlayerLoop.Frame();
        Play.Get<Tutorial>().forceShow = true;
        PlayerLoop.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
        Assert.Equal(0, PlayerPrefs.GetInt("levels_played"));
        Assert.Equal(Play.Get<Tutorial>().texts[0], Play.Text("TutorialText"));
    }

    [Fact]
    public void PauseRecordsTheLevelResumesRestartsAndGoesHome()
    {
        Play.Level(3, "tutorial=4 levels_played=1");
        Play.Do("send UIManager ShowUI 5");
        // Pausing records the current level 3 as levels_played, above the saved 1.
        Assert.Equal(3, PlayerPrefs.GetInt("levels_played"));
        Assert.Contains("[Ads] onlevelpausenew()", Play.Output("send PauseUI ShowAd"));
        Play.Do("send PauseUI Resume");
        Assert.False(Play.Active("PauseUI"));
        Assert.True(Play.Active("PlayUI"));
        Assert.Equal(1, Time.timeScale);

        // Restart reloads the same level with no soldiers and coins back at 1300.
        Play.Do("click ArcherButton", "send UIManager ShowUI 5", "send PauseUI Restart", "wait 2.1");
        Assert.Equal("PlayScene", Play.Scene);
        Assert.Null(Play.Get<Soldier>());
        Assert.Equal(1300, GameStats.coins);
        Assert.Equal("Level3", Play.Get<EnemySpawner>().name);

        Play.Do("send UIManager ShowUI 5", "send PauseUI Home", "wait 2.1");
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void VictoryRecordsTheLevelAndNextStopsAtThirty()
    {
        Play.Level(29, "tutorial=4 levels_played=3");
        Play.Do("send UIManager ShowUI 2");
        // Victory records level 29. Next loads level 30, and at 30 Next reloads 30 rather than
        // going past it.
        Assert.Equal(29, PlayerPrefs.GetInt("levels_played"));
        Assert.Contains("[Ads] onlevelcompletenew()", Play.Output("send VictoryUI ShowAd"));
        Play.Do("send VictoryUI Next", "wait 2.1");
        Assert.Equal("Level30", Play.Get<EnemySpawner>().name);
        Play.Do("send UIManager ShowUI 2", "send VictoryUI Next", "wait 2.1");
        Assert.Equal(30, GameStats.currentLevel);
        Assert.Equal("Level30", Play.Get<EnemySpawner>().name);
        Assert.Equal(30, PlayerPrefs.GetInt("levels_played"));
    }

    [Fact]
    public void FastForwardEasesTowardFourAndBackButLeavesAPauseAlone()
    {
        Play.Level(1);
        // Holding fast forward eases time scale up, to between 1.5 and 4 after three seconds.
        // Releasing eases it back down, and while paused it stays at 0.
        Play.Do("send FastForward OnTouchDown", "wait 3");
        float fast = Time.timeScale;
        Assert.InRange(fast, 1.5f, 4f);
        Play.Do("send FastForward OnTouchUp", "wait 1");
        Assert.InRange(Time.timeScale, 1f, fast - 0.1f);

        Play.Do("send UIManager ShowUI 5", "send FastForward OnTouchDown", "wait 1");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void DragPansTheCameraWithinItsRangeOrZooms()
    {
        Play.Level(1);
        CameraScript camera = Play.Get<CameraScript>();
        // A horizontal drag of 300 sets the target z to 170, and the camera reaches it within two
        // seconds. Larger drags stop at 160 and 215.
        Play.Do("drag DragPanel 300 10", "wait 2");
        Assert.Equal(170, camera.targetPosition.z, 2);
        Assert.Equal(170, camera.transform.position.z, 0);
        Play.Do("drag DragPanel 3000 0");
        Assert.Equal(160, camera.targetPosition.z);
        Play.Do("drag DragPanel -9000 0");
        Assert.Equal(215, camera.targetPosition.z);
        // A vertical drag sets the field of view, 50 for -300 and no lower than 40.
        Play.Do("drag DragPanel 10 -300");
        Assert.Equal(50, camera.camera.fieldOfView, 2);
        Play.Do("drag DragPanel 0 -900");
        Assert.Equal(40, camera.camera.fieldOfView);
    }

    [Fact]
    public void AdButtonComesBackEveryDelayAndRewardedButtonStartsHidden()
    {
        // The rewarded button starts hidden. A clicked ad button hides itself and stops time, then
        // returns between 59 and 60.1 seconds later.
        Play.Level(1, "");
        Assert.False(Play.Active("RewardedButton"));
        Play.Do("click AdButton");
        Assert.False(Play.Active("AdButton"));
        Assert.Equal(0, Time.timeScale);
        Play.Do("send UIManager ShowUI 0", "wait 59");
        Assert.False(Play.Active("AdButton"));
        Play.Do("wait 1.1");
        Assert.True(Play.Active("AdButton"));
    }

    [Fact]
    public void InAppPurchaseReachesTheJavaPurchaseObject()
    {
        // The wrapper turns property reads and recorded resolutions into Java calls, which the
        // test host prints. Success is passed as 1.
        CustomInAppPurchase purchase = new CustomInAppPurchase(new AndroidJavaObject("com.example.Purchase"));
        Assert.Contains("[Android] Call com.example.Purchase.getProductId", Play.Output(() => _ = purchase.ProductId));
        Assert.Contains("[Android] Call com.example.Purchase.recordResolution(1)", Play.Output(() => purchase.RecordResolution(PurchaseResolutionType.Success)));
    }
}
