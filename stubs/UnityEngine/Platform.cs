// Stand-in for Unity's platform services (Application, PlayerPrefs, Debug, Time, Input, Handheld,
// Resources, WWW and the Inspector attributes): Unity is the host and is not rebuilt. The device is
// not rebuilt either: Handheld.Vibrate only logs a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>The folder that holds db.db: the build output, unless the host sets another.</summary>
        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/');
        public static string persistentDataPath { get; set; } = dataPath;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; }
    }

    /// <summary>Kept in PlayerPrefs.txt under Application.persistentDataPath, so they outlive a restart.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                var path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (path == file) return prefs;
                file = path;
                prefs = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var parts in File.ReadAllLines(path).Select(line => line.Split('\t')))
                        prefs[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
                return prefs;
            }
        }

        static T Get<T>(string key, T defaultValue) => Prefs.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, prefs.Select(p => $"{p.Key}\t{(p.Value is int ? "int" : p.Value is float ? "float" : "string")}\t{Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));
        }

        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The host sets the touches and the mouse position.</summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    /// <summary>Load gives what the host registered under that path.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) => assets[path] = asset;

        public static T Load<T>(string path) where T : Object =>
            !assets.TryGetValue(path, out var asset) ? null : asset as T ?? (asset as GameObject)?.GetComponent<T>();
    }

    /// <summary>Reads a file: URL; the game asks for one only on Android.</summary>
    public class WWW
    {
        readonly string url;
        public WWW(string url) => this.url = url;
        public bool isDone => true;
        public byte[] bytes => File.ReadAllBytes(new Uri(url).LocalPath);
    }

    public class AsyncOperation
    {
        internal int buildIndex;
        public bool allowSceneActivation;
        public bool isDone { get; internal set; }
        /// <summary>Stops at 0.9 until the scene is switched, as in Unity.</summary>
        public float progress => isDone ? 1f : 0.9f;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute { }
}
