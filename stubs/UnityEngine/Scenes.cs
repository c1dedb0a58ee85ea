// Stand-in for UnityEngine (Unity engine): UnityEngine.SceneManagement — scenes as containers of root objects, built by host-registered builders.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>One scene's state: its name and its root GameObjects.</summary>
    internal sealed class SceneData
    {
        static int s_NextHandle;
        internal readonly int handle = ++s_NextHandle;
        internal string name;
        internal int buildIndex = -1;
        internal bool isLoaded;
        internal readonly List<GameObject> roots = new List<GameObject>();

        internal SceneData(string name) { this.name = name; }
        internal void AddRoot(GameObject go) { go.m_Scene = this; if (!roots.Contains(go)) roots.Add(go); }
        internal void RemoveRoot(GameObject go) { roots.Remove(go); go.m_Scene = null; }
    }

    internal static class SceneRegistry
    {
        internal const string InitialSceneName = "Main";
        internal static readonly List<SceneData> s_Scenes = new List<SceneData>();
        internal static SceneData s_Active;
        static SceneData s_DontDestroy;

        static SceneRegistry() { Reset(); }

        internal static void Reset()
        {
            s_Scenes.Clear();
            s_DontDestroy = null;
            s_Active = new SceneData(InitialSceneName) { isLoaded = true, buildIndex = 0 };
            s_Scenes.Add(s_Active);
        }

        internal static SceneData Active()
        {
            if (s_Active == null || !s_Scenes.Contains(s_Active)) s_Active = s_Scenes.Count > 0 ? s_Scenes[0] : null;
            if (s_Active == null) { s_Active = new SceneData(InitialSceneName) { isLoaded = true, buildIndex = 0 }; s_Scenes.Add(s_Active); }
            return s_Active;
        }

        internal static SceneData DontDestroy()
        {
            if (s_DontDestroy == null) s_DontDestroy = new SceneData("DontDestroyOnLoad") { isLoaded = true };
            return s_DontDestroy;
        }

        /// <summary>All loaded scenes plus the DontDestroyOnLoad scene.</summary>
        internal static List<SceneData> AllScenes()
        {
            var list = new List<SceneData>(s_Scenes);
            if (s_DontDestroy != null) list.Add(s_DontDestroy);
            return list;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public partial struct Scene : IEquatable<Scene>
    {
        internal readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }

        public int handle { get { return m_Data == null ? 0 : m_Data.handle; } }
        public string name { get { return m_Data?.name; } set { if (m_Data != null) m_Data.name = value; } }
        /// <summary>
        /// The path is always built from the scene name under Assets/Scenes, whatever the scene's
        /// origin; in Unity it is the scene asset's real path.
        /// </summary>
        public string path { get { return m_Data == null ? null : "Assets/Scenes/" + m_Data.name + ".unity"; } }
        public bool isLoaded { get { return m_Data != null && m_Data.isLoaded; } }
        public bool IsValid() { return m_Data != null; }

        public static bool operator ==(Scene a, Scene b) { return a.m_Data == b.m_Data; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Data != b.m_Data; }
        public bool Equals(Scene o) { return m_Data == o.m_Data; }
        public override bool Equals(object o) { return o is Scene s && Equals(s); }
        public override int GetHashCode() { return handle; }
        public override string ToString() { return name ?? "(invalid scene)"; }
    }

    public static partial class SceneManager
    {
        /// <summary>Stand-in hook: what a named scene holds. When a scene is loaded, its builder (if any) runs with that
        /// scene active, so the GameObjects it creates become the scene's roots.</summary>
        public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();

        /// <summary>Stand-in hook: the build settings' scene list (index = build index). Index 0 is the start scene.</summary>
        public static readonly List<string> buildScenes = new List<string> { SceneRegistry.InitialSceneName };

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount { get { return SceneRegistry.s_Scenes.Count; } }

        public static Scene GetActiveScene() { return new Scene(SceneRegistry.Active()); }
        public static bool SetActiveScene(Scene scene)
        {
            if (scene.m_Data == null || !scene.m_Data.isLoaded || !SceneRegistry.s_Scenes.Contains(scene.m_Data)) return false;
            var old = GetActiveScene();
            SceneRegistry.s_Active = scene.m_Data;
            if (old.m_Data != scene.m_Data) activeSceneChanged?.Invoke(old, scene);
            return true;
        }
        public static Scene GetSceneAt(int index) { return new Scene(SceneRegistry.s_Scenes[index]); }
        public static Scene GetSceneByName(string name)
        {
            foreach (var s in SceneRegistry.s_Scenes) if (s.name == name) return new Scene(s);
            return default(Scene);
        }

        /// <summary>A new empty scene, loaded at once (additively).</summary>
        public static Scene CreateScene(string sceneName)
        {
            // A duplicate name is accepted and gives a second scene of that name; Unity throws
            // when a scene with that name already exists.
            var d = new SceneData(sceneName) { isLoaded = true, buildIndex = -1 };
            SceneRegistry.s_Scenes.Add(d);
            return new Scene(d);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // A name missing from buildScenes still loads here with build index -1, running its
            // builder if one is registered; Unity refuses to load a scene that is not in the build
            // settings.
            var data = new SceneData(sceneName) { buildIndex = buildScenes.IndexOf(sceneName) };
            SceneRegistry.s_Scenes.Add(data);
            return new AsyncOperation(op =>
            {
                if (!op.allowSceneActivation) { op.m_Progress = 0.9f; return false; }
                Load(data, mode);
                return true;
            });
        }

        static void Load(SceneData data, LoadSceneMode mode)
        {
            if (!SceneRegistry.s_Scenes.Contains(data)) SceneRegistry.s_Scenes.Add(data);
            if (mode == LoadSceneMode.Single)
                foreach (var other in SceneRegistry.s_Scenes.ToArray())
                    if (other != data) Unload(other);
            var previous = SceneRegistry.s_Active;
            SceneRegistry.s_Active = data;
            try
            {
                if (sceneBuilders.TryGetValue(data.name, out Action build) && build != null) build();
            }
            catch (Exception e) { Debug.LogException(e); }
            data.isLoaded = true;
            if (mode == LoadSceneMode.Additive && previous != null && SceneRegistry.s_Scenes.Contains(previous)) SceneRegistry.s_Active = previous;
            else
            {
                Time.LevelLoaded();
                if (previous != data) activeSceneChanged?.Invoke(new Scene(previous), new Scene(data));
            }
            sceneLoaded?.Invoke(new Scene(data), mode);
        }

        static void Unload(SceneData data)
        {
            foreach (var go in data.roots.ToArray())
            {
                try { go.DestroyNow(); } catch (Exception e) { Debug.LogException(e); }
            }
            bool wasLoaded = data.isLoaded;
            data.isLoaded = false;
            SceneRegistry.s_Scenes.Remove(data);
            if (SceneRegistry.s_Active == data) SceneRegistry.s_Active = SceneRegistry.s_Scenes.Count > 0 ? SceneRegistry.s_Scenes[0] : null;
            if (wasLoaded) sceneUnloaded?.Invoke(new Scene(data));
        }

        static SceneData FindLoaded(string nameOrPath)
        {
            foreach (var s in SceneRegistry.s_Scenes) if (s.name == nameOrPath || new Scene(s).path == nameOrPath) return s;
            return null;
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadSceneAsync(scene.m_Data); }
        static AsyncOperation UnloadSceneAsync(SceneData data)
        {
            if (data == null || !SceneRegistry.s_Scenes.Contains(data))
            {
                Debug.LogError("Scene to unload is invalid");
                return null;
            }
            if (SceneRegistry.s_Scenes.Count <= 1)
            {
                Debug.LogWarning("Unloading the last loaded scene " + data.name + " is not supported.");
                return null;
            }
            return new AsyncOperation(op => { if (SceneRegistry.s_Scenes.Contains(data)) Unload(data); return true; });
        }

        [Obsolete("Use SceneManager.UnloadSceneAsync. This function is not safe to use during triggers and under other circumstances.")]
        public static bool UnloadScene(string sceneName)
        {
            var data = FindLoaded(sceneName);
            if (data == null || SceneRegistry.s_Scenes.Count <= 1) return false;
            Unload(data);
            return true;
        }
    }
}
