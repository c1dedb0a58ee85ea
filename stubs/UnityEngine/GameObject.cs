// Stand-in for UnityEngine (Unity engine): GameObject — components, activation, Find, messages, cloning, placeholders.
#pragma warning disable SYSLIB0050 // Unity copies fields marked serializable; these flags say which
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        /// <summary>Set on roots only: the scene holding this root (null for prefabs/placeholders).</summary>
        internal SceneData m_Scene;
        /// <summary>A blank stand-in for a prefab or art we do not have (see Resources/AssetBundle).</summary>
        internal bool m_IsPlaceholder;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inActiveScene)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (inActiveScene) SceneRegistry.Active().AddRoot(this);
        }

        /// <summary>A placeholder GameObject outside every scene (like a prefab asset).</summary>
        internal static GameObject CreatePlaceholder(string name)
        {
            var go = new GameObject(name, false);
            go.m_IsPlaceholder = true;
            return go;
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    var g = t.m_GameObject;
                    if (!g.m_ActiveSelf) return false;
                    if (t.m_Parent == null) return g.m_Scene != null;
                }
                return false;
            }
        }
        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            LiveChanged(was);
        }

        /// <summary>Runs Awake/OnEnable or OnDisable through the subtree when activeInHierarchy changed.</summary>
        internal void LiveChanged(bool wasLive)
        {
            bool now = activeInHierarchy;
            if (now == wasLive) return;
            if (now) Activate(); else Deactivate();
        }

        void Activate()
        {
            foreach (var c in m_Components.ToArray())
            {
                if (m_Destroyed || !m_ActiveSelf) return;
                if (c is MonoBehaviour mb && !mb.m_Destroyed) mb.OnBecameLive();
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed) child.m_GameObject.Activate();
        }

        void Deactivate()
        {
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) mb.OnBecameDead();
            foreach (Transform child in m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed) child.m_GameObject.Deactivate();
        }

        // ---- Components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: " + componentType + " is not a concrete Component type");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType.IsInstanceOfType(m_Transform)) return m_Transform;
                var nt = (Transform)Activator.CreateInstance(componentType, true);
                m_Transform.ReplaceWith(nt);
                return nt;
            }
            if (Attribute.IsDefined(componentType, typeof(DisallowMultipleComponent), true))
            {
                var existing = GetComponent(componentType);
                if (existing != null) return existing;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && !rt.IsAbstract && GetComponentNoPlaceholder(rt) == null) AddComponent(rt);
            var c = (Component)Activator.CreateInstance(componentType, true);
            return AttachComponent(c);
        }

        internal Component AttachComponent(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb)
            {
                EngineLoop.RegisterBehaviour(mb);
                if (activeInHierarchy) mb.OnBecameLive();
            }
            return c;
        }

        internal Component GetComponentNoPlaceholder(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        static readonly Type[] s_BaseTypes = { typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(Renderer), typeof(Collider), typeof(Joint) };

        /// <summary>Whether a placeholder may add a missing component of this type (concrete types only, not the engine's base classes).</summary>
        static bool CanAutoAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters
                && Array.IndexOf(s_BaseTypes, type) < 0;
        }

        public Component GetComponent(Type type)
        {
            var c = GetComponentNoPlaceholder(type);
            // Unlike Unity, where GetComponent never adds anything and returns null when the type
            // is missing, a placeholder here adds a missing concrete component and returns it, so
            // code that reaches into an absent prefab still gets an object.
            if (c == null && m_IsPlaceholder && !m_Destroyed && CanAutoAdd(type)) c = AddComponent(type);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public bool TryGetComponent<T>(out T component) { component = (T)(object)GetComponentNoPlaceholder(typeof(T)); return component != null; }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) list.Add(t);
            return list.ToArray();
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var c = FindInChildren(type, includeInactive);
            if (c == null && m_IsPlaceholder && !m_Destroyed && CanAutoAdd(type)) c = AddComponent(type);
            return c;
        }
        Component FindInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !m_IsPlaceholder) return null;
            var c = GetComponentNoPlaceholder(type);
            if (c != null) return c;
            foreach (var child in m_Transform.m_Children)
            {
                if (!includeInactive && !child.m_GameObject.m_ActiveSelf) continue;
                c = child.m_GameObject.FindInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        void CollectInChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !m_ActiveSelf) return;
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) list.Add(c);
            foreach (var child in m_Transform.m_Children) child.m_GameObject.CollectInChildren(type, includeInactive, list);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<Component>();
            if (includeInactive || activeInHierarchy || m_IsPlaceholder) CollectInChildren(typeof(T), includeInactive, list);
            var arr = new T[list.Count];
            for (int i = 0; i < arr.Length; i++) arr[i] = (T)(object)list[i];
            return arr;
        }

        public Component GetComponentInParent(Type type)
        {
            // The walk ignores activation, so components on inactive parents are returned too,
            // unlike Unity, where GetComponentInParent without includeInactive returns only
            // components on active GameObjects.
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                var c = t.m_GameObject.GetComponentNoPlaceholder(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        // ---- Find ----
        /// <summary>Every GameObject in a loaded scene (roots and descendants) that is not destroyed and is active in the hierarchy.</summary>
        internal static List<GameObject> AllLiveObjects()
        {
            var list = new List<GameObject>();
            foreach (var s in SceneRegistry.AllScenes())
                foreach (var r in s.roots.ToArray()) Collect(r, list);
            return list;
        }
        static void Collect(GameObject go, List<GameObject> list)
        {
            if (go.m_Destroyed || !go.m_ActiveSelf) return;
            list.Add(go);
            foreach (var c in go.m_Transform.m_Children) Collect(c.m_GameObject, list);
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (var go in AllLiveObjects()) if (go.name == name) return go;
                return null;
            }
            bool rootOnly = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            foreach (var go in AllLiveObjects())
            {
                if (go.name != first) continue;
                if (rootOnly && go.m_Transform.m_Parent != null) continue;
                if (rest == null) return go;
                var t = go.m_Transform.FindNoPlaceholder(rest);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        // ---- Messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = Messages.Send(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- Destruction ----
        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool wasLive = activeInHierarchy;
            if (wasLive) Deactivate();
            DestroyTree();
            if (m_Transform.m_Parent != null) m_Transform.m_Parent.m_Children.Remove(m_Transform);
            else m_Scene?.RemoveRoot(this);
            m_Transform.m_Parent = null;
        }
        void DestroyTree()
        {
            foreach (var child in m_Transform.m_Children.ToArray()) child.m_GameObject.DestroyTree();
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb) mb.OnDestroyedByEngine();
            foreach (var c in m_Components) c.m_Destroyed = true;
            m_Destroyed = true;
        }

        // ---- Cloning (Instantiate) ----
        internal static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CloneShell(src, map, pairs);
            foreach (var p in pairs) ComponentCopier.CopyFields(p.Key, p.Value, map);
            foreach (var p in pairs)
                if (p.Value is MonoBehaviour mb) EngineLoop.RegisterBehaviour(mb);
            return root;
        }

        static GameObject CloneShell(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, false);
            go.tag = src.tag; go.layer = src.layer; go.m_ActiveSelf = src.m_ActiveSelf; go.m_IsPlaceholder = src.m_IsPlaceholder;
            map[src] = go;
            var srcT = src.m_Transform;
            if (srcT.GetType() != typeof(Transform))
                go.m_Transform.ReplaceWith((Transform)Activator.CreateInstance(srcT.GetType(), true));
            go.m_Transform.CopyLocalFrom(srcT);
            map[srcT] = go.m_Transform;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (var child in srcT.m_Children)
            {
                if (child.m_Destroyed) continue;
                var cc = CloneShell(child.m_GameObject, map, pairs);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return go;
        }
    }

    /// <summary>Copies serialized state from a prefab component to its clone (shallow, with references inside the clone re-pointed).</summary>
    internal static class ComponentCopier
    {
        static readonly Assembly s_StubAssembly = typeof(ComponentCopier).Assembly;

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb && dst is Behaviour db) db.m_Enabled = sb.m_Enabled;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool stubType = t.Assembly == s_StubAssembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (!stubType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object v = f.GetValue(src);
                    if (TryCopyValue(v, map, stubType, 0, out object nv)) f.SetValue(dst, nv);
                }
            }
        }

        static bool TryCopyValue(object v, Dictionary<Object, Object> map, bool stubType, int depth, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
            if (v is Object uo) { if (map.TryGetValue(uo, out var mapped)) result = mapped; return true; }
            if (v is Delegate) return false;
            if (v is UnityEngine.Events.UnityEventBase ue) { result = ue.CloneFor(map); return true; }
            Type type = v.GetType();
            // Structs are returned as they are, without copying their fields one by one, so a
            // struct field that points at an object inside the source hierarchy keeps that
            // reference, unlike Unity, where Instantiate re-points such references to the clone.
            if (type.IsValueType) return true;
            if (depth > 8) return false;
            if (v is Array arr)
            {
                var copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++)
                    if (TryCopyValue(copy.GetValue(i), map, stubType, depth + 1, out object e)) copy.SetValue(e, i);
                result = copy; return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) { TryCopyValue(item, map, stubType, depth + 1, out object e); list.Add(e); }
                result = list; return true;
            }
            if ((type.Attributes & TypeAttributes.Serializable) != 0 && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                && !(v is IEnumerable))
            {
                object copy = Activator.CreateInstance(type, true);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                        if (TryCopyValue(f.GetValue(v), map, stubType, depth + 1, out object e)) f.SetValue(copy, e);
                    }
                result = copy; return true;
            }
            return stubType; // other references: stand-in state is shared; user code's non-serialized objects keep their constructor value
        }
    }
}
