/*
 * Checks the choice of language: a saved Lang code is read at start, an unknown code from setLang
 * falls back to English with a console error, and with no saved code AUTO follows the system UI
 * culture. Labels are compared against each language's own text.
 */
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

public class LanguageChoiceTests : GameTest
{
    [Fact]
    public void AnUnknownCodeLogsAnErrorAndGivesEnglish()
    {
        Saved(("Lang", "RU"));
        Start();
        Run("click setLang xx", "wait 0.1");

        Assert.Equal("Start game", Label("StartGameLabel"));
        Assert.Equal("Log In", Label("LogInLabel"));
        // The error shows outside a beta build as well, since errors always show, and EN replaces
        // the unknown code in the prefs.
        Assert.Equal("ERROR: The language is not supported. Installed by EN.", Label("CONSOLE"));
        Assert.Equal("EN", PlayerPrefs.GetString("Lang"));
    }

    [Fact]
    public void AutoFollowsTheSystemLanguage()
    {
        var culture = System.Globalization.CultureInfo.CurrentUICulture;
        // Ukrainian replaces the en-US set by GameTest for this start only, and finally restores
        // the earlier culture.
        System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("uk-UA");
        try
        {
            Start();
            Assert.Equal("Почни гру", Label("StartGameLabel"));
            Assert.Equal("UK", PlayerPrefs.GetString("Lang"));
        }
        finally { System.Globalization.CultureInfo.CurrentUICulture = culture; }
    }
}
