// Stand-in for UnityEngine (Unity engine): Object — names, ids, Unity's "fake null", Instantiate, Destroy, Find.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public partial class Object
    {
        static int s_NextId;
        internal int m_InstanceID = Interlocked.Increment(ref s_NextId);
        internal bool m_Destroyed;
        string m_Name = "";

        public string name { get { return GetNameInternal(); } set { SetNameInternal(value); } }
        internal virtual string GetNameInternal() { return m_Name; }
        internal virtual void SetNameInternal(string value) { m_Name = value ?? ""; }

        public HideFlags hideFlags { get; set; }

        public override string ToString() { return IsAlive(this) ? name + " (" + GetType().FullName + ")" : "null"; }
        public override int GetHashCode() { return m_InstanceID; }
        public override bool Equals(object other)
        {
            if (other == null) return !IsAlive(this);
            var o = other as Object;
            return (object)o != null && this == o;
        }

        internal static bool IsAlive(Object o) { return (object)o != null && !o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = !IsAlive(x), yn = !IsAlive(y);
            if (xn && yn) return true;
            if (xn || yn) return false;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return IsAlive(exists); }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) { return CloneObject(original, null, false, null, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)CloneObject(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)CloneObject(original, null, true, position, rotation); }

        static Object CloneObject(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if ((object)srcGo == null && original is Component comp) srcGo = comp.gameObject;
            if ((object)srcGo != null)
            {
                var map = new Dictionary<Object, Object>();
                GameObject clone = GameObject.CloneHierarchy(srcGo, map);
                clone.name = srcGo.name + "(Clone)";
                var t = clone.transform;
                if (parent != null)
                {
                    t.SetParentNoLife(parent, false);
                    if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
                    else if (worldStays) { t.position = srcGo.transform.position; t.rotation = srcGo.transform.rotation; }
                }
                else
                {
                    SceneRegistry.Active().AddRoot(clone);
                    if (pos.HasValue) { t.localPosition = pos.Value; t.localRotation = rot.Value; }
                    else if (srcGo.transform.parent != null)
                    {
                        t.localPosition = srcGo.transform.position; t.localRotation = srcGo.transform.rotation; t.localScale = srcGo.transform.lossyScale;
                    }
                }
                // (empty)
                clone.LiveChanged(false);
                return original is GameObject ? clone : map[original];
            }
            Object copy = original.CloneAsset();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>Copy of a plain asset (Material, Texture, ScriptableObject...).</summary>
        internal virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            c.m_InstanceID = Interlocked.Increment(ref s_NextId);
            c.m_Destroyed = false;
            return c;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }

        /// <summary>Performs the destruction (OnDisable/OnDestroy for components and children).</summary>
        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component c) go = c.gameObject;
            if (!IsAlive(go)) return;
            // When the target sits below a parent, this stub moves its whole root hierarchy into
            // the DontDestroy scene. Unity applies DontDestroyOnLoad only to root objects and
            // leaves a child where it is, with a warning.
            var root = go.transform.root.gameObject;
            if (root.m_Scene == null) return;
            root.m_Scene.RemoveRoot(root);
            SceneRegistry.DontDestroy().AddRoot(root);
        }

        // ---- Find ----
        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in GameObject.AllLiveObjects())
            {
                if (type.IsAssignableFrom(typeof(GameObject))) { found.Add(go); continue; }
                foreach (var c in go.m_Components)
                    if (type.IsInstanceOfType(c) && IsAlive(c)) found.Add(c);
            }
            Array arr = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
            for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
            return (Object[])arr;
        }
    }
}
