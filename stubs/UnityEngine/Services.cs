// Stand-in for Unity's static services that src/ calls: Application, SceneManager, Debug,
// PlayerPrefs (kept in memory), Time, Input, Screen, SleepTimeout and WWW.EscapeURL.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) { Host.pendingScene = name; }

        public static AsyncOperation LoadLevelAsync(string name) { return new AsyncOperation(name); }

        /// <summary>
        /// Only logs the URL. Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        /// <summary>
        /// Only logs. Unity quits a running player, though it ignores this call in the Editor.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public class AsyncOperation
    {
        readonly string scene;
        bool allow;
        internal AsyncOperation(string scene) { this.scene = scene; allowSceneActivation = true; }

        /// <summary>The scene is switched to at the end of the frame, once this is true.</summary>
        public bool allowSceneActivation
        {
            get { return allow; }
            set
            {
                allow = value;
                if (value) Application.LoadLevel(scene);
                else if (Host.pendingScene == scene) Host.pendingScene = null;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Logged.Add(message + "");
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Host.Logged.Add("Error: " + message);
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool held;
        static bool wasHeld, pressed;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }

        internal static void BeginFrame()
        {
            keysDown.UnionWith(pendingKeys);
            pendingKeys.Clear();
            pressed = held && !wasHeld;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            wasHeld = held;
        }

        internal static void Clear()
        {
            pendingKeys.Clear(); keysDown.Clear();
            held = wasHeld = pressed = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static int sleepTimeout;

        /// <summary>
        /// The fullscreen flag is ignored. Width and height stay 0 until this is called, where
        /// Unity reports the real window size from the start.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}
