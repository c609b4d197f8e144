using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh start of the program: the game's static fields as at load, a new data folder,
/// example/'s scenes loaded and running.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly (FieldInfo field, object value)[] initialStatics = typeof(GameController).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Account("Tester");
        // An English machine: AUTO picks English, and numbers print with a point.
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
    }

    public void Dispose()
    {
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
    }

    /// <summary>The Google Play account of this machine (null: none, so sign-in fails); "Tester" unless a test says.</summary>
    protected static void Account(string name) => Environment.SetEnvironmentVariable(GooglePlayGames.PlayGamesPlatform.AccountVariable, name);

    /// <summary>Prefs saved by an earlier run, before the program starts.</summary>
    protected void Saved(params (string key, object value)[] prefs)
    {
        EngineHost.Reset(Data);
        foreach (var (key, value) in prefs)
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        PlayerPrefs.Save();
    }

    protected static string Today(int daysAgo = 0) => DateTime.Now.AddDays(-daysAgo).ToString("yyyyMMdd");

    /// <summary>Starts the program; a beta build when asked.</summary>
    protected void Start(bool beta = false, float seconds = 0.3f)
    {
        foreach (var (field, value) in initialStatics)
            field.SetValue(null, value is IList ? Activator.CreateInstance(value.GetType()) : value);
        GameController.BETAVERSION = beta;
        Host.Start(Data, seconds);
    }

    /// <summary>Typed command lines, as example/ reads them.</summary>
    protected static string Run(params string[] lines) => string.Concat(lines.Select(Host.Run));

    /// <summary>Runs the lines and returns what the program printed meanwhile.</summary>
    protected static string Printed(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        try { Run(lines); }
        finally { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }
        return output.ToString();
    }

    protected static PlayerScript Ship => GameController.ps;
    /// <summary>What a meteor may drop: bonusDoubleShot, bonusStar, bonusShield, iceCube.</summary>
    protected static GameObject[] Pickups => Game.meteor.GetComponent<MeteorsScript>().bonus;
    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>Puts a copy of a prefab where the player meets it, as the spawners do.</summary>
    protected static T Place<T>(T prefab, float x, float y) where T : UnityEngine.Object =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(Vector3.zero), GameController.objectParent);

    protected static GameController Game => GameObject.Find("Main Camera").GetComponent<GameController>();
    protected static string Label(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    protected static bool Active(string name) => GameObject.Find(name) != null;
    protected static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
}
