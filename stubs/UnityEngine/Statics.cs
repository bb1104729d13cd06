// Stand-in for Unity's static services (UnityEngine): Time, Input, Debug, Application, PlayerPrefs and
// SceneManager. Time and keys are driven by Engine.Frame and Engine.PressKey.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        None = 0,
        G = 103,
        H = 104
    }

    // A key pressed by the host is down in the next frame and up in the one after it.
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_Up.Contains(key);
        }

        internal static void Press(KeyCode key)
        {
            s_Pressed.Add(key);
        }

        internal static void NextFrame()
        {
            s_Up = s_Down;
            s_Down = new HashSet<KeyCode>(s_Pressed);
            s_Pressed.Clear();
        }

        internal static void Clear()
        {
            s_Pressed.Clear();
            s_Down.Clear();
            s_Up.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Messages collect in Engine.Logs instead of going to a console or log file as in
            // Unity.
            Engine.Logs.Add(message == null ? "Null" : message.ToString());
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        // Settable here so that a host or a test can be online; NotReachable unless set.
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
    }

    // A real store that outlives the run: every change is written to the file Engine.PrefsPath names.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_LoadedPath;

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null || s_LoadedPath != Engine.PrefsPath)
                {
                    s_LoadedPath = Engine.PrefsPath;
                    s_Values = new Dictionary<string, object>();
                    if (File.Exists(s_LoadedPath))
                    {
                        foreach (string line in File.ReadAllLines(s_LoadedPath))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length == 3)
                            {
                                s_Values[Unescape(parts[0])] = parts[1] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                                    : parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture)
                                    : (object)Unescape(parts[2]);
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        }

        static string Unescape(string s)
        {
            return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
        }

        static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                string value = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture)
                    : pair.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : Escape((string)pair.Value);
                lines.Add(Escape(pair.Key) + "\t" + type + "\t" + value);
            }
            File.WriteAllLines(s_LoadedPath, lines);
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        // As in Unity, a key of another type reads as the default.
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Empties the world and builds the scene again at the end of this frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            // The build index is ignored, so every index makes the same request, unlike Unity,
            // which loads the scene with that build index.
            Engine.RequestScene();
        }
    }
}
