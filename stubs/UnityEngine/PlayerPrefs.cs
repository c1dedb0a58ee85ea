// Stand-in for UnityEngine (Unity engine): PlayerPrefs — kept in persistentDataPath/playerprefs.json (read lazily, written on each change, reloaded when the path changes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{

    public partial class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly object s_Lock = new object();
        static Store s_Store;
        static string s_File;

        /// <summary>The file the preferences live in.</summary>
        public static string filePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Store Current()
        {
            string file = filePath;
            if (s_Store != null && s_File == file) return s_Store;
            s_File = file;
            s_Store = new Store();
            try
            {
                if (File.Exists(file)) s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) ?? new Store();
            }
            catch (Exception e) { Console.Out.WriteLine("Warning: PlayerPrefs: could not read " + file + ": " + e.Message); }
            s_Store.ints = s_Store.ints ?? new Dictionary<string, int>();
            s_Store.floats = s_Store.floats ?? new Dictionary<string, float>();
            s_Store.strings = s_Store.strings ?? new Dictionary<string, string>();
            return s_Store;
        }

        static void Write(Store s)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(s_File));
                string tmp = s_File + ".tmp";
                File.WriteAllText(tmp, JsonSerializer.Serialize(s, new JsonSerializerOptions { WriteIndented = true }));
                File.Move(tmp, s_File, true);
            }
            catch (Exception e) { Console.Out.WriteLine("Warning: PlayerPrefs: could not write " + s_File + ": " + e.Message); }
        }

        static void Remove(Store s, string key) { s.ints.Remove(key); s.floats.Remove(key); s.strings.Remove(key); }

        /// <summary>
        /// Every Set and DeleteKey rewrites the whole file at once. Unity keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { lock (s_Lock) { var s = Current(); Remove(s, key); s.ints[key] = value; Write(s); } }
        public static void SetFloat(string key, float value) { lock (s_Lock) { var s = Current(); Remove(s, key); s.floats[key] = value; Write(s); } }
        public static void SetString(string key, string value) { lock (s_Lock) { var s = Current(); Remove(s, key); s.strings[key] = value ?? ""; Write(s); } }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { lock (s_Lock) { return Current().ints.TryGetValue(key, out int v) ? v : defaultValue; } }
        public static float GetFloat(string key, float defaultValue) { lock (s_Lock) { return Current().floats.TryGetValue(key, out float v) ? v : defaultValue; } }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { lock (s_Lock) { return Current().strings.TryGetValue(key, out string v) ? v : defaultValue; } }
        public static bool HasKey(string key)
        {
            lock (s_Lock) { var s = Current(); return s.ints.ContainsKey(key) || s.floats.ContainsKey(key) || s.strings.ContainsKey(key); }
        }
        public static void DeleteKey(string key) { lock (s_Lock) { var s = Current(); Remove(s, key); Write(s); } }
    }
}
