// Stand-in for the Unity engine: time, input, screen, log, application and the PlayerPrefs file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static bool mouseReleased;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseReleased;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        internal static bool quit;

        public static void Quit()
        {
            quit = true;
        }
    }

    /// <summary>
    /// Keeps its values in a file of "key=value" lines, read when first asked and written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            string[] parts = line.Split('=', 2);
                            values[parts[0]] = int.Parse(parts[1], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return values;
            }
        }

        internal static void Open(string filePath)
        {
            path = filePath;
            values = null;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(path, lines);
        }
    }
}
