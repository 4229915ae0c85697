// Stand-in for Unity (UnityEngine and UnityEngine.SceneManagement): time, input, the screen, scene
// loads, PlayerPrefs, Resources and the log. Not Unity's code; only the members that the game's
// scripts and the host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // deltaTime is timeScale / 60 each frame; time is game time, held while timeScale is 0.
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape = 27 }

    // True in the frame that the host pressed them.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static void Clear() { keys.Clear(); buttons.Clear(); }
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
    }

    // Loads take effect at the end of the frame; scenes are the host's, in build order.
    public static class Application
    {
        public static int loadedLevel => Engine.sceneIndex;
        public static string loadedLevelName => Engine.sceneName;
        public static void LoadLevel(string name) => Engine.pendingLoad = name;
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        public static void Quit() => Engine.quit = true;
    }

    // In memory, and saved at each Set to the host's file, one key=value a line.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int i = line.IndexOf('=');
                if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var n) ? n : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    // What the host registered under a path, else null.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> entries = new Dictionary<string, Object>();
        public static Object Load(string path) => entries.TryGetValue(path, out var o) ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum AndroidActivityIndicatorStyle { Large, Small }

    // There is no spinner to show.
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.pendingLoad = sceneName;
    }
}
