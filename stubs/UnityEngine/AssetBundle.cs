// Stand-in for UnityEngine (Unity engine): AssetBundle — any bytes load as a bundle whose assets are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// A bundle made from any bytes. Every asset name loads, as a blank placeholder of the requested type (a GameObject when
    /// untyped), the same object for the same name and type. When the bytes are UTF-8 text (a "placeholder bundle"), its
    /// non-empty lines not starting with '#' are the names GetAllAssetNames/LoadAllAssets report.
    /// </summary>
    public sealed partial class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        List<string> m_Names;
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();

        internal static AssetBundle FromBytes(byte[] bytes, string source)
        {
            if (bytes == null || bytes.Length == 0)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle '" + (source ?? "Memory") + "'.");
                return null;
            }
            var b = new AssetBundle { name = Placeholders.AssetName(source ?? "") };
            if (Array.IndexOf(bytes, (byte)0) < 0)
            {
                var names = new List<string>();
                foreach (var line in WebJob.Text(bytes).Split('\n'))
                {
                    var n = line.Trim();
                    if (n.Length > 0 && !n.StartsWith("#")) names.Add(n);
                }
                b.m_Names = names;
            }
            s_Loaded.Add(b);
            return b;
        }

        public static AssetBundle LoadFromMemory(byte[] binary) { return FromBytes(binary, null); }
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) { return FromBytes(binary, null); }
        [Obsolete] public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return LoadFromMemory(binary); }
        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0, 0); }
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path, crc, 0); }
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (path == null || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return FromBytes(File.ReadAllBytes(path), path);
        }
        [Obsolete] public static AssetBundle CreateFromFile(string path) { return LoadFromFile(path); }
        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() { return s_Loaded.ToArray(); }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (var b in s_Loaded.ToArray()) b.Unload(unloadAllObjects); }

        public bool isStreamedSceneAssetBundle { get { return false; } }

        public bool Contains(string name) { return !string.IsNullOrEmpty(name); }
        public string[] GetAllAssetNames() { return m_Names == null ? new string[0] : m_Names.ToArray(); }
        public string[] GetAllScenePaths() { return new string[0]; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed || string.IsNullOrEmpty(name)) return null;
            string key = name.ToLowerInvariant() + "|" + (type ?? typeof(Object)).FullName;
            if (m_Assets.TryGetValue(key, out Object o) && o != null) return o;
            o = Placeholders.Make(name, type);
            if (o != null) m_Assets[key] = o;
            return o;
        }
        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object
        {
            var all = LoadAllAssets(typeof(T));
            var r = new T[all.Length];
            for (int i = 0; i < r.Length; i++) r[i] = (T)all[i];
            return r;
        }
        public Object[] LoadAllAssets(Type type)
        {
            var list = new List<Object>();
            foreach (var n in GetAllAssetNames()) { var o = LoadAsset(n, type); if (o != null) list.Add(o); }
            return list.ToArray();
        }
        [Obsolete] public Object mainAsset { get { var names = GetAllAssetNames(); return LoadAsset(names.Length > 0 ? names[0] : name); } }

        /// <summary>Unloads the bundle; with true, the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (m_Destroyed) return;
            if (unloadAllLoadedObjects) foreach (var o in m_Assets.Values) if (o != null) o.DestroyNow();
            m_Assets.Clear();
            s_Loaded.Remove(this);
            m_Destroyed = true;
        }

        internal static void ResetAll() { s_Loaded.Clear(); }
    }
}
