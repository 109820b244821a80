// Stand-in for the Unity engine, written from the game's calls (shared/spec/engine-api.md):
// time, input, screen, application, logging, preferences, resources and the yield types.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Unity smooths deltaTime over recent frames; this stub returns the raw deltaTime.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
    }

    // The frame's input: set by the host before the frame, cleared after it.
    public static class Input
    {
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static bool mouseDown;

        public static string inputString { get; internal set; } = "";
        public static Vector3 mousePosition { get; internal set; }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || mouseDown || inputString.Length > 0; } }

        /// <summary>
        /// A key name that is not held gives false here, where Unity throws for an unknown key
        /// name.
        /// </summary>
        public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }

        public static bool GetKeyDown(KeyCode key)
        {
            if (key == KeyCode.Mouse0) return mouseDown;
            return GetKeyDown(key.ToString());
        }

        /// <summary>
        /// Only button 0 is tracked, so every other button gives false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        internal static void Clear()
        {
            keysDown.Clear();
            mouseDown = false;
            inputString = "";
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768 here, where Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
        public static bool showCursor { get; set; } = true;
        public static bool lockCursor { get; set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }

        // The folder named by the PERSISTENT_DATA_PATH environment variable (default: "saves" in
        // the working folder), created when missing.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "saves");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log.WriteLine(message); }
        public static void LogWarning(object message) { Engine.Log.WriteLine("warning: " + message); }
    }

    // Read-only: "key=value" lines in playerprefs.txt under the persistent data folder.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity's PlayerPrefs keeps its own store and can save. This one re-reads the text file on
        /// every call and offers no way to write.
        /// </summary>
        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            string file = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) prefs[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            return prefs;
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }

        public static float GetFloat(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : 0;
        }
    }

    // Resources/<path>.txt beside the build output, as a TextAsset; null when there is none.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
    }

    public static class GUI
    {
        public static int depth { get; set; }
    }

    public class UnityException : Exception { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
