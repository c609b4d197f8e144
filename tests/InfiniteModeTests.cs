/*
 * Checks infinity mode (gameModes.oneWave): it needs level ten, its spawner resumes after a pause,
 * a game over leaves no spawner running into the next game, and difficulty and the ship's maximum
 * life grow with time. xp 3000 reaches level ten, and RateMe 1 keeps the rate prompt away.
 */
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
        // Escape pauses for 5 s and a second Escape resumes; enemies counted at that point must
        // grow once the game runs again.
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
        // The second game starts one second after the first one's game over, and enemies are
        // counted 8 s into it.
        Run("click startGame 1", "wait 2", "click toMenu", "wait 1", "click startGame 1", "wait 8");

        // One spawner gives an enemy at 1.5 s and then one every 2.5 to 3 s.
        Assert.InRange(Enemies, 3, 4);
    }
}

public class InfiniteModeStartTests : GameTest
{
    [Fact]
    public void BelowLevelTenOnlyTheMessageComes()
    {
        Start();
        Run("click startGame 1");

        Assert.Equal(gameStates.messageOnMenu, GameController.gameState);
        Assert.Equal(Translater.need10LevelToOneWaveMode, Label("MessageText"));
        // Below level ten the message opens and the SCOneWave spawner stays disabled.
        Assert.False(Game.SCOneWave.enabled);
    }

    [Fact]
    public void DifficultyAndLifeGrowWithTime()
    {
        Saved(("xp", "3000"), ("RateMe", 1));
        Start();
        Run("click startGame 1", "wait 10");

        Assert.Equal(gameModes.oneWave, GameController.gameMode);
        // Ten seconds in, difficulty has reached about 1 and the maximum life is above its
        // starting 100.
        Assert.InRange(GameController.difficulty, 0.9f, 1.1f);
        Assert.True(Ship.maxLive > 100);
    }
}
