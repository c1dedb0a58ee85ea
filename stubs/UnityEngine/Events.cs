// Stand-in for UnityEngine (Unity engine): UnityEngine.Events — UnityAction delegates and UnityEvent with runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);


    /// <summary>Runtime listeners in order; Invoke calls a snapshot so listeners may add/remove while it runs.</summary>
    [Serializable]
    public abstract partial class UnityEventBase
    {
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();

        internal void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }
        internal Delegate[] Snapshot() { return m_Listeners.ToArray(); }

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
