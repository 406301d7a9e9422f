// Stand-in for Unity's engine (UnityEngine): Time, Input, Screen, Application, PlayerPrefs, Debug, Social, scenes and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s whatever the real time taken; Unity's deltaTime is the measured, scaled
        /// time of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static float fixedDeltaTime => 1f / 60f;
        // Advances by 1/60 at the start of each Engine.Frame.
        public static float time => (float)(frameCount / 60.0);
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        internal static bool held;

        /// <summary>
        /// Only the left button, set through Engine.Hold, is ever reported; Unity reports the real
        /// buttons 0, 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size; Unity reports the real window or screen.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        // From the env var PERSISTENT_DATA_PATH, read at each access (tests change it); created if missing.
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "UnityEngineStandIn");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static int targetFrameRate { get; set; } = -1;
    }

    // The JSON file "playerprefs" under persistentDataPath, values tagged i:/s:; read at each access, written on each change.
    public static class PlayerPrefs
    {
        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs");

        private static Dictionary<string, string> Load() =>
            File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new();

        private static void Put(string key, string value)
        {
            var all = Load();
            if (value == null) all.Remove(key);
            else all[key] = value;
            // The file is rewritten on every change; Unity keeps changes in memory until
            // PlayerPrefs.Save or a normal quit.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
        }

        private static string Get(string key, string kind) => Load().TryGetValue(key, out var v) && v.StartsWith(kind) ? v.Substring(2) : null;
        private static string Str(IFormattable v) => v.ToString(null, CultureInfo.InvariantCulture);

        public static void SetInt(string key, int value) => Put(key, "i:" + Str(value));
        public static int GetInt(string key, int defaultValue = 0) => Get(key, "i:") is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetString(string key, string value) => Put(key, "s:" + value);
        public static string GetString(string key, string defaultValue = "") => Get(key, "s:") ?? defaultValue;
        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static void DeleteKey(string key) => Put(key, null);
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error, not to Unity's console.
        /// </summary>
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    // The sign-in and leaderboard service: answers at once; signing in fails only when Offline.
    public static class Social
    {
        private sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback) => callback?.Invoke(authenticated = !Offline);
        }

        private static readonly LocalUser user = new();

        public static ILocalUser localUser => user;
        public static bool Offline { get; set; } = Environment.GetEnvironmentVariable("DEVICE_OFFLINE") == "1";
        public static Dictionary<string, double> Progress { get; } = new Dictionary<string, double>();
        public static Dictionary<string, long> Scores { get; } = new Dictionary<string, long>();
        public static string OpenScreen { get; set; }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) Progress[achievementID] = Math.Max(progress, Progress.GetValueOrDefault(achievementID));
            callback?.Invoke(user.authenticated);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) Scores[board] = Math.Max(score, Scores.GetValueOrDefault(board, long.MinValue));
            callback?.Invoke(user.authenticated);
        }

        public static void ShowLeaderboardUI() => OpenScreen = user.authenticated ? "Leaderboard" : OpenScreen;
        public static void ShowAchievementsUI() => OpenScreen = user.authenticated ? "Achievements" : OpenScreen;

        public static void Reset()
        {
            user.authenticated = false;
            Offline = Environment.GetEnvironmentVariable("DEVICE_OFFLINE") == "1";
            Progress.Clear();
            Scores.Clear();
            OpenScreen = null;
        }
    }

#pragma warning disable CS9113 // inspector-only arguments are not kept
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute;

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute(string header) : Attribute;

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute(string tooltip) : Attribute;

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute(float height = 8f) : Attribute;

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute(float min, float max) : Attribute;
#pragma warning restore CS9113
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Inside Engine.Frame the load happens at the end of that frame; outside, at once.
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
