// Stand-in for Unity's static services: Time, Input, Debug, PlayerPrefs, Random, Application, Resources, AudioListener, Social.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape, LeftArrow, RightArrow }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        /// <summary>
        /// True only in the frame that follows the press.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        /// <summary>
        /// Host entry (not Unity API): holds or releases a key.
        /// </summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (!pressed)
            {
                held.Remove(key);
            }
            else if (held.Add(key))
            {
                down.Add(key);
            }
        }

        internal static void EndFrame()
        {
            down.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in memory for the session.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        public static string identifier = "com.DefaultCompany.Game";
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }
    }

    /// <summary>
    /// The prefabs' art and parts are not written: each load is a blank placeholder asset named after the path's last part.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static Object Load(string path)
        {
            return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    /// <summary>
    /// Stand-in for the Google Play Games leaderboards behind Social: keeps each board's best score.
    /// </summary>
    public static class Social
    {
        static Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long old;
            if (!best.TryGetValue(board, out old) || score > old)
            {
                best[board] = score;
            }
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards shown");
            foreach (KeyValuePair<string, long> board in best)
            {
                Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
            }
        }
    }
}
