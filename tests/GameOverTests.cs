using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    [Fact]
    public void ALowerScoreLaterInTheSameRunIsNoRecord()
    {
        Saved(("xp", "3000"), ("RateMe", 1));
        Start();
        Run("click startGame 1", "wait 20", "click toMenu", "wait 1");
        Assert.True(Active("RecordMarker"));
        int record = PlayerPrefs.GetInt("recordInInfinityMode");
        Assert.InRange(record, 30, 31);

        Run("click startGame 1", "wait 10", "click toMenu", "wait 1");
        Assert.False(Active("RecordMarker"));
        Assert.Equal(record, PlayerPrefs.GetInt("recordInInfinityMode"));
    }

    [Fact]
    public void ReachingLevelSevenAtAGameOverOpensTheRatePrompt()
    {
        Saved(("xp", "1045"));
        Start();
        Run("click startGame 0", "axis HorizontalF 1", "wait 25", "click toMenu", "wait 1");

        Assert.Equal(gameStates.messageOnMenu, GameController.gameState);
        Assert.Equal("Google Play", Label("MessageButton1Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateMe"));
    }

    [Fact]
    public void TheTopLevelHasANextThresholdAndGainsNoMoreXp()
    {
        Saved(("xp", "4000000000"), ("lastGame", Today(1)), ("RateMe", 1));
        Start();
        Assert.Equal("Level 181", Label("levelCounter"));

        Run("click openOrCloseShop", "click startGame 1", "wait 10", "click toMenu", "wait 1");
        Assert.Equal("4000000000", PlayerPrefs.GetString("xp"));
    }
}
