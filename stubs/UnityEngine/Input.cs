// A stand-in for the Unity engine: time, input and PlayerPrefs. The host says which key or mouse
// button goes down in a frame; PlayerPrefs are written to PlayerPrefs.txt as they are set.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Space = 32
    }

    public static class Time
    {
        /// <summary>
        /// The length of the frame that is running, in seconds.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static KeyCode keyDown;
        internal static int mouseButtonDown = -1;

        /// <summary>
        /// True in the one frame in which the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == keyDown;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == mouseButtonDown;
        }
    }

    /// <summary>
    /// Saved ints, kept in PlayerPrefs.txt in the working directory, a "key=value" line each.
    /// </summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(path);
        }
    }
}
