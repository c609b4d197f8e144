/*
 * Drives the cheat console through the applyCheat button and checks its replies in the CONSOLE
 * label, the level counter and the message panel. Each test stores prefs with Saved before Start,
 * because Start launches the program, which reads them. A beta build is needed both for cheats
 * that change the game and for replies that are not errors to show. Waits before a cheat let the
 * start finish, and the 0.1 s after lets the label update.
 */
using UnityEngine;
using Xunit;

public class CheatConsoleTests : GameTest
{
    [Fact]
    public void TheConsoleFieldRunsATypedCheat()
    {
        Saved(("Lang", "RU"));
        Start(beta: true);
        // xp set 5000 lands on level 12, which both labels report; the reply text keeps its two
        // spaces before the 12, as the program prints it.
        Run("wait 5", "click applyCheat xp set 5000", "wait 0.1");

        Assert.Equal("Уровень 12", Label("levelCounter"));
        Assert.Equal("XP установлен 5000. Уровень  12.", Label("CONSOLE"));
    }
}

public class CheatConsoleReplyTests : GameTest
{
    /// <summary>
    /// The 6 s wait outlasts the time the previous reply stays on screen (one second plus a tenth
    /// per character, about 5.4 s for the longest error here), so the label shows this cheat's
    /// reply and not an older one still queued.
    /// </summary>
    static string Reply(string cheat)
    {
        Run("wait 6", "click applyCheat " + cheat, "wait 0.1");
        return Label("CONSOLE");
    }

    [Fact]
    public void BadValuesUnknownCommandsAndMissingSubcommandsGetTheirErrors()
    {
        // GPGSingUp 0 is the signed-out state that the sign-out button leaves, as GooglePlayTests
        // checks.
        Saved(("Lang", "RU"), ("GPGSingUp", 0));
        Start(beta: true);

        Assert.Equal("ERROR: Некорректное значение", Reply("xp set lots"));
        Assert.Equal("ERROR: Значение должно быть больше 0.", Reply("xp set -5"));
        Assert.Equal("ERROR: Значение должно быть не равно 0.", Reply("xp add 0"));
        Assert.Equal("ERROR: Команды \"fly\" не существует.", Reply("fly"));
        Assert.Equal("ERROR: Команда \"lang\" не содержит \"fly\".", Reply("lang fly"));
        // The error names beta, so sub-commands are checked at the second level too.
        Assert.Equal("ERROR: Команда \"beta\" не содержит \"maybe\".", Reply("game beta maybe"));
    }

    [Fact]
    public void CheatsThatChangeTheGameAreRefusedOutsideABetaBuild()
    {
        // The stored XP of 100 keeps the player at level 1, and the level counter at the end shows
        // that no refused cheat changed it.
        Saved(("Lang", "RU"), ("xp", "100"));
        Start();
        foreach (string cheat in new[] { "xp set 5000", "xp add 5000", "game replay", "game replaySBS", "game beta off" })
        {
            // Each refusal opens the message panel, so openOrCloseMessage closes it before the
            // next cheat.
            Run("click applyCheat " + cheat);
            Assert.Equal(gameStates.messageOnMenu, GameController.gameState);
            Assert.Equal(Translater.CHEATNeedOn, Label("MessageText"));
            Run("click openOrCloseMessage");
        }
        Assert.Equal("Уровень 1", Label("levelCounter"));

        // A help sub-command is not refused outside beta and shows its help text in the message
        // panel.
        Run("click applyCheat xp help");
        Assert.Equal(Translater.CHEATHelpXp, Label("MessageText"));
    }

    [Fact]
    public void LangSetAndBetaOnTakeEffectAtTheNextStart()
    {
        Start();
        // The new language only takes effect after a quit: Host.End and a new Start with the same
        // data folder show the Japanese label.
        Run("click applyCheat lang set ja");
        Assert.True(EngineHost.QuitRequested);
        Host.End();
        Start();
        Assert.Equal("ゲームをスタート", Label("StartGameLabel"));

        Run("click applyCheat game beta on");
        Assert.True(GameController.BETAVERSION);
        Assert.True(EngineHost.QuitRequested);
    }
}

public class CheatButtonTests : GameTest
{
    [Fact]
    public void TheCheatButtonsActOnTheGame()
    {
        Saved(("GPGSingUp", 0));
        Start(beta: true);
        Assert.True(Active("CheatPanel"));
        Run("click startGame 0", "wait 8");
        Assert.True(Count("enemy") > 0);

        Run("click destroyEnemys", "click destroyMeteors", "click debug");
        Assert.Equal(0, Count("enemy"));
        Assert.Equal(0, Count("meteor"));
        Assert.Equal(0, Standart_SpawnController.currentNumberOfEnemies);

        Run("click onOffAutoFire", "wait 1.5");
        Assert.True(Count("weapon") > 0);
        Run("click setSpeed 2");
        Assert.Equal(2, Time.timeScale);
        Run("click setGodMode");
        // God mode sets the ship's life to int.MaxValue.
        Assert.Equal(2147483647, Ship.live);
        Run("click setDoubleShotBonus");
        // The first click sets a double-shot time above 1e9 seconds, and a second click resets it
        // to 0.
        Assert.True(Ship.doubleShotTime > 1e9f);
        Run("click setDoubleShotBonus");
        Assert.Equal(0, Ship.doubleShotTime);
    }

    [Fact]
    public void OutsideABetaBuildTheCheatButtonsAreHiddenAndDoNothing()
    {
        Start();
        // The hidden setGodMode button is clicked anyway, and the ship keeps its full 100 life.
        Run("click startGame 0", "click setGodMode");
        Assert.False(Active("CheatPanel"));
        Assert.Equal(100, Ship.live);
    }
}
