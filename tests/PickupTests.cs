/*
 * Places each pickup from the meteor's bonus list (double shot, star, shield, ice cube) on or near
 * the ship and checks its effect, its count in statValues and when unpicked pickups expire.
 * StartAtWaveOne waits 3 s after Submit, by which time difficulty is 1; the star's laser count and
 * the shield's lifetime depend on it.
 */
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
    void StartAtWaveOne()
    {
        Start();
        Run("press Submit", "wait 3");
        Assert.Equal(1, GameController.difficulty);
    }

    [Fact]
    public void PickupsGiveDoubleShotAStarRingAndAShieldAndCountInTheStatistic()
    {
        StartAtWaveOne();
        Place(Pickups[0], 0.5f, 0);
        Run("wait 0.1");
        // Double shot lasts 15 s, so 0.1 s later 14.8 to 15 remain.
        Assert.InRange(Ship.doubleShotTime, 14.8f, 15);

        Place(Pickups[1], 0.5f, 0);
        Run("wait 0.05");
        // 2 or 3 lasers, plus difficulty / 2 rounded (0 at difficulty 1).
        Assert.InRange(Count("weapon"), 2, 3);

        Place(Pickups[2], 0.5f, 0);
        Run("wait 0.1");
        Assert.True(Active("iShield(Clone)"));
        Assert.Equal(1u, Game.statValues["getBonus0"]);
        Assert.Equal(1u, Game.statValues["getBonus1"]);
        Assert.Equal(1u, Game.statValues["getBonus2"]);
    }

    [Fact]
    public void TheShieldStopsEnemyShotsAndLivesDifficultySeconds()
    {
        StartAtWaveOne();
        Place(Pickups[2], 0.5f, 0);
        Run("wait 0.5");
        // An enemy shot placed just past the shield is stopped before it reaches the ship.
        Place(Game.enemy[1].GetComponent<EnemyScript>().wearpon, 1.5f, 0);
        Run("wait 0.05");
        Assert.Equal(0, Count("enemyWearpon"));

        // The shield lives difficulty seconds, 1 s at difficulty 1, so 1.55 s after pickup it is
        // gone.
        Run("wait 1");
        Assert.False(Active("iShield(Clone)"));
    }

    [Fact]
    public void TheIceCubeFreezesTheShipButNotAFreezeResistantEnemy()
    {
        StartAtWaveOne();
        var enemy = Place(Game.enemy[0], 5, 3).GetComponent<EnemyScript>();
        // A freeze-resistant enemy keeps moving after touching the ice cube, and the cube stays as
        // the one pickup left.
        enemy.freezeResist = true;
        Place(Pickups[3], 5, 3);
        Run("wait 0.1");
        Assert.True(enemy.GetComponent<MoveTowardsPlayer>().enabled);
        Assert.Equal(1, Count("bonus"));

        Place(Pickups[3], 0.5f, 0);
        Run("wait 0.1");
        Assert.True(Ship.freezeTime > 0);
        // The ice cube on the ship sets a freeze time and tints the ship blue.
        Assert.Equal(Color.blue, Ship.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void APickupExpiresOnlyOutsideTheBorders()
    {
        StartAtWaveOne();
        // One pickup at x 12 is outside the borders and one at (4, 3) is inside; after 5.5 s only
        // the inside one is left, unmoved.
        Place(Pickups[0], 12, 0);
        Place(Pickups[0], 4, 3);
        Run("wait 5.5");

        GameObject left = Assert.Single(GameObject.FindGameObjectsWithTag("bonus"));
        Assert.Equal(4, left.transform.position.x);
    }
}
