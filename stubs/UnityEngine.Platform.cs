// Stand-in for the Unity engine (UnityEngine): time, screen, input, the application, PlayerPrefs, the log,
// the immediate-mode GUI and Social, as the game's scripts call them.
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / 60;
        /// <summary>Counts frames: 60 a simulated second.</summary>
        public static float time => Engine.frame / 60f;
    }

    public static class Screen
    {
        public static int width => 480;
        public static int height => 800;
    }

    public enum KeyCode { Escape, Menu }
    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector3 position;
    }

    public static class Input
    {
        // A tap is a touch that begins and a left mouse button down at the same point, for one frame.
        public static int touchCount => Engine.tap == null ? 0 : 1;
        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began, position = Engine.tap.Value };
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tap != null;
        public static Vector3 mousePosition => Engine.tap ?? Vector3.zero;
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WP8Player, WindowsEditor, OSXEditor }
    public enum SystemLanguage { English, French, Spanish, Unknown }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>Follows the current UI culture.</summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(CultureInfo.GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

        public static string loadedLevelName => Engine.loaded;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void Quit() => Engine.Quitting = true;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    /// <summary>Kept in a file that Save writes and the next run reads: $PLAYERPREFS_FILE, else PlayerPrefs.txt in the user's local data folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string File => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");

        static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new();

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key), out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Prefs[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File)));
            System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "\t" + p.Value));
        }

        /// <summary>A new run reads the file again.</summary>
        internal static void Unload() => prefs = null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text) => Engine.gui.Add($"GUI label \"{text}\"");

        /// <summary>True when this frame's tap lies in the rectangle; GUI y runs down from the top.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.gui.Add(FormattableString.Invariant($"GUI button \"{text.Replace('\n', ' ')}\" tap {position.x + position.width / 2:0} {Screen.height - position.y - position.height / 2:0}"));
            return Engine.tap is Vector3 p && position.Contains(new Vector3(p.x, Screen.height - p.y, 0));
        }
    }

    public static class Social
    {
        static SocialPlatforms.Local active = new();

        public static void ReportScore(long score, string board, Action<bool> callback) => active.ReportScore(score, board, callback);
        internal static void Reset() => active = new();
    }
}
