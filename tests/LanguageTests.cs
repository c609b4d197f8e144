using UnityEngine;
using Xunit;

public class LanguageTests : GameTest
{
    [Fact]
    public void ALanguageSavedByItsOwnMethodIsReadBackAtTheNextStart()
    {
        Saved(("Lang", "KO"));
        Start();

        Assert.Equal("놀이", Label("StartGameLabel"));
        Assert.Equal("KO", PlayerPrefs.GetString("Lang"));
    }
}
