// Stand-in for UnityEngine (Unity engine): Resources, TextAsset, ScriptableObject — missing art comes back as a blank placeholder of the requested type.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>Blank stand-ins for assets we do not have (prefabs, textures, fonts, clips...).</summary>
    internal static class Placeholders
    {
        internal static string AssetName(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            string n = path.Replace('\\', '/');
            int slash = n.LastIndexOf('/');
            if (slash >= 0) n = n.Substring(slash + 1);
            int dot = n.LastIndexOf('.');
            if (dot > 0) n = n.Substring(0, dot);
            return n;
        }

        /// <summary>A new blank asset of <paramref name="type"/> (GameObject when null/Object), named after the last path segment.</summary>
        internal static Object Make(string path, Type type)
        {
            string name = AssetName(path);
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return GameObject.CreatePlaceholder(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = GameObject.CreatePlaceholder(name);
                return type.IsAbstract ? null : go.GetComponent(type);
            }
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(4, 4) { name = name };
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(Font)) return new Font(name);
            if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
            if (type == typeof(Shader)) return Shader.Find(name);
            if (type == typeof(AudioClip)) return AudioClip.Blank(name);
            if (type == typeof(TextAsset)) return new TextAsset("") { name = name };
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) { var so = ScriptableObject.CreateInstance(type); so.name = name; return so; }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var o = (Object)Activator.CreateInstance(type);
                o.name = name;
                return o;
            }
            return null;
        }
    }

    public partial class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache() { s_Cache.Clear(); }

        /// <summary>The asset at <paramref name="path"/>: always a blank placeholder (the same one for the same path and type).</summary>
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// Any path and type this method can build yields a blank asset, cached per path and type,
        /// so a missing asset never gives null here; Unity returns null when nothing is found at
        /// the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            string key = path + "|" + (systemTypeInstance ?? typeof(Object)).FullName;
            if (s_Cache.TryGetValue(key, out Object cached) && cached != null) return cached;
            var o = Placeholders.Make(path, systemTypeInstance);
            if (o != null) s_Cache[key] = o;
            return o;
        }
        public static Object GetBuiltinResource(Type type, string path) { return Load("builtin:" + path, type); }
        public static T GetBuiltinResource<T>(string path) where T : Object { return (T)GetBuiltinResource(typeof(T), path); }
        /// <summary>
        /// Nothing is unloaded and the placeholder cache is kept; the operation only completes the
        /// next frame, whereas Unity frees assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return AsyncOperation.DoneNextFrame(); }
    }

    public partial class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = System.Text.Encoding.UTF8.GetBytes(text ?? ""); }
        public string text { get { return WebJob.Text(m_Bytes); } }
        public override string ToString() { return text; }
    }

    public partial class ScriptableObject : Object
    {
        public ScriptableObject() { }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.CallMessage("Awake");
            so.CallMessage("OnEnable");
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        void CallMessage(string name)
        {
            var mi = Messages.Find(GetType(), name, 0);
            if (mi != null && mi.GetParameters().Length == 0) Messages.Invoke(this, mi, null);
        }
    }
}
