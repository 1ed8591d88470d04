// Stand-in for Unity's runtime services: Time (a fixed 1/60 s frame), a 1080x1920 Android
// Screen and Application, touch Input, PlayerPrefs kept in a file, and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        /// <summary>
        /// This is a fixed 1/60 s, where Unity measures each frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }

        public static int height { get { return 1920; } }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void Quit()
        {
            Player.quit = true;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
    }

    // The one finger is touch 0 and the mouse.
    public static class Input
    {
        public static Vector3 mousePosition { get { return Player.finger; } }

        public static int touchCount { get { return Player.fingerHeld ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            // Any index returns the finger, where Unity throws for an index past touchCount.
            return new Touch { position = Player.finger };
        }

        public static bool GetKey(KeyCode key)
        {
            return Player.keys.Contains(key);
        }
    }

    // Ints, in memory and in a file in the working directory, read at first use.
    public static class PlayerPrefs
    {
        public const string file = "playerprefs.txt";
        private static Dictionary<string, int> prefs;

        /// <summary>
        /// Unity keeps prefs in a store that depends on the platform. This stub keeps them as
        /// key=value lines in playerprefs.txt in the working directory.
        /// </summary>
        private static Dictionary<string, int> Prefs()
        {
            if (prefs == null)
            {
                prefs = new Dictionary<string, int>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] pair = line.Split('=');
                        prefs[pair[0]] = int.Parse(pair[1]);
                    }
                }
            }
            return prefs;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Prefs().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs()[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Prefs())
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }

        internal static void Reset()
        {
            prefs = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }
}
