/*
 * Plays whole games that end with toMenu and checks what a game over records: the record marker,
 * the saved records and XP, the rate prompt at level seven, and no XP gain at the top level. XP is
 * stored as a string pref and records as int prefs. RateMe 1 marks the rate prompt as already
 * done, so it does not open over the menu. xp 3000 reaches level ten, which infinity mode needs.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    [Fact]
    public void ALowerScoreLaterInTheSameRunIsNoRecord()
    {
        Saved(("xp", "3000"), ("RateMe", 1));
        Start();
        // A 20 s infinity game scores 30 or 31, which becomes the record.
        Run("click startGame 1", "wait 20", "click toMenu", "wait 1");
        Assert.True(Active("RecordMarker"));
        int record = PlayerPrefs.GetInt("recordInInfinityMode");
        Assert.InRange(record, 30, 31);

        // The second game runs only 10 s and scores less, so the marker is hidden and the record
        // stays.
        Run("click startGame 1", "wait 10", "click toMenu", "wait 1");
        Assert.False(Active("RecordMarker"));
        Assert.Equal(record, PlayerPrefs.GetInt("recordInInfinityMode"));
    }

    [Fact]
    public void ReachingLevelSevenAtAGameOverOpensTheRatePrompt()
    {
        // 1045 XP is below level seven; the 25 s game with HorizontalF held earns enough to pass
        // it, and level seven is where the prompt opens.
        Saved(("xp", "1045"));
        Start();
        Run("click startGame 0", "axis HorizontalF 1", "wait 25", "click toMenu", "wait 1");

        Assert.Equal(gameStates.messageOnMenu, GameController.gameState);
        Assert.Equal("Google Play", Label("MessageButton1Text"));
        // Opening the prompt sets RateMe to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("RateMe"));
    }

    [Fact]
    public void TheTopLevelHasANextThresholdAndGainsNoMoreXp()
    {
        Saved(("xp", "4000000000"), ("lastGame", Today(1)), ("RateMe", 1));
        Start();
        Assert.Equal("Level 181", Label("levelCounter"));

        Run("click openOrCloseShop", "click startGame 1", "wait 10", "click toMenu", "wait 1");
        // At the top level a finished game leaves the stored XP exactly as it was.
        Assert.Equal("4000000000", PlayerPrefs.GetString("xp"));
    }
}

public class GameOverSummaryTests : GameTest
{
    [Fact]
    public void AGameOverShowsTheSessionAndSavesXpRecordsScoresAndEvents()
    {
        Start();
        // Holding HorizontalF at 1 keeps the ship firing for the whole 20 s.
        Run("click startGame 0", "axis HorizontalF 1", "wait 20", "click toMenu", "wait 1");

        Assert.Equal(gameStates.menu, GameController.gameState);
        Assert.Matches("^(19|20)s$", Label("StatTime"));
        int score = int.Parse(Label("StatXP"));
        Assert.True(score >= 10);
        Assert.True(Active("Stat0"));
        Assert.True(Active("RecordMarker"));
        Assert.Equal(score.ToString(), PlayerPrefs.GetString("xp"));
        Assert.Equal(score, PlayerPrefs.GetInt("recordInNormalMode"));
        // At level 1 the next threshold is 250, so the label shows 250 minus the score.
        Assert.Equal("Need more " + (250 - score) + " XP", Label("levelProgress"));
        // PlayGamesPlatform.Load reads what reached the service, keyed by the "Tester" account
        // that GameTest sets.
        var service = GooglePlayGames.PlayGamesPlatform.Load();
        Assert.Equal(score, service.Scores["LEADERBOARD_HIGH_SCORE_NORMAL_MODE_ID"]["Tester"]);
        Assert.Equal(score, service.Events["Tester"]["EVENT_SCORED_POINTS_STANDART_MODE_ID"]);
        Assert.False(Active("GamePanel"));
    }

    [Fact]
    public void ABetaGameSendsNothingAndGainsNoXp()
    {
        Saved(("GPGSingUp", 0));
        Start(beta: true);
        Run("click startGame 0", "axis HorizontalF 1", "wait 20", "click toMenu", "wait 1");

        Assert.True(int.Parse(Label("StatXP")) >= 10);
        Assert.False(Active("RecordMarker"));
        // A beta game never writes the xp pref, so GetString returns its default "".
        Assert.Equal("", PlayerPrefs.GetString("xp"));
        Assert.Empty(GooglePlayGames.PlayGamesPlatform.Load().Scores);
    }

    [Fact]
    public void ASignedOutGameOverInANewDataFolderSavesTheGameThere()
    {
        // With no account, sign-in at the start fails and opens a message, which the first click
        // closes.
        Account(null);
        Start();
        Run("click openOrCloseMessage", "click startGame 0", "axis HorizontalF 1", "wait 20", "click toMenu", "wait 1");

        Assert.Equal(gameStates.menu, GameController.gameState);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Data, "savedLastGame.txt")));
    }
}
