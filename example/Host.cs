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
        var shown = buttons.Where(OnScreen).OrderBy(b => Scenes.ButtonCalls[b].Length).ToList();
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
        GameController gc = GameObject.Find("Main Camera")?.GetComponent<GameController>();
        s.AppendLine(gc == null ? "splash" : "state " + GameController.gameState + ", mode " + GameController.gameMode);
        foreach (Text t in EngineHost.LiveObjects.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled))
            s.AppendLine(t.name + Icon(t) + ": " + t.text.Replace("\n", " / "));
        PlayerScript ship = GameController.ps;
        if (ship != null && ship.gameObject.activeInHierarchy) s.AppendLine(Ship(ship));
        if (gc != null)
            s.AppendLine(gc.CounterBossHPAnim.GetBool("Open") ? F("boss bar open, fill {0:0.00}", gc.CounterBossHPProgressBar.anchorMax.x) : "boss bar closed");
        foreach (Slider slider in Scenes.SliderHandlers.Keys.Where(OnScreen))
            s.AppendLine(F("{0} {1:0.00}", slider.name, slider.value));
        MainCameraScript music = GameObject.Find("Music")?.GetComponent<MainCameraScript>();
        if (music != null)
        {
            AudioSource player = music.GetComponent<AudioSource>();
            s.AppendLine(F("music {0} at {1:0.00}, sounds at {2:0.00}, background {3}", player.isPlaying ? player.clip?.name : "off", player.volume, music.soundSource.volume, music.bg.material?.name));
        }
        string[] disabled = Scenes.ButtonCalls.Keys.Where(b => OnScreen(b) && !b.interactable).Select(b => b.name).ToArray();
        if (disabled.Length > 0) s.AppendLine("disabled: " + string.Join(", ", disabled));
        s.AppendLine(string.Format("enemies {0}, meteors {1}, pickups {2}", Count("enemy"), Count("meteor"), Count("bonus")));
        return s.ToString();
    }

    static bool OnScreen(Component c) => c != null && c.gameObject.activeInHierarchy;

    static string F(string format, params object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);

    /// <summary>A value label beside an icon (child 1 beside child 0's image) says what it counts: the icon's sprite.</summary>
    static string Icon(Text t)
    {
        Transform row = t.transform.parent;
        if (row == null || row.GetChild(0) == t.transform || row.GetChild(1) != t.transform) return "";
        Sprite icon = row.GetChild(0).GetComponent<Image>()?.sprite;
        return icon == null ? "" : " " + icon.name;
    }

    /// <summary>The ship: where it is and faces, its weapon, its colour when not white, the hook while one holds it.</summary>
    static string Ship(PlayerScript ship)
    {
        int weapon = ship.shotRestartImage == null ? 0 : Array.IndexOf(ship.wearponIcons, ship.shotRestartImage.sprite);
        string line = F("ship at ({0:0.00}, {1:0.00}) facing {2:0}, weapon {3} of {4}", ship.transform.position.x, ship.transform.position.y,
            ship.transform.localEulerAngles.z, weapon + 1, ship.laserAccess);
        Color c = ship.GetComponent<SpriteRenderer>().color;
        if (c != Color.white) line += F(", colour ({0:0.##}, {1:0.##}, {2:0.##})", c.r, c.g, c.b);
        Sprite hook = ship.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        return hook == null ? line : line + ", hook " + hook.name;
    }

    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
