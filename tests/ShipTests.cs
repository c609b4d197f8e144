using UnityEngine;
using Xunit;

public class ShipTests : GameTest
{
    [Fact]
    public void TheShipMovesWithinTheBordersAimsShootsAndSwitchesWeapons()
    {
        // Level index 2: weapons 0 and 1.
        Saved(("xp", "340"), ("RateMe", 1));
        Start();
        Run("press Submit", "wait 0.1", "axis Vertical 1", "wait 3");
        Assert.Equal(PlayerScript.borderSizeY, Ship.transform.position.y);
        Assert.Equal(0, Ship.transform.localEulerAngles.z, 1);

        // The joystick inside its dead zone gives way to the keys, here none: the ship coasts against the border.
        Run("axis Vertical 0", "axis HorizontalJoystick -0.1", "axis HorizontalF -1", "wait 2");
        Assert.True(Count("weapon") > 0);
        Assert.Equal(90, Ship.transform.localEulerAngles.z, 1);
        Assert.Equal(PlayerScript.borderSizeY, Ship.transform.position.y);
        // Pushed right, the ship turns and moves right in the world's axes, not along its own.
        Run("axis HorizontalF 0", "axis HorizontalJoystick 1", "wait 1");
        Assert.True(Ship.transform.position.x > 2);
        Assert.Equal(PlayerScript.borderSizeY, Ship.transform.position.y);

        var icon = GameObject.Find("ShotRestartImage").GetComponent<UnityEngine.UI.Image>();
        Sprite before = icon.sprite;
        Run("press NextWearpon");
        Assert.NotEqual(before, icon.sprite);
        Run("click nextPlayerWearpon");
        Assert.Equal(before, icon.sprite);

        // With the double shot both lasers carry the weapon's damage at this level (a rare one doubles it).
        Place(Pickups[0], Ship.transform.position.x, Ship.transform.position.y);
        Run("wait 3", "axis HorizontalF 1", "wait 0.1");
        var lasers = GameObject.FindGameObjectsWithTag("weapon");
        float damage = Ship.damage[Field<int>(Ship, "fireType")];
        Assert.True(lasers.Length >= 2);
        Assert.All(lasers, laser => Assert.Contains(laser.GetComponent<LaserScript>().damage, new[] { damage, damage * 2 }));
    }
}
