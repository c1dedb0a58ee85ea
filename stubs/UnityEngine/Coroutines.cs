// Stand-in for UnityEngine (Unity engine): coroutines and yield instructions (WaitForSeconds, WaitForEndOfFrame, AsyncOperation...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class YieldInstruction { }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_WaitFrame;
        internal float m_WaitUntil;
        internal bool m_Done;
        internal Coroutine() { }
    }

    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }

    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>An operation the loop completes on a later frame (scene loads, unloads, requests).</summary>
    public partial class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        Action<AsyncOperation> m_Completed;
        /// <summary>Polled once per frame by the loop until it returns true.</summary>
        internal Func<AsyncOperation, bool> m_Poll;

        public bool isDone { get { return m_IsDone || IsDoneNow(); } }
        /// <summary>Whether the work is finished before the loop has completed the operation (e.g. a web request read from another loop).</summary>
        internal virtual bool IsDoneNow() { return false; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (m_IsDone) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }

        internal AsyncOperation(Func<AsyncOperation, bool> poll) { m_Poll = poll; EngineLoop.AddAsync(this); }

        internal void Complete()
        {
            if (m_IsDone) return;
            m_IsDone = true; m_Progress = 1f;
            var c = m_Completed; m_Completed = null;
            if (c != null)
            {
                try { c(this); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        /// <summary>An operation that is complete on the next frame.</summary>
        internal static AsyncOperation DoneNextFrame() { return new AsyncOperation(op => true); }
    }

    /// <summary>The coroutine scheduler: runs each coroutine until it yields, then resumes it when its yield instruction allows.</summary>
    internal static class CoroutineRunner
    {
        internal static readonly List<Coroutine> s_All = new List<Coroutine>();
        internal enum Phase { Normal, FixedUpdate, EndOfFrame }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_Destroyed || (object)owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_All.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            for (int i = s_All.Count - 1; i >= 0; i--)
            {
                var c = s_All[i];
                if (c.m_Owner == (object)owner && !c.m_Done && match(c)) { c.m_Done = true; s_All.RemoveAt(i); }
            }
        }

        static void Finish(Coroutine co) { co.m_Done = true; s_All.Remove(co); }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                if (co.m_Done) return;
                if (co.m_Owner.m_Destroyed) { Finish(co); return; }
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, co.m_Owner); Finish(co); return; }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator inner && !(y is CustomYieldInstruction)) { co.m_Stack.Push(inner); continue; }
                co.m_Wait = y;
                co.m_WaitFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.m_WaitUntil = Time.time + w.m_Seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, Phase phase)
        {
            object y = co.m_Wait;
            switch (phase)
            {
                case Phase.FixedUpdate: return y is WaitForFixedUpdate;
                case Phase.EndOfFrame: return y is WaitForEndOfFrame;
            }
            if (y is WaitForFixedUpdate || y is WaitForEndOfFrame) return false;
            if (Time.frameCount <= co.m_WaitFrame) return false;
            if (y == null) return true;
            if (y is WaitForSeconds) return Time.time >= co.m_WaitUntil;
            if (y is Coroutine c) return c.m_Done;
            if (y is AsyncOperation op) return op.isDone;
            if (y is CustomYieldInstruction cy)
            {
                try { return !cy.keepWaiting; }
                catch (Exception e) { Debug.LogException(e, co.m_Owner); Finish(co); return false; }
            }
            return true;
        }

        /// <summary>Resumes every coroutine whose wait is over for this phase (a snapshot: ones started now wait for a later pass).</summary>
        internal static void Run(Phase phase)
        {
            foreach (var co in s_All.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed) { Finish(co); continue; }
                if (Ready(co, phase)) Advance(co);
            }
        }

        internal static void Clear() { foreach (var c in s_All) c.m_Done = true; s_All.Clear(); }
    }
}
