using UnityEngine;
using Xunit;

public class CheatConsoleTests : GameTest
{
    [Fact]
    public void TheConsoleFieldRunsATypedCheat()
    {
        Saved(("Lang", "RU"));
        Start(beta: true);
        Run("wait 5", "click applyCheat xp set 5000", "wait 0.1");

        Assert.Equal("Уровень 12", Label("levelCounter"));
        Assert.Equal("XP установлен 5000. Уровень  12.", Label("CONSOLE"));
    }
}
