// Stand-in for UnityEngine (Unity engine): UnityEngine.Events — UnityAction delegates and UnityEvent with persistent (serialized: Instantiate copies them) and runtime listeners; and UnityEditor.Events.UnityEventTools, with which the editor wires a prefab's persistent listener.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);


    /// <summary>Persistent, then runtime listeners in order; Invoke calls a snapshot so listeners may add/remove while it runs.</summary>
    [Serializable]
    public abstract partial class UnityEventBase
    {
        internal readonly List<Delegate> m_Persistent = new List<Delegate>();
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();

        internal void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }
        internal Delegate[] Snapshot() { var all = new List<Delegate>(m_Persistent); all.AddRange(m_Listeners); return all.ToArray(); }

        /// <summary>The copy a clone gets: the persistent listeners, their targets inside the clone re-pointed; no runtime ones.</summary>
        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (var d in m_Persistent)
                copy.m_Persistent.Add(map.TryGetValue((Object)d.Target, out var target) ? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d);
            return copy;
        }

        public void RemoveAllListeners() { m_Listeners.Clear(); }
        public override string ToString() { return base.ToString() + " " + GetType().FullName; }
    }

    [Serializable]
    public partial class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) { AddDelegate(call); }
        public void Invoke() { foreach (UnityAction a in Snapshot()) a(); }
    }

    [Serializable]
    public partial class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Snapshot()) a(arg0); }
    }
}

namespace UnityEditor.Events
{
    public static class UnityEventTools
    {
        /// <summary>Adds a persistent listener: a method of a UnityEngine.Object, kept with the event as the editor saves it.</summary>
        public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Events.UnityAction call) { unityEvent.m_Persistent.Add(call); }
    }
}
