// The engine's host: sets the host settings, loads the scenes, runs frames and turns typed lines into the
// player's input and UI clicks; `show` prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>A fresh run: settings, data folder, scene 0, and frames until scene 1 has started.</summary>
    public static void Start(string dataPath, float seconds = 0.3f, int seed = 1)
    {
        Application.version = "1.0.3";
        Application.identifier = "com.example.spaceshooter";
        Screen.width = 1280;
        Screen.height = 720;
        EngineHost.Reset(dataPath, seed);
        EngineHost.Scenes[0] = Scenes.Splash;
        EngineHost.Scenes[1] = Scenes.Game;
        EngineHost.LoadScene(0);
        EngineHost.RunSeconds(seconds);
    }

    /// <summary>Ends the run as the engine does when the program closes: prefs are written.</summary>
    public static void End() => PlayerPrefs.Save();

    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length + 1).Trim() : "";
        switch (words[0])
        {
            case "wait": EngineHost.RunSeconds(Number(words[1])); return "";
            case "click": return Click(words[1], words.Skip(2).ToArray(), rest.Substring(words[1].Length).Trim());
            case "axis": Input.SetAxis(words[1], Number(words[2])); return "";
            case "press": Input.Press(words[1]); EngineHost.Step(); return "";
            case "slider":
                var slider = Scenes.SliderHandlers.Keys.First(s => s.name == words[1]);
                slider.value = Number(words[2]);
                Scenes.SliderHandlers[slider]();
                return "";
            case "show": return Show();
            default: return "unknown command: " + words[0];
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// A button that calls the method, while one is on screen and interactable: its On Click list runs, in order. A method that
    /// no button calls (an input field's, or a call of the scripts) answers in any state.
    /// </summary>
    static string Click(string method, string[] args, string text)
    {
        var buttons = Scenes.ButtonCalls.Keys.Where(b => Scenes.ButtonCalls[b].Contains(method)).ToList();
        if (buttons.Count == 0) return Call(method, args, text);
        var shown = buttons.Where(b => b != null && b.gameObject.activeInHierarchy).OrderBy(b => Scenes.ButtonCalls[b].Length).ToList();
        if (shown.Count == 0) return "no " + method + " button on screen";
        Button button = shown.FirstOrDefault(b => b.interactable);
        if (button == null) return "the " + method + " button is disabled";
        return string.Concat(Scenes.ButtonCalls[button].Select(m => m == method ? Call(m, args, text) : Call(m, new string[0], "")));
    }

    /// <summary>Calls the public method of that name on the live component that has it.</summary>
    static string Call(string method, string[] args, string text)
    {
        foreach (MonoBehaviour target in EngineHost.LiveObjects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            var candidates = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(m => m.Name == method).ToList();
            MethodInfo chosen = candidates.FirstOrDefault(m => m.GetParameters().Length == args.Length)
                ?? candidates.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string));
            if (chosen == null) continue;
            ParameterInfo[] ps = chosen.GetParameters();
            object[] values = ps.Length == 1 && args.Length != 1 ? new object[] { text }
                : ps.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try { chosen.Invoke(chosen.IsStatic ? null : target, values); }
            catch (TargetInvocationException e) { return "Exception in " + method + ": " + e.InnerException.Message; }
            finally { EngineHost.EndOfFrame(); }
            return "";
        }
        return "nothing to click: " + method;
    }

    public static string Show()
    {
        var s = new StringBuilder();
        s.AppendLine("state " + GameController.gameState + ", mode " + GameController.gameMode);
        foreach (Text t in EngineHost.LiveObjects.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled))
            s.AppendLine(t.name + ": " + t.text.Replace("\n", " / "));
        s.AppendLine(string.Format("enemies {0}, meteors {1}, pickups {2}", Count("enemy"), Count("meteor"), Count("bonus")));
        return s.ToString();
    }

    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
