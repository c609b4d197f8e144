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

        Saved(("xp", "1900"), ("RateMe", 1), ("lastGame", Today()));
        Start();
        Run("click openOrCloseShop");
        Assert.Equal(100, PlayerPrefs.GetFloat("achievement_i_need_more_items"));
    }
}
