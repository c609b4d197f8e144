/*
 * Checks menus and settings: Escape and Cancel acting by game state, quitting from the menu with
 * prefs written to playerprefs.json, volume sliders and their reload at the next start, music
 * tracks and per-game backgrounds, and the message panel opened over the menu, the shop or the GPG
 * menu and closed back to it, including the rate prompt's store button.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    [Fact]
    public void EscapeAndCancelActByState()
    {
        Start();
        // Submit starts a game and Escape pauses it; Cancel resumes.
        Run("press Submit", "press Escape");
        Assert.Equal(gameStates.pause, GameController.gameState);
        Assert.True(Active("PausePanel"));
        Run("press Cancel");
        Assert.Equal(gameStates.game, GameController.gameState);
        Assert.False(Active("PausePanel"));

        // From each panel (the shop, the GPG menu, settings, and the message that startGame 1
        // opens below level ten) Escape goes back to the menu.
        Run("click toMenu", "click openOrCloseShop", "press Escape");
        Assert.Equal(gameStates.menu, GameController.gameState);
        Run("click openOrCloseGPGMenu", "press Escape");
        Assert.Equal(gameStates.menu, GameController.gameState);
        Assert.False(Active("GPGMenu"));
        Run("click openOrCloseSettings", "press Escape");
        Assert.Equal(gameStates.menu, GameController.gameState);
        Assert.False(Active("SettingsPanel"));
        Run("click startGame 1", "press Escape");
        Assert.Equal(gameStates.menu, GameController.gameState);
        Assert.False(Active("MessagePanel"));

        // Escape on the bare menu asks to quit and writes the prefs file.
        Run("press Escape");
        Assert.True(EngineHost.QuitRequested);
        Assert.True(File.Exists(Path.Combine(Data, "playerprefs.json")));
    }
}

public class SettingsTests : GameTest
{
    [Fact]
    public void VolumesAreAppliedSavedAndLoadedAtTheNextStart()
    {
        Start();
        Run("click openOrCloseSettings", "slider VolumeAll 0.8", "slider VolumeMusic 0.5", "slider VolumeSound 0.25");
        // Music is at three quarters outside play.
        Assert.Equal(0.8f * 0.5f * 0.75f, GameObject.Find("Music").GetComponent<AudioSource>().volume, 4);
        // Sounds play at overall times sound volume, 0.8 × 0.25 = 0.2.
        Assert.Equal(0.8f * 0.25f, GameController.soundSourse.volume, 4);

        Host.End();
        Start();
        // After a restart the music slider reads 0.5 again, and the sound volume is 0.2 again.
        Assert.Equal(0.5f, GameObject.Find("Music").GetComponent<MainCameraScript>().volumeMusicSlider.value);
        Assert.Equal(0.8f * 0.25f, GameController.soundSourse.volume, 4);
    }

    [Fact]
    public void MusicPlaysTrackAfterTrackAndEachGameGetsABackground()
    {
        Start();
        var music = GameObject.Find("Music").GetComponent<MainCameraScript>();
        var player = music.GetComponent<AudioSource>();
        Assert.True(player.isPlaying);
        AudioClip first = player.clip;
        Run("wait " + (first.length + 1.5f));
        Assert.Same(first, player.clip);
        // Clearing the clip acts as a finished track, and within 0.6 s a track is set again.
        player.clip = null;
        Run("wait 0.6");
        Assert.NotNull(player.clip);

        Run("press Submit");
        // Starting a game gives the background one of the materials in the music script's list.
        Assert.Contains(music.bg.material, music.materials);
    }
}

public class MessageTests : GameTest
{
    [Theory]
    [InlineData("", gameStates.messageOnMenu, gameStates.menu)]
    [InlineData("click openOrCloseShop", gameStates.messageOnShop, gameStates.shop)]
    [InlineData("click openOrCloseGPGMenu", gameStates.messageOnGPGMenu, gameStates.GPGMenu)]
    public void TheMessageOpensOverAPanelAndClosesBackToIt(string open, gameStates over, gameStates back)
    {
        Start();
        // xp help opens the message over whichever panel is open, with no extra button.
        Run(open, "click applyCheat xp help");
        Assert.Equal(over, GameController.gameState);
        Assert.Equal(Translater.CHEATHelpXp, Label("MessageText"));
        Assert.False(Active("MessageButton1"));

        Run("click openOrCloseMessage");
        Assert.Equal(back, GameController.gameState);
        Assert.False(Active("MessagePanel"));
    }

    [Fact]
    public void TheRatePromptButtonOpensTheStorePageAndThanks()
    {
        // Level 7 at the start: the rate prompt.
        Saved(("xp", "1100"));
        Start();
        Assert.Equal("Google Play", Label("MessageButton1Text"));

        // The button's On Click list closes the message, then calls messageButtonClick.
        string printed = Printed("click messageButtonClick");
        // Printed captures the URL the button opens, and the thanks name the signed-in account.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", printed);
        Assert.StartsWith("Many thanks, Tester!", Label("MessageText"));
        Assert.False(Active("MessageButton1"));
    }
}
