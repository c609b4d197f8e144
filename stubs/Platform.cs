// Stand-in for the Unity engine's platform services: Time, Input, Screen, Application, PlayerPrefs and
// UnityEngine.SceneManagement. The host sets input, screen and application settings; prefs live in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        internal static void Reset() { timeScale = 1; deltaTime = unscaledDeltaTime = time = 0; }
        internal static void Tick(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> down = new HashSet<string>();
        /// <summary>Host: an axis held at a value until set again.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;
        /// <summary>Host: a button or key that is down for the next frame.</summary>
        public static void Press(string name) => down.Add(name);
        internal static void EndFrame() => down.Clear();
        /// <summary>
        /// Returns the value the host last set, as it stands, while Unity smooths keyboard axes
        /// toward their target over several frames.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 unless the host assigns other values, while Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public enum SystemLanguage { Russian, English, Ukrainian, Unknown }

    public static class Application
    {
        public static string version = "1.0", identifier = "com.example.game", persistentDataPath = ".";
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only three languages are recognized and every other culture gives Unknown, while
                // Unity reports many more languages.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ru": return SystemLanguage.Russian;
                    case "en": return SystemLanguage.English;
                    case "uk": return SystemLanguage.Ukrainian;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
        /// <summary>
        /// Prints the address instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => EngineHost.QuitRequested = true;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    /// <summary>Saved settings, kept in a file in the data folder; Save writes it.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Load() =>
            values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(values));

        static string Get(string key, char type) => values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetString(string key, string value) => values[key] = "s" + value;
        public static void SetInt(string key, int value) => values[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => values[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the live objects are destroyed and the host builds scene index.</summary>
        public static void LoadScene(int index) => EngineHost.LoadScene(index);
    }
}
