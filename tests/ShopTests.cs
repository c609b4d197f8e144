/*
 * Two tests drive the game through the GameTest helpers. Each one seeds saved preferences, starts
 * the game, scripts input and clicks with Run, and then checks UI labels, PlayerPrefs and the
 * ship. The achievement test starts the game twice with more saved XP the second time. The item
 * test inspects a locked ship and an unlocked one, applies the unlocked ship and checks that the
 * next game flies it.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void TheAllItemsAchievementComesAtTheLevelThatUnlocksTheLastItem()
    {
        // Level index 7: the last ship needs index 8.
        Saved(("xp", "1500"), ("RateMe", 1));
        Start();
        Run("click openOrCloseShop");
        Assert.Equal(0, PlayerPrefs.GetFloat("achievement_i_need_more_items"));

        // Unlike the Today(1) used where the daily bonus is expected, lastGame is Today() here, so
        // the saved XP of 1900 is the value being tested.
        Saved(("xp", "1900"), ("RateMe", 1), ("lastGame", Today()));
        Start();
        Run("click openOrCloseShop");
        Assert.Equal(100, PlayerPrefs.GetFloat("achievement_i_need_more_items"));
    }
}

public class ShopItemTests : GameTest
{
    [Fact]
    public void AnUnlockedShipIsAppliedSavedAndFliesTheNextGame()
    {
        // Level index 4: ship 1 is unlocked, ship 2 (index 8) is not.
        Saved(("xp", "600"), ("RateMe", 1));
        Start();
        Run("click openOrCloseShop", "wait 0.5");
        Assert.Equal(0, GameObject.Find("shopBody").transform.localPosition.y);

        Run("click showItemInfoForShip 2");
        // ItemLevel spans three lines, joined here with slashes: level 5 (index 4) of the 9
        // needed, and 5 / 9 ≈ 0.556 shows as 56%.
        Assert.Equal("5 / 9 / (56%)", Label("ItemLevel").Replace("\n", " / "));
        Assert.False(Game.applyButton.interactable);
        Run("click selectShopItem");
        // The locked ship cannot be applied, so the saved PlayerShipID stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerShipID"));
        Run("click showItemInfoForWearpon 1");
        Assert.Equal("0.6 / + 0.12", Label("ItemBar3Value").Replace("\n", " / "));

        Run("click showItemInfoForShip 1");
        Assert.Equal("4", Label("ItemBar1Value"));
        Assert.True(Game.applyButton.interactable);
        Run("click selectShopItem", "click openOrCloseShop", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerShipID"));
        // Closing the shop after selecting the ship hides shopMenu once the 0.5 s wait has passed.
        Assert.False(Active("shopMenu"));

        Run("click startGame 0");
        Assert.Equal(4f, Ship.playerSpeed);
        Assert.Equal(Game.playerSkins[1], Ship.GetComponent<SpriteRenderer>().sprite);
    }
}
