// Stand-in for the game engine's time, input, screen, application, saved preferences and log.
// The host sets the input, the screen and the platform.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        internal static float fixedDeltaTime => 0.02f;
        internal static int frameCount { get; private set; }

        internal static void Reset() { timeScale = 1; deltaTime = 0; time = 0; realtimeSinceStartup = 0; frameCount = 0; }

        internal static void Advance(float step)
        {
            frameCount++;
            realtimeSinceStartup += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape, Menu }

    public struct Touch
    {
        public Vector2 deltaPosition;
        public float deltaTime;
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
        public int tapCount;
    }

    public static class Input
    {
        static bool held, wasHeld, down, up;
        static Vector3 lastMouse;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysThisFrame = new HashSet<KeyCode>();

        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;

        /// <summary>
        /// Only button 0 is simulated, so buttons 1 and 2 always read false, unlike Unity, which
        /// reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keysThisFrame.Contains(key);

        /// <summary>The host holds or lets go of the mouse button.</summary>
        public static void SetMouseButton(bool pressed) { held = pressed; }

        /// <summary>The host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void Reset()
        {
            held = wasHeld = down = up = false;
            keys.Clear(); keysThisFrame.Clear();
            mousePosition = Vector3.zero;
            touches = new Touch[0];
        }

        internal static void BeginFrame()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
            // Off the editor the mouse stands for one finger on the touch screen.
            if (!Application.isEditor)
                touches = held || up ? new[] { new Touch { position = mousePosition, deltaPosition = mousePosition - lastMouse, tapCount = 1,
                    phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : mousePosition != lastMouse ? TouchPhase.Moved : TouchPhase.Stationary } } : new Touch[0];
            lastMouse = mousePosition;
            keysThisFrame.Clear();
            keysThisFrame.UnionWith(keys);
            keys.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
        public static float dpi = 160;
    }

    public enum RuntimePlatform { LinuxEditor, Android }

    public static class Application
    {
        public static bool isEditor = true;
        public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
        public static string persistentDataPath { get; private set; }
        public static string loadedLevelName { get; internal set; } = "";

        internal static void Reset(string folder)
        {
            persistentDataPath = folder;
            loadedLevelName = "";
            isEditor = true;
            platform = RuntimePlatform.LinuxEditor;
            Screen.width = 800; Screen.height = 480; Screen.dpi = 160;
        }

        /// <summary>The scene loads at the end of the frame; an unknown one loads nothing.</summary>
        public static void LoadLevel(string name)
        {
            if (Engine.HasScene(name)) Engine.pendingScene = name;
            else Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
        }

        /// <summary>
        /// This only logs the address, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static void Quit()
        {
            // Unity ignores Quit in the editor, but this stub saves the preferences and sets the
            // quit flag whatever isEditor says.
            Debug.Log("Quit");
            PlayerPrefs.Save();
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString() ?? "Null");
        public static void LogError(object message) => Engine.Write("Error: " + message);
    }

    /// <summary>Preferences in memory, written to a file under persistentDataPath by Save.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);

        /// <summary>Every key with its value, for the host's prefs command.</summary>
        public static IEnumerable<string> Lines => values.OrderBy(p => p.Key).Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                    : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
        }
    }
}
