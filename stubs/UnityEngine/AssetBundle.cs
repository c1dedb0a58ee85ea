// Stand-in for UnityEngine (Unity engine): AssetBundle — any bytes load as a bundle whose assets are blank placeholders (stand-in only API: AssetBundle.prefabs, what the host fills in).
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
        /// <summary>Stand-in only: what the host puts into a bundle's blank prefab of this name as it is made
        /// (what the real prefab holds that the code needs).</summary>
        public static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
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

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed || string.IsNullOrEmpty(name)) return null;
            string key = name.ToLowerInvariant() + "|" + (type ?? typeof(Object)).FullName;
            if (m_Assets.TryGetValue(key, out Object o) && o != null) return o;
            o = Placeholders.Make(name, type);
            if (o is GameObject go && prefabs.TryGetValue(name, out Action<GameObject> fill)) fill(go);
            if (o != null) m_Assets[key] = o;
            return o;
        }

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
