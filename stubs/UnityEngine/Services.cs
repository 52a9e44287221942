// A plain stand-in for the Unity engine: stored preferences, the application, the screen and random numbers.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in playerprefs.txt in the current directory, a key=value line each.</summary>
    public static class PlayerPrefs
    {
        private const string fileName = "playerprefs.txt";

        private static Dictionary<string, int> Read()
        {
            return File.Exists(fileName)
                ? File.ReadAllLines(fileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            File.WriteAllLines(fileName, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>Set by the player from its build file.</summary>
        public static string productName { get; set; }
        public static string version { get; set; }
        /// <summary>Set by Quit; the player ends when it is.</summary>
        public static bool quitRequested { get; set; }

        /// <summary>No browser here: the address is written.</summary>
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("open: " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>From min to max - 1.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
