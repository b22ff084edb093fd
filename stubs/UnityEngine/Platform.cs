// Stand-in for the Unity engine: Application, Screen, Time, RenderSettings, PlayerPrefs, Debug,
// and Social, a stand-in for the Game Center sign-in service that always answers false.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; }
        internal static bool quit;

        public static void OpenURL(string url)
        {
            // Nothing is opened: the URL is only reported to the engine, where Unity hands it to
            // the system browser.
            Engine.Report("url: " + url);
        }

        public static void Quit()
        {
            quit = true;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
        public static bool showCursor { get; set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Report("log: " + message);
        }
    }

    /// <summary>
    /// Ints and strings, written to a JSON file by Save and read back at the next start.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static string path;
        private static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

        internal static void Load(string file)
        {
            path = file;
            values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
        }

        public static void SetString(string key, string value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
        }

        public static void Save()
        {
            // Before any Load there is no path, and the values stay in memory only; Unity always
            // writes them to its own storage.
            if (path != null)
            {
                File.WriteAllText(path, JsonSerializer.Serialize(values));
            }
        }
    }

    public static class Social
    {
        public class LocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                callback(false);
            }
        }

        public static LocalUser localUser
        {
            get { return new LocalUser(); }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(false);
        }
    }
}
