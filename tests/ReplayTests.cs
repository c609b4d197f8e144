/*
 * Records a beta game played in god mode and checks the kill file savedLastGame.txt and the two
 * replay cheats. The file starts with a three-digit kill count and has one line per kill plus four
 * more, so its length is 5 + kills. During a replay Canvas and ObjectParent are hidden and
 * Statistic shows the kills; Shown collects the sprites of Statistic's grandchildren.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ReplayTests : GameTest
{
    /// <summary>A beta game of 30 s in god mode, then all meteors destroyed and back to the menu.</summary>
    void PlayAndRecord()
    {
        Saved(("GPGSingUp", 0));
        Start(beta: true);
        Run("click startGame 0", "click setGodMode", "wait 30", "click destroyMeteors", "wait 0.1", "click toMenu", "wait 1");
    }

    static SpriteRenderer[] Shown => EngineHost.LiveObjects.Where(o => o.transform.parent?.parent?.name == "Statistic")
        .Select(o => o.GetComponent<SpriteRenderer>()).ToArray();

    [Fact]
    public void KillsAreSavedAtGameOverAndReplayedStepByStep()
    {
        PlayAndRecord();
        string[] saved = File.ReadAllLines(Path.Combine(Data, "savedLastGame.txt"));
        int kills = int.Parse(saved[0].Substring(0, 3));
        Assert.True(kills > 0);
        Assert.Equal(5 + kills, saved.Length);

        Run("click applyCheat game replaySBS", "wait 1.5");
        Assert.False(Active("Canvas"));
        // In the step-by-step replay some kill sprites are drawn at alpha 0.7.
        Assert.Contains(Shown, s => s.color.a == 0.7f);
    }

    [Fact]
    public void TheReplayShowsTheKillsInTimeThenRestoresTheUi()
    {
        PlayAndRecord();
        float last = Game.statistic.Max(s => s.Time);

        Run("click applyCheat game replay", "wait 0.1");
        Assert.False(Active("Canvas"));
        Assert.False(Active("ObjectParent"));
        Assert.True(Active("Statistic"));

        // The wait is the last kill's time divided by 5, plus 5.5 s: with a last kill at 30 s that
        // is 11.5 s, after which the UI is back and Statistic is hidden.
        Run("wait " + (last / 5 + 5.5f));
        Assert.True(Active("Canvas"));
        Assert.True(Active("ObjectParent"));
        Assert.False(Active("Statistic"));
    }
}
