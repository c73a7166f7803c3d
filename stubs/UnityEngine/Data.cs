// Stand-in for the Unity engine: Application paths, Resources, PlayerPrefs and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        static string persistent;

        /// <summary>The folder that holds Resources/: beside the game assembly unless set.</summary>
        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>
        /// Settable here, whereas in Unity it is read-only.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistent == null)
                {
                    persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Game");
                    Directory.CreateDirectory(persistent);
                }
                return persistent;
            }
            set => persistent = value;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();

        /// <summary>
        /// A TextAsset from Resources/PATH.xml or .txt; any other path is art that this project does not
        /// hold, given as a blank placeholder prefab named after the path.
        /// </summary>
        public static Object Load(string path)
        {
            foreach (var extension in new[] { ".xml", ".txt" })
            {
                var file = Path.Combine(Application.dataPath, "Resources", path + extension);
                if (File.Exists(file))
                    return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            if (!placeholders.TryGetValue(path, out var placeholder))
                placeholders[path] = placeholder = Host.Prefab(new GameObject(path));
            // Unity returns null for a path with no asset.
            return placeholder;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? File.ReadAllLines(loadedFrom).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the frame, by the host.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
