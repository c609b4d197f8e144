using UnityEngine;
using Xunit;

public class InfiniteModeTests : GameTest
{
    static int Enemies => GameObject.FindGameObjectsWithTag("enemy").Length;

    [Fact]
    public void EnemiesComeAgainAfterAPause()
    {
        Saved(("xp", "3000"), ("RateMe", 1));
        Start();
        Run("click startGame 1", "wait 3", "press Escape", "wait 5", "press Escape");
        Assert.Equal(gameStates.game, GameController.gameState);
        int beforeResume = Enemies;

        Run("wait 8");
        Assert.True(Enemies > beforeResume);
    }

    [Fact]
    public void AGameOverLeavesNoSpawnerForTheNextGame()
    {
        Saved(("xp", "3000"), ("RateMe", 1));
        Start();
        Run("click startGame 1", "wait 2", "click toMenu", "wait 1", "click startGame 1", "wait 8");

        // One spawner gives an enemy at 1.5 s and then one every 2.5 to 3 s.
        Assert.InRange(Enemies, 3, 4);
    }
}
