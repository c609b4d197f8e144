/*
 * Checks the CONSOLE label: errors queue and show one at a time in red, each for one second plus a
 * tenth of a second per character, while other replies show in white and only in a beta build.
 */
using UnityEngine;
using Xunit;

public class ConsoleLogTests : GameTest
{
    static Color ConsoleColor => GameObject.Find("CONSOLE").GetComponent<UnityEngine.UI.Text>().color;

    [Fact]
    public void ErrorsShowOneAtATimeInRedForOneSecondAndATenthPerCharacter()
    {
        Saved(("Lang", "RU"));
        Start();
        // Outside beta the reply to xp get is not an error and is not shown, so the fly error is
        // the first one on screen.
        Run("click applyCheat xp get", "click applyCheat fly", "click applyCheat lang fly", "wait 0.1");
        const string first = "ERROR: Команды \"fly\" не существует.";
        Assert.Equal(first, Label("CONSOLE"));
        Assert.Equal(Color.red, ConsoleColor);

        // The first error has 35 characters, so it stays 1 + 3.5 = 4.5 s. After the earlier 0.1 s,
        // this wait of 4.2 s ends 0.2 s before it goes, and 0.4 s more ends 0.2 s after.
        Run("wait " + (1 + first.Length / 10f - 0.3f));
        Assert.Equal(first, Label("CONSOLE"));
        Run("wait 0.4");
        Assert.Equal("ERROR: Команда \"lang\" не содержит \"fly\".", Label("CONSOLE"));
    }

    [Fact]
    public void OtherMessagesShowOnlyInABetaBuildInWhite()
    {
        Saved(("Lang", "RU"), ("GPGSingUp", 0));
        Start(beta: true);
        Run("wait 6", "click applyCheat xp get", "wait 0.1");

        Assert.Equal("XP 0. Уровень  1.", Label("CONSOLE"));
        Assert.Equal(Color.white, ConsoleColor);
    }
}
