/*
 * Two tests check start-up. The first saves Russian, 300 XP and a lastGame one day back, then
 * checks the localized level labels, the daily bonus and that the game opens in the shop with the
 * console and timer hidden. The second stops the splash after 2/30 s, checks its contents and
 * static meteors, then checks that the game has loaded.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
    [Fact]
    public void SavedLanguageAndXpAreShownAndTheFirstStartOfADayGivesTheBonus()
    {
        Saved(("Lang", "RU"), ("xp", "300"), ("lastGame", Today(1)));
        Start();

        Assert.Equal("Начать игру", Label("StartGameLabel"));
        // 300 XP is level 2; the bonus is a fifth of the next threshold (333), which reaches level 3.
        Assert.Equal("Уровень 3", Label("levelCounter"));
        // With 366 XP after the bonus, 78 more reach 444.
        Assert.Equal("Нужно ещё 78 XP", Label("levelProgress"));
        Assert.Equal(gameStates.shop, GameController.gameState);
        // A fifth of 333 is 66.6, shown as 66, and 300 + 66 gives the saved 366.
        Assert.Equal("+66 XP", Label("EverydayBonusText"));
        Assert.Equal("366", PlayerPrefs.GetString("xp"));
        Assert.False(Active("CONSOLE"));
        Assert.False(Active("TimerText"));
    }
}

public class SplashTests : GameTest
{
    [Fact]
    public void TheSplashShowsVersionBetaMarkerAndStillMeteorsThenLoadsTheGame()
    {
        Start(beta: true, seconds: 2 / 30f);

        Assert.Equal("1.0.3", Label("Version"));
        Assert.True(Active("BetaMarker"));
        GameObject[] meteors = GameObject.FindGameObjectsWithTag("meteor");
        Assert.InRange(meteors.Length, 3, 7);
        // Splash meteors carry neither MeteorsScript nor AudioSource, so they stay still and
        // silent.
        Assert.All(meteors, m => Assert.Null(m.GetComponent<MeteorsScript>()));
        Assert.All(meteors, m => Assert.Null(m.GetComponent<AudioSource>()));
        Assert.False(Active("Main Camera"));

        Run("wait 0.1");
        Assert.True(Active("Main Camera"));
        // Once the game has loaded, no meteors are left and the main camera is active.
        Assert.Equal(0, Count("meteor"));
    }
}
