/*
 * Checks hits: lasers shrinking and killing meteors and enemies, each kill counted once in
 * Game.statValues, five times the damage when frozen, and the ship losing life to rams and shots
 * until a boss ram ends the game. Meteor places a meteor prefab and gives it 0.1 s to start.
 */
using UnityEngine;
using Xunit;

public class HitTests : GameTest
{
    MeteorsScript Meteor(float x, float y)
    {
        var meteor = Place(Game.meteor, x, y).GetComponent<MeteorsScript>();
        Run("wait 0.1");
        return meteor;
    }

    [Fact]
    public void PlayerLasersShrinkAndKillAMeteorForScore()
    {
        Start();
        Run("press Submit", "wait 0.1");
        MeteorsScript meteor = Meteor(3, 0);
        float health = meteor.health, size = meteor.size;

        // Holding HorizontalF fires lasers toward the meteor at (3, 0).
        Run("axis HorizontalF 1", "wait 1.2");
        Assert.True(meteor.health < health);
        Assert.True(meteor.size < size);
        Run("wait 4");
        // A destroyed Unity object compares equal to null.
        Assert.True(meteor == null);
        Assert.Equal(1u, Game.statValues["destroyMeteors"]);
        Assert.NotEqual("0000000000", Label("Score"));
    }

    [Fact]
    public void TwoLasersInOneStepKillAMeteorOrAnEnemyOnce()
    {
        Start();
        Run("press Submit", "wait 0.1");
        MeteorsScript meteor = Meteor(3, 2);
        var enemy = Place(Game.enemy[0], -3, 2).GetComponent<EnemyScript>();
        Run("wait 0.1");
        // At 0.5 health a single laser kills, so the second laser in the same step must not add a
        // second kill.
        meteor.health = enemy.health = 0.5f;
        foreach (Vector3 at in new[] { meteor.transform.position, enemy.transform.position })
        {
            Place(Ship.laser[0], at.x, at.y);
            Place(Ship.laser[0], at.x, at.y);
        }
        Run("wait 0.05");
        Assert.Equal(1u, Game.statValues["destroyMeteors"]);
        Assert.Equal(1u, Game.statValues["kiledEnemys0"]);
    }

    [Fact]
    public void AFrozenMeteorTakesFiveTimesTheDamage()
    {
        Start();
        Run("press Submit", "wait 0.1");
        MeteorsScript meteor = Meteor(3, 2);
        meteor.health = 20;
        Place(Pickups[3], 3, 2);
        Run("wait 0.1");
        Assert.True(meteor.freezeTime > 0);

        Place(Ship.laser[0], 3, 1.5f);
        Run("wait 0.1");
        // The laser from below takes 5 of the frozen meteor's 20 health, leaving 15.
        Assert.Equal(15, meteor.health);
    }

    [Fact]
    public void RamsAndEnemyShotsHurtTheShipAndABossRamKillsIt()
    {
        Start();
        Run("press Submit", "wait 0.1");
        var enemy = Place(Game.enemy[0], 0.8f, 0).GetComponent<EnemyScript>();
        Run("wait 0.1");
        // A ram at full health deals its whole collision damage, 10.
        Assert.InRange(Ship.live, 90, 90.2f);
        Assert.True(enemy == null);
        Assert.Equal(1u, Game.statValues["kiledEnemys0"]);

        // enemy[1]'s shot placed on the ship takes 2 more life, from 90 to 88.
        Place(Game.enemy[1].GetComponent<EnemyScript>().wearpon, 0, 0.5f);
        Run("wait 0.1");
        Assert.InRange(Ship.live, 88, 88.2f);

        // A boss ram kills the ship outright, and the game returns to the menu.
        Place(Game.boss[0], 1.5f, 0);
        Run("wait 0.1");
        Assert.True(Ship == null);
        Assert.Equal(gameStates.menu, GameController.gameState);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        // The camera shakes around its rest position.
        Assert.NotEqual(new Vector3(0, 0, -10), GameObject.Find("Main Camera").transform.position);
    }
}
