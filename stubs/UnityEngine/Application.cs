// Stand-in for Unity's application services (Application, PlayerPrefs, Debug, Resources, SceneManager,
// the inspector attributes): not Unity. Data lives under persistentDataPath, which the environment variable
// UNITY_PERSISTENT_DATA_PATH may move (tests use a temp folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Set by Quit: the host ends its run.</summary>
        public static bool quitRequested;

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Raiders");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() => quitRequested = true;
    }

    /// <summary>Key and value pairs kept in a file under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (values == null || loadedFrom != file)
            {
                loadedFrom = file;
                values = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "=" + p.Value));
        }

        static string Get(string key) => Values().TryGetValue(key, out string v) ? v : null;

        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key), out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
    }

    /// <summary>Writes to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    /// <summary>Prefabs are views: the views file lists each prefab's name and the components it carries; Load builds
    /// that GameObject once, as an asset that Instantiate copies.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out GameObject prefab)) return prefab;
            if (!(Views.Get("prefab", path) is string[] components)) return null;
            prefab = Prefabs.NewAsset(path);
            foreach (string name in components) prefab.AddComponent(Prefabs.FindType(name));
            Prefabs.Fill(prefab, null);
            return loaded[path] = prefab;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host's builder of a scene by its index.</summary>
        public static Action<int> loader;
        static int? pending;

        /// <summary>Loads the scene at the end of the frame: every object of the scene goes, then the host builds it again.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (GameObject go in GameObject.scene.Where(g => g.transform.parent == null).ToList()) Object.Destroy(go);
            Frame.Flush();
            loader?.Invoke(index);
        }
    }
}

// Namespaces that the game's files name in a using line without calling into them.
namespace UnityEngine.Audio { public class AudioMixer : Object { } }
namespace UnityEngine.Rendering { public class SortingGroup : Behaviour { } }
namespace UnityEngine.Experimental.Rendering { public enum GraphicsFormat { None } }
namespace UnityEngine.Scripting { public class PreserveAttribute : Attribute { } }
