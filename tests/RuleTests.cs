/*
 * Checks battle rules that need exact numbers: which purchases the tutorial allows, how wave
 * totals add up, the upgrade cost table and its cap at four, the shares saved upgrade levels add,
 * and how bought soldiers are given spawn points. Each test starts from Play.Level, so GameStats
 * and preferences begin from the given string.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    private static int Count(Wave w)
    {
        // Sums all ten enemy-kind fields of a wave, bosses included.
        return w.wolves + w.wolfboss + w.rhinos + w.rhinosboss + w.cheetas + w.cheetaboss + w.bears + w.bearboss + w.elephants + w.elephantboss;
    }

    [Fact]
    public void TutorialAllowsOnlyItsStepsPurchase()
    {
        // At tutorial step 0 the archer is refused. Of the two worker clicks, one is accepted
        // (1300 - 100 = 1200), and the step moves to 1.
        Play.Level(1, "");
        Play.Do("click ArcherButton");
        Assert.Equal(1300, GameStats.coins);
        Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
        Play.Do("click WorkerButton", "click WorkerButton");
        Assert.Equal(1200, GameStats.coins);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        // Of these three clicks, purchases totalling 220 go through, leaving a single soldier and
        // step 2.
        Play.Do("click SpearmanButton", "click RiflemanButton", "click WorkerButton");
        Assert.Equal(980, GameStats.coins);
        Assert.Equal(2, PlayerPrefs.GetInt("tutorial"));
        Assert.Single(Play.All<Soldier>());
    }

    [Fact]
    public void WaveTotalsCountEveryKindAndAddUpToTheKillsForVictory()
    {
        Play.Level(25);
        Play.Do("wait 0.1");
        Wave[] waves = Play.Get<EnemySpawner>().waves;
        Assert.Equal(4, waves.Length);
        // Each wave's totalEnemies must equal the sum of its kinds, and the kill target for
        // victory must equal the sum over all four waves.
        Assert.All(waves, w => Assert.Equal(Count(w), w.totalEnemies));
        Assert.Equal(waves.Sum(Count), GameStats.enemiesToKill);
    }

    [Fact]
    public void UpgradeCostFollowsTheSavedLevelAndStopsAtFour()
    {
        // Costs for saved levels 0 to 4 are 300, 450, 600 and 700, then 0. At level 4 the button
        // is not interactable and clicking it spends nothing.
        int[] costs = { 300, 450, 600, 700, 0 };
        for (int level = 0; level <= 4; level++)
        {
            Play.Level(1, "tutorial=4 energy=5000 Tower_healthLevel=" + level);
            Play.Do("send UIManager ShowUI 3", "send UpgradeUI SetDefenceType 5", "send UpgradeUI SetUpgradeType 1");
            Assert.Equal("Tower's Strength", Play.Text("UpgradeName"));
            Assert.Equal(level + "/4", Play.Text("UpgradeLevel"));
            Assert.Equal(costs[level].ToString(), Play.Text("UpgradeCost"));
            Assert.Equal(level < 4, Play.Get<UpgradeController>().upgradeButton.interactable);
        }
        Play.Do("click UpgradeButton");
        Assert.Equal(4, Tower.GetHealthUpgradeLevel());
        Assert.Equal(5000, GameStats.energy);
    }

    [Fact]
    public void SavedUpgradeLevelsAddTheirSharesOnActivateAndTowerStart()
    {
        Play.Level(1, "tutorial=4 Archer_healthLevel=2 Archer_damageLevel=3 Archer_attackRangeLevel=1 Archer_attackSpeedLevel=1 Tower_damageLevel=2 Tower_attackSpeedLevel=2");
        Tower tower = Play.Get<Tower>();
        // Tower damage level 2 gives 50, and attack speed level 2 takes the speed from 3 to 1.
        Assert.Equal(30 + 10 * 2, tower.upgradedDamage);
        Assert.Equal(3 - 2, tower.upgradedAttackSpeed);
        Play.Do("click ArcherButton", "wait 7");
        Soldier archer = Play.Get<Soldier>();
        // For the archer, health level 2 gives 166, damage level 3 gives 26, range level 1 gives
        // 105 and speed level 1 gives 3.
        Assert.Equal(166, archer.upgradedHealth);
        Assert.Equal(26, archer.upgradedDamage);
        Assert.Equal(105, archer.upgradedAttackRange);
        Assert.Equal(3, archer.upgradedAttackSpeed);
    }

    [Fact]
    public void SpawnPointsFallToTheNextKindsWrapAroundAndAFullFieldRetriesEveryTenSeconds()
    {
        Play.Level(1);
        Play.Do("click SwordmanButton", "click SwordmanButton", "click SpearmanButton", "click RiflemanButton", "click ArcherButton");
        Soldier[] soldiers = Play.All<Soldier>();
        string[] points = soldiers.Take(4).Select(s => s.targetPoint.name).ToArray();
        // Each soldier takes its own kind's point if free, else the next kind's. The second
        // swordman lands on SpearmanPoint, the spearman on ArcherPoint, and the archer finds all
        // four taken.
        Assert.Equal(new[] { "SwordmanPoint", "SpearmanPoint", "ArcherPoint", "RiflemanPoint" }, points);
        Soldier waiting = soldiers[4];
        Assert.Null(waiting.targetPoint);

        // The rifleman dies at 7 s. The waiting archer has no point at 9.5 s and has RiflemanPoint
        // by 10.1 s, matching a ten-second retry.
        Play.Do("wait 7", "send Rifleman ApplyDamage 1000", "wait 2.5");
        Assert.Null(waiting.targetPoint);
        Play.Do("wait 0.6");
        Assert.Equal("RiflemanPoint", waiting.targetPoint.name);
    }
}
