/*
 * Checks Google Play sign-in and what depends on it: the GPGSingUp pref, the labels and the login
 * button colour, restoring progress from the leaderboards on a first sign-in, and events counted
 * while signed out. The account is chosen with Account before a Start or a click, and
 * PlayGamesPlatform.Load shows what reached the service. As the tests expect, GPGSingUp is 1 when
 * signed in, 0 after signing out and -1 after a failed first sign-in.
 */
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GooglePlayTests : GameTest
{
    static Color LoginColor => GameObject.Find("ButtonLogin").GetComponent<UnityEngine.UI.Image>().color;

    [Fact]
    public void SignInAtStartAndSignOutByTheButton()
    {
        Start();
        Assert.Equal("Tester", Label("GPGText"));
        Assert.Equal(1, PlayerPrefs.GetInt("GPGSingUp"));
        Run("click openOrCloseGPGMenu");
        Assert.Equal("Tester", Label("UserName"));
        // The button is green when signed in, black after signing out and red after a failed
        // sign-in.
        Assert.Equal(new Color(0.08f, 0.71f, 0.09f), LoginColor);

        Run("click AuthenticateToGPG");
        Assert.False(Social.localUser.authenticated);
        Assert.Equal("Log In", Label("GPGText"));
        Assert.Equal("Guest", Label("UserName"));
        Assert.Equal(Color.black, LoginColor);
        Assert.Equal(0, PlayerPrefs.GetInt("GPGSingUp"));
    }

    [Fact]
    public void AFailedSignInKeepsTheFirstSignInPendingAndALaterFailureDoesNot()
    {
        Account(null);
        Start();
        Assert.Equal(gameStates.messageOnMenu, GameController.gameState);
        Assert.Equal("Login failed", Label("MessageText"));
        Assert.Equal("Log In", Label("GPGText"));
        Assert.Equal(-1, PlayerPrefs.GetInt("GPGSingUp"));

        Host.End();
        // After a failed first sign-in the next start makes no attempt and opens no message, and a
        // failed click keeps GPGSingUp at -1.
        Start();
        Assert.Equal(gameStates.menu, GameController.gameState);
        Run("click openOrCloseGPGMenu", "click AuthenticateToGPG");
        Assert.Equal(Color.red, LoginColor);
        Assert.Equal(-1, PlayerPrefs.GetInt("GPGSingUp"));

        Account("Tester");
        // With an account the two clicks sign in and then out, and a failure after that leaves
        // GPGSingUp at 0 instead of -1.
        Run("click openOrCloseMessage", "click AuthenticateToGPG", "click AuthenticateToGPG");
        Account(null);
        Run("click AuthenticateToGPG");
        Assert.Equal(0, PlayerPrefs.GetInt("GPGSingUp"));
    }

    [Fact]
    public void TheFirstSignInOnANewPhoneRestoresProgressFromTheLeaderboards()
    {
        Saved(("xp", "3000"), ("RateMe", 1));
        Start();
        Run("click startGame 1", "wait 10", "click toMenu", "wait 1");
        string xp = PlayerPrefs.GetString("xp");
        int record = PlayerPrefs.GetInt("recordInInfinityMode");
        Assert.True(record > 0);

        // Deleting playerprefs.json acts as a new phone: the prefs are empty, but the leaderboards
        // still hold the first game's scores.
        File.Delete(Path.Combine(Data, "playerprefs.json"));
        Start();
        Assert.Equal(xp, PlayerPrefs.GetString("xp"));
        Assert.Equal(record, PlayerPrefs.GetInt("recordInInfinityMode"));
        // The restored 3000-odd XP shows as level 10.
        Assert.Equal("Level 10", Label("levelCounter"));

        // Played offline past the leaderboard before the first sign-in: the higher local XP stays.
        File.Delete(Path.Combine(Data, "playerprefs.json"));
        // Saved writes fresh prefs with 9000 XP, more than the leaderboard has, and the restore
        // keeps it while still restoring the record.
        Saved(("xp", "9000"), ("RateMe", 1));
        Start();
        Assert.Equal("9000", PlayerPrefs.GetString("xp"));
        Assert.Equal(record, PlayerPrefs.GetInt("recordInInfinityMode"));
    }

    [Fact]
    public void TheScreensNeedASignInAndThenShowTheAccountsEntries()
    {
        // An earlier first sign-in failed: none at the start, and the first one restores and reports the level.
        Saved(("GPGSingUp", -1));
        Start();
        Run("click openOrCloseGPGMenu", "click showLeaderboardUI");
        Assert.Equal(gameStates.messageOnGPGMenu, GameController.gameState);
        Assert.Equal("You must first sign in.", Label("MessageText"));

        // Printed captures console output: the first sign-in reports level 1 to
        // LEADERBOARD_LEVEL_ID, and the leaderboard screen then opens.
        string printed = Printed("click openOrCloseMessage", "click AuthenticateToGPG", "click showLeaderboardUI");
        Assert.Contains("Leaderboard LEADERBOARD_LEVEL_ID: 1", printed);
        Assert.Equal(gameStates.GPGMenu, GameController.gameState);
    }

    [Fact]
    public void EventsCountedSignedOutAreSentWithTheNextOnes()
    {
        Saved(("GPGSingUp", 0), ("xp", "3000"), ("RateMe", 1));
        Start();
        Run("click startGame 1", "wait 10", "click toMenu", "wait 1");
        // While signed out the game's points are added to this pref instead of being sent; a 10 s
        // game gives at least 15.
        int offline = PlayerPrefs.GetInt("event_scored_points_onewave_mode");
        Assert.True(offline >= 15);

        Run("click openOrCloseGPGMenu", "click AuthenticateToGPG", "click openOrCloseGPGMenu");
        Run("click startGame 1", "wait 10", "click toMenu", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("event_scored_points_onewave_mode"));
        long sent = PlayGamesPlatform.Load().Events["Tester"]["EVENT_SCORED_POINTS_ONEWAVE_MODE_ID"];
        // After signing in, the next game sends the stored points plus its own 15 to 17 in one
        // event and sets the pref back to 0.
        Assert.InRange(sent, offline + 15, offline + 17);
    }
}
