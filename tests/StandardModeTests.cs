/*
 * Two tests cover the standard game mode. The first starts a run with Submit and checks the speed,
 * weapons, wave, enemies, life and achievement that follow from the saved level and ship. The
 * second uses god mode to reach wave 5 and checks the boss, its health bar and the boss kill
 * statistic.
 */
using UnityEngine;
using Xunit;

public class StandardModeTests : GameTest
{
    [Fact]
    public void SubmitStartsWavesWithTheChosenShipAndTheWeaponsOfTheLevel()
    {
        // Level index 4: ship 1 (index 3) and weapons 0 and 1 (indices 0 and 2) are unlocked.
        Saved(("xp", "600"), ("PlayerShipID", 1), ("RateMe", 1));
        Start();
        Run("press Submit", "wait 8");

        Assert.Equal(gameStates.game, GameController.gameState);
        Assert.Equal(4f, Ship.playerSpeed);
        // Two weapons are unlocked at this level, so laserAccess is 2.
        Assert.Equal(2, Ship.laserAccess);
        Assert.Equal("Wave 2", Label("WaveText"));
        Assert.True(Count("enemy") > 0);
        Assert.Equal(103, Ship.maxLive);
        Assert.Equal(100, PlayerPrefs.GetFloat("achievement_next"));
    }

    [Fact]
    public void TheFifthWaveBringsABossAndItsBar()
    {
        Saved(("GPGSingUp", 0));
        Start(beta: true);
        Run("click startGame 0", "click setGodMode");
        // The polling stops at "Wave 5" or after 120 one-second waits, whichever comes first.
        for (int i = 0; i < 120 && Label("WaveText") != "Wave 5"; i++) Run("wait 1");
        Run("wait 1");

        EnemyScript boss = Assert.Single(GameController.bossES);
        Assert.True(Game.CounterBossHPAnim.GetBool("Open"));
        boss.health = boss.maxHealth / 2;
        Run("wait 0.1");
        // At half of maxHealth the bar's anchorMax.x is 0.5, so its width tracks the ratio of
        // health to maxHealth.
        Assert.Equal(0.5f, Game.CounterBossHPProgressBar.anchorMax.x);
        Run("click destroyEnemys", "wait 0.1");
        Assert.False(Game.CounterBossHPAnim.GetBool("Open"));
        // Boss kills are counted per enemy type under "kiledEnemysBOSS" followed by the type.
        Assert.Equal(1u, Game.statValues["kiledEnemysBOSS" + boss.enemyType]);
    }
}
