// Stand-in for the Unity engine: the static services (Debug, Time, Application, Screen, SystemInfo,
// PlayerPrefs, Input). Time advances by a fixed step per frame; input is what the host hands over.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// These write to standard output with a prefix, not to Unity's console or player log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine("Log: " + message); }

        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }

        public static float deltaTime { get { return Engine.Step; } }

        public static float fixedDeltaTime { get { return Engine.Step; } }
    }

    public enum SystemLanguage { English, Spanish }

    public enum ThreadPriority { Normal, High }

    public static class Application
    {
        static string dataPath;

        /// <summary>Host API (not Unity's): what OpenURL and Quit last asked for.</summary>
        public static string lastOpenedURL;
        public static bool quitRequested;

        /// <summary>Settable by the host (not by Unity); setting it reloads PlayerPrefs from there.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null) persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                return dataPath;
            }
            set
            {
                dataPath = value;
                Directory.CreateDirectory(value);
                PlayerPrefs.Load();
            }
        }

        /// <summary>
        /// Both this and systemLanguage below are fixed values, where Unity reports the project's
        /// version and the device's language.
        /// </summary>
        public static string version { get { return "1.0"; } }

        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static int targetFrameRate { get; set; } = -1;

        public static ThreadPriority backgroundLoadingPriority { get; set; }

        public static void OpenURL(string url)
        {
            // Nothing is opened here, and Quit below only raises quitRequested, where Unity hands
            // the URL to the system and closes the player.
            Debug.Log("OpenURL " + url);
            lastOpenedURL = url;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920, where Unity reports the current screen or window
        /// size.
        /// </summary>
        public static int width { get { return 1080; } }

        public static int height { get { return 1920; } }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This is the same fixed string on every run, where Unity gives an identifier for the
        /// device.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
    }

    /// <summary>Kept in PlayerPrefs.txt under Application.persistentDataPath, written by Save.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static bool loaded;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Load()
        {
            values.Clear();
            loaded = true;
            string file = FilePath;
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                if (parts[0] == "i") values[key] = int.Parse(value);
                else if (parts[0] == "f") values[key] = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                else values[key] = value;
            }
        }

        public static void Save()
        {
            if (!loaded) Load();
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                string value = pair.Value is float ? ((float)pair.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : pair.Value.ToString();
                sb.Append(kind).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        static T Get<T>(string key, T defaultValue)
        {
            if (!loaded) Load();
            object v;
            return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        static void Set(string key, object value)
        {
            if (!loaded) Load();
            values[key] = value;
        }

        public static bool HasKey(string key) { if (!loaded) Load(); return values.ContainsKey(key); }

        public static void DeleteKey(string key) { if (!loaded) Load(); values.Remove(key); }

        public static void DeleteAll() { if (!loaded) Load(); values.Clear(); }

        public static string GetString(string key) { return Get(key, ""); }

        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }

        public static void SetFloat(string key, float value) { Set(key, value); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    /// <summary>Touches and keys handed over by the host (AddTouch, PressKey) are seen on the next frame only.</summary>
    public static class Input
    {
        static List<Touch> pendingTouches = new List<Touch>(), touches = new List<Touch>();
        static List<KeyCode> pendingKeys = new List<KeyCode>(), keys = new List<KeyCode>();

        public static void AddTouch(Touch touch) { pendingTouches.Add(touch); }

        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        internal static void BeginFrame()
        {
            List<Touch> t = touches;
            touches = pendingTouches;
            pendingTouches = t;
            List<KeyCode> k = keys;
            keys = pendingKeys;
            pendingKeys = k;
        }

        internal static void EndFrame()
        {
            touches.Clear();
            keys.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            pendingTouches.Clear();
            pendingKeys.Clear();
        }
    }
}
