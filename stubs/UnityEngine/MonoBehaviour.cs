// Stand-in for UnityEngine (Unity engine): MonoBehaviour — lifecycle messages found by reflection, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_DestroyCalled;

        // ---- lifecycle (driven by GameObject and EngineLoop) ----
        internal void OnBecameLive()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Messages.CallLifecycle(this, "Awake");
                if (m_Destroyed || (object)m_GameObject == null || !m_GameObject.activeInHierarchy) return;
            }
            if (m_Enabled) CallEnable();
        }

        internal void OnBecameDead()
        {
            if (m_Enabled && m_Awoken) CallDisable();
            StopAllCoroutines();
        }

        internal void CallEnable() { Messages.CallLifecycle(this, "OnEnable"); }
        internal void CallDisable() { Messages.CallLifecycle(this, "OnDisable"); }

        internal void OnDestroyedByEngine()
        {
            if (m_DestroyCalled) return;
            m_DestroyCalled = true;
            StopAllCoroutines();
            CancelInvoke();
            if (m_Awoken) Messages.CallLifecycle(this, "OnDestroy");
            EngineLoop.UnregisterBehaviour(this);
        }

        internal void CallStart()
        {
            m_Started = true;
            object r = Messages.CallLifecycle(this, "Start");
            if (r is IEnumerator e && !m_Destroyed) StartCoroutine(e);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return CoroutineRunner.Start(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo mi = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
            if (mi == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = mi.GetParameters().Length == 0 ? null : new[] { value };
            var e = mi.Invoke(this, args) as IEnumerator;
            if (e == null) return null;
            return CoroutineRunner.Start(this, e, methodName);
        }

        public void StopCoroutine(IEnumerator routine) { CoroutineRunner.Stop(this, c => c.m_Routine == routine); }
        public void StopCoroutine(Coroutine routine) { CoroutineRunner.Stop(this, c => c == routine); }
        public void StopAllCoroutines() { CoroutineRunner.Stop(this, c => true); }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
        public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
    }

    /// <summary>Finds and calls methods by name (lifecycle messages, SendMessage, Invoke); cached per type.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Method named <paramref name="name"/> on the type or a base type; prefers <paramref name="argCount"/> parameters (0 or 1), else the other count.</summary>
        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(key, out var cached)) return cached;
                MethodInfo found = Search(type, name, argCount) ?? Search(type, name, argCount == 0 ? 1 : 0);
                s_Cache[key] = found;
                return found;
            }
        }

        static MethodInfo Search(Type type, string name, int argCount)
        {
            for (Type t = type; t != null && t != typeof(Behaviour) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount) return m;
            return null;
        }

        internal static object Invoke(object target, MethodInfo mi, object arg)
        {
            var ps = mi.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                object a = arg;
                if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                args = new[] { a };
            }
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target as Object); }
            catch (ArgumentException e) { Debug.LogException(e, target as Object); }
            return null;
        }

        /// <summary>Calls a lifecycle method (Awake, Start, Update...) if the behaviour's type has one; exceptions are logged.</summary>
        internal static object CallLifecycle(MonoBehaviour mb, string name)
        {
            MethodInfo mi = Find(mb.GetType(), name, 0);
            if (mi == null || mi.GetParameters().Length != 0) return null;
            return Invoke(mb, mi, null);
        }

        /// <summary>SendMessage: calls the method on every MonoBehaviour of the GameObject; returns whether any had it.</summary>
        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (var c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                var mi = Find(mb.GetType(), name, value == null ? 0 : 1);
                if (mi == null) continue;
                any = true;
                object r = Invoke(mb, mi, value);
                if (r is IEnumerator e && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
            }
            return any;
        }
    }
}
