// Stand-in for the game engine's saved preferences: int and string values kept in memory and
// written to the file that the host names, so that progress survives a restart.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(System.StringComparer.Ordinal);
        static string file;
        static bool dirty;

        public static IEnumerable<KeyValuePair<string, object>> All => values;

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;

        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteKey(string key) => dirty |= values.Remove(key);

        public static void Save()
        {
            // With no file opened, Save puts nothing on disk and values live only in memory,
            // whereas Unity's PlayerPrefs.Save writes them to its own platform store without
            // needing a path.
            if (!dirty || file == null) return;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
            File.WriteAllLines(file, lines);
            dirty = false;
        }

        internal static void Open(string path)
        {
            values.Clear();
            dirty = false;
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t', 3);
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
            }
        }

        static void Set(string key, object value)
        {
            if (values.TryGetValue(key, out var old) && old.Equals(value)) return;
            values[key] = value;
            dirty = true;
        }
    }
}
