/*
 * Starts a game with Submit, then places enemy prefabs near the ship and checks how they move,
 * turn, shoot, hook and respond to freezing.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void EnemiesChaseFaceShootAndHookTheShip()
    {
        Start();
        Run("press Submit", "wait 0.1");
        Transform shooter = Place(Game.enemy[1], 6, 0);
        Run("wait 4.1");
        // The shooter starts at x 6 and moves toward the ship, and its z rotation must be 270 to
        // one decimal place.
        Assert.True(shooter.position.x < 5);
        Assert.Equal(270, shooter.localEulerAngles.z, 1);
        Assert.Equal(1, Count("enemyWearpon"));
        // A second later its shot has reached the ship and is gone, costing between 0.5 and 2 of
        // the 100 life.
        Run("wait 1");
        Assert.Equal(0, Count("enemyWearpon"));
        Assert.InRange(Ship.live, 98, 99.5f);

        Place(Game.enemy[2], 0, 2.4f);
        Run("wait 0.5");
        // Hooked: the ship's hook shows its first stage.
        Assert.Equal(Ship.hooks[0], Ship.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void AFrozenEnemyStandsStillAndTakesFiveTimesTheDamage()
    {
        Start();
        Run("press Submit", "wait 0.1");
        var enemy = Place(Game.enemy[2], 5, 3).GetComponent<EnemyScript>();
        // A maximum health of 20 keeps the laser's damage from killing it, and Pickups[3], the ice
        // cube, is placed on it to freeze it.
        enemy.maxHealth = 20;
        Place(Pickups[3], 5, 3);
        Run("wait 0.1");
        Vector3 frozenAt = enemy.transform.position;

        Place(Ship.laser[0], 5, 2.5f);
        Run("wait 1");
        Assert.Equal(frozenAt, enemy.transform.position);
        // One second of laser leaves it unmoved and 5 health down.
        Assert.Equal(enemy.maxHealth - 5, enemy.health);
    }
}
