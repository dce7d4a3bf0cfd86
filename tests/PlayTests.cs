/*
 * Plays the battle scene frame by frame and checks spawning, combat, coins, energy, worker trips,
 * tower fire and upgrades. It reads them through the scene objects and the static GameStats and
 * EnemySpawner state they change. Play.Level stores the level number and loads scene 3 with the
 * given preferences, and coins start at 1300. Until advances single frames while a condition is
 * false, so most timings here are upper bounds rather than exact moments. The costs, damage shares
 * and delays traced below are the numbers the scene's components must keep for these tests to
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    // Runs frames until the condition holds, for at most that many seconds.
    private static bool Until(Func<bool> condition, float seconds)
    {
        // The loop allows seconds * 30 frames, so 40 gives at most 1200 frames. The condition is
        // checked again after the loop, so a hit on the last allowed frame still counts.
        for (int frame = 0; frame < seconds * 30 && !condition(); frame++)
        {
            PlayerLoop.Frame();
        }
        return condition();
    }

    [Fact]
    public void PlaySceneStartsWithItsLevelCoinsAndSavedEnergy()
    {
        // Energy comes from the saved preference, while coins start at 1300 whatever is saved.
        Play.Level(4, "tutorial=4 energy=77");
        Assert.Equal("Level4", Play.Get<LevelsManager>().GetComponentInChildren<EnemySpawner>().name);
        Assert.Equal("1300", Play.Text("Coins"));
        Assert.Equal("77", Play.Text("Energy"));
    }

    [Fact]
    public void WavesWaitForTheTutorialThenSpawnOneAtATimeAndAdvance()
    {
        // With empty preferences the tutorial runs. No enemy spawns and the wave label stays empty
        // until its steps end with TutorialOk.
        Play.Level(9, "");
        Play.Do("wait 4");
        Assert.Empty(EnemySpawner.enemies);
        Assert.Equal(string.Empty, Play.Text("WaveLabel"));

        Play.Do("click WorkerButton", "click ArcherButton", "send UIManager ShowUI 3", "click TutorialOk");
        EnemySpawner spawner = Play.Get<EnemySpawner>();
        Assert.Equal(2, spawner.waves.Length);
        // For 11 seconds of frames, the first wave's remaining count may fall by at most one per
        // frame, so enemies appear singly. After that, the count must be zero.
        for (int frame = 0; frame < 11 * 30; frame++)
        {
            int before = spawner.waves[0].totalEnemies;
            PlayerLoop.Frame();
            Assert.InRange(before - spawner.waves[0].totalEnemies, 0, 1);
        }
        Assert.Equal(0, spawner.waves[0].totalEnemies);
        // The countdown reads 3 or 4 depending on where the last frame falls. Six seconds later
        // the second wave is current and shows 0.
        Assert.Matches(@"^Waves: 1/2 - Next wave in: [34]$", Play.Text("WaveLabel"));
        Play.Do("wait 6");
        Assert.Equal(1, spawner.waveIndex);
        Assert.Equal("Waves: 2/2 - Next wave in: 0", Play.Text("WaveLabel"));
    }

    [Fact]
    public void UndefendedHouseIsLost()
    {
        Play.Level(1);
        // With no defenders, level 1 ends in defeat within 40 seconds, which hides PlayUI and
        // stops time.
        Assert.True(Until(() => Play.Active("DefeatUI"), 40));
        Assert.False(Play.Active("PlayUI"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SoldiersKillEveryEnemyForVictoryAndEnergy()
    {
        Play.Level(1);
        Play.Do("click ArcherButton", "click RiflemanButton");
        Assert.True(Until(() => EnemySpawner.enemies.Count > 0 && EnemySpawner.enemies[0].health < 50, 20));
        Enemy hit = EnemySpawner.enemies[0];
        // A fill equal to health / 50 means the bar is scaled to a 50-point maximum.
        Assert.Equal(hit.health / 50f, hit.healthImage.fillAmount);

        // Victory requires enemiesToKill at 0 and an empty enemy list. The earned energy must
        // match the preference and the label.
        Assert.True(Until(() => Play.Active("VictoryUI"), 60));
        Assert.Equal(0, GameStats.enemiesToKill);
        Assert.Empty(EnemySpawner.enemies);
        Assert.True(GameStats.energy > 0);
        Assert.Equal(GameStats.energy, PlayerPrefs.GetInt("energy"));
        Assert.Equal(GameStats.energy.ToString(), Play.Get<StatsUIController>().energyLabel.text);
    }

    [Fact]
    public void EnemyWalksToALivingSoldierAndShootsIt()
    {
        Play.Level(1);
        Play.Do("click SwordmanButton");
        Soldier swordman = Play.Get<Soldier>();
        Assert.True(Until(() => EnemySpawner.enemies.Count > 0 && EnemySpawner.enemies[0].target != null, 10));
        // The first enemy picks the only soldier as its target and damages it below its starting
        // 150.
        Assert.Same(swordman, EnemySpawner.enemies[0].target);
        Assert.True(Until(() => swordman.upgradedHealth < 150, 30));
        Assert.True(swordman.healthImage.fillAmount < 1);
    }

    [Fact]
    public void SoldiersCostMoreEachTimeWorkersDontAndShortCoinsOpenTheStore()
    {
        Play.Level(1);
        // Each archer raises the next archer's price by 5: 200, then 205, and the label shows 210.
        // Workers stay at 100, so after two workers 1300 - 405 - 200 = 695.
        Play.Do("click ArcherButton", "click ArcherButton");
        Assert.Equal(1300 - 200 - 205, GameStats.coins);
        Assert.Equal("210", Play.Text("ArcherButtonLabel"));
        Play.Do("click WorkerButton", "click WorkerButton");
        Assert.Equal(695, GameStats.coins);
        Assert.Equal("100", Play.Text("WorkerButtonLabel"));
        Play.Do("click RiflemanButton", "click RiflemanButton");
        Assert.Equal(90, GameStats.coins);
        // Two riflemen leave 90 coins. The spearman is refused, coins are unchanged, and the store
        // opens with time stopped.
        Play.Do("click SpearmanButton");
        Assert.Equal(90, GameStats.coins);
        Assert.True(Play.Active("StoreUI"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void BoughtSoldierTakesItsPointWithSavedUpgradesAndShootsHomingBullets()
    {
        // Archer_damageLevel=2 gives 15 + 15 / 3 * 2 = 25 damage, which every bullet carries. The
        // PlacementController and Marker are gone once the archer reaches ArcherPoint.
        Play.Level(1, "tutorial=4 Archer_damageLevel=2");
        Play.Do("click ArcherButton");
        Soldier archer = Play.Get<Soldier>();
        Assert.True(Until(() => archer.GetComponent<PlacementController>() == null, 10));
        Assert.Equal("ArcherPoint", archer.targetPoint.name);
        Assert.True(Vector3.Distance(archer.transform.position, GameObject.Find("ArcherPoint").transform.position) < 0.5f);
        Assert.Null(GameObject.Find("Marker"));
        Assert.Equal(25, archer.upgradedDamage);

        Assert.True(Until(() => Play.Get<Bullet>() != null, 20));
        Bullet bullet = Play.Get<Bullet>();
        Assert.Equal(25, bullet.damage);
        // The bullet homes on the chest transform of the archer's target.
        Assert.Same(archer.target.chest, bullet.target);
        Enemy target = archer.target;
        Assert.True(Until(() => target.health < 50, 3));

        // After lethal damage, the archer object lingers and is gone within five more seconds.
        Play.Do("send Archer ApplyDamage 1000");
        Assert.NotNull(GameObject.Find("Archer"));
        Play.Do("wait 5");
        Assert.Null(GameObject.Find("Archer"));
    }

    [Fact]
    public void SoldierBoughtAfterAnotherDiedTakesTheFreedPoint()
    {
        Play.Level(1);
        // The four soldiers fill the four points. Once the archer dies, the next archer bought is
        // given the freed ArcherPoint.
        Play.Do("click ArcherButton", "click RiflemanButton", "click SwordmanButton", "click SpearmanButton", "wait 7");
        Play.Do("send Archer ApplyDamage 1000", "click ArcherButton");
        Soldier second = Play.All<Soldier>().Last();
        Assert.Equal("ArcherPoint", second.targetPoint.name);
        Assert.True(Until(() => second.GetComponent<PlacementController>() == null, 8));
    }

    [Fact]
    public void WorkerCarriesGoldToTheHouseAgainAndAgain()
    {
        Play.Level(1);
        Play.Do("click WorkerButton");
        Worker worker = Play.Get<Worker>();
        // Carrying gold, the worker heads to House. Each trip adds 40 coins: 1300 - 100 + 40 =
        // 1240, then 1280.
        Assert.True(Until(() => worker.gold.activeInHierarchy, 5));
        Assert.Equal("House", worker.target.name);
        Assert.True(Until(() => GameStats.coins == 1240, 5));
        Assert.False(worker.gold.activeInHierarchy);
        Assert.Equal("Gold", worker.target.name);
        Assert.True(Until(() => GameStats.coins == 1280, 10));
    }

    [Fact]
    public void TowerShootsTheNearestEnemyInRangeThenCoolsDown()
    {
        Play.Level(1, "tutorial=4 Tower_damageLevel=1");
        Tower tower = Play.Get<Tower>();
        Assert.Equal(45, tower.upgradedDamage);
        // With no enemy in range, Shoot creates no bullet. The test then waits for an enemy and
        // for the starting delay to run out.
        Play.Do("send Tower Shoot");
        Assert.Null(Play.Get<Bullet>());
        Assert.True(Until(() => EnemySpawner.enemies.Count > 0 && tower.delay <= 0, 5));
        Play.Do("send Tower Shoot");
        Bullet bullet = Play.Get<Bullet>();
        Assert.Equal(45, bullet.damage);
        Assert.Same(EnemySpawner.enemies[0].chest, bullet.target);
        Play.Do("wait 1");
        // One second after a shot, the cooldown fill is between 0.3 and 0.4, and a Shoot during
        // the cooldown adds no bullet.
        Assert.InRange(tower.fillImage.fillAmount, 0.3f, 0.4f);
        Play.Do("send Tower Shoot");
        Assert.Single(Play.All<Bullet>());
    }

    [Fact]
    public void UpgradeSpendsEnergySavesTheLevelAndRaisesLiveSoldiers()
    {
        // With 1000 energy, the first archer damage upgrade costs 300, leaving 700. It saves level
        // 1 and raises the live archer to 15 + 15 / 2 = 22 by integer division.
        Play.Level(1, "tutorial=4 energy=1000");
        Play.Do("click ArcherButton", "wait 7", "send UIManager ShowUI 3", "send UpgradeUI SetDefenceType 1", "send UpgradeUI SetUpgradeType 2");
        UpgradeController upgrade = Play.Get<UpgradeController>();
        Assert.Equal("Archer's Damage Power", Play.Text("UpgradeName"));
        Assert.Equal("0/4", Play.Text("UpgradeLevel"));
        Assert.Equal("300", Play.Text("UpgradeCost"));
        // The upgrade screen picks images[5] for archer damage.
        Assert.Same(upgrade.images[5], upgrade.image.sprite);

        Play.Do("click UpgradeButton");
        Assert.Equal(700, GameStats.energy);
        Assert.Equal(1, PlayerPrefs.GetInt("Archer_damageLevel"));
        Assert.Equal(15 + 15 / 2, Play.Get<Soldier>().upgradedDamage);
        Assert.Equal("1/4", Play.Text("UpgradeLevel"));
        Assert.Equal("450", Play.Text("UpgradeCost"));

        // The next upgrade costs 450, leaving 250. The third cannot be paid and opens the store,
        // and damage stays at 15 + 15 / 3 * 2 = 25.
        Play.Do("click UpgradeButton", "click UpgradeButton");
        Assert.Equal(250, GameStats.energy);
        Assert.True(Play.Active("StoreUI"));
        Assert.Equal(15 + 15 / 3 * 2, Play.Get<Soldier>().upgradedDamage);

        // One tower attack speed upgrade sets both upgradedAttackSpeed and the current delay to 2
        // and saves level 1.
        Play.Do("send UIManager ShowUI 3", "send UpgradeUI SetDefenceType 5", "send UpgradeUI SetUpgradeType 4");
        GameStats.AddEnergy(300);
        Play.Do("click UpgradeButton");
        Tower tower = Play.Get<Tower>();
        Assert.Equal(2, tower.upgradedAttackSpeed);
        Assert.Equal(2, tower.delay);
        Assert.Equal(1, PlayerPrefs.GetInt("Tower_attackSpeedLevel"));

        // Live upgrades reach the sums that Start computes from the saved levels.
        GameStats.AddEnergy(1500);
        // Two levels each of damage and health cost 300 + 450 per type, 1500 in all. That gives 30
        // + 10 * 2 = 50 damage and 200 + 66 * 2 = 332 health.
        Play.Do("send UpgradeUI SetUpgradeType 2", "click UpgradeButton", "click UpgradeButton");
        Play.Do("send UpgradeUI SetUpgradeType 1", "click UpgradeButton", "click UpgradeButton");
        Assert.Equal(30 + 10 * 2, tower.upgradedDamage);
        Assert.Equal(200 + 66 * 2, tower.upgradedHealth);

        // A live attack speed upgrade keeps Activate's 4-second base: one shot in two seconds.
        Soldier archer = Play.Get<Soldier>();
        Play.Do("send UIManager ShowUI 0");
        Assert.True(Until(() => archer.target != null, 30));
        // Raising the target's health keeps it alive, so the archer keeps firing through the
        // counting window.
        archer.target.health = 1000;
        GameStats.AddEnergy(300);
        Play.Do("send UIManager ShowUI 3", "send UpgradeUI SetDefenceType 1", "send UpgradeUI SetUpgradeType 4", "click UpgradeButton", "send UIManager ShowUI 0");
        Bullet[] before = Play.All<Bullet>();
        HashSet<Bullet> fired = new HashSet<Bullet>();
        // Sixty frames are two seconds. Any bullet absent before the window counts as fired, and
        // exactly one is expected.
        for (int frame = 0; frame < 60; frame++)
        {
            PlayerLoop.Frame();
            fired.UnionWith(Play.All<Bullet>().Except(before));
        }
        Assert.Single(fired);
    }
}
