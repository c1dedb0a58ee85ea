// Stand-in for UnityEngine (Unity engine): the frame loop that Unity runs (stand-in only API: EngineLoop.Tick/RunFrames/RunUntil/Reset/SendMessage/Roots).
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Drives the stand-in engine: one call to <see cref="Tick"/> is one frame. Main-thread only.
    /// Order in a frame: time and input advance; finished async operations (scene loads...) complete; Start for
    /// behaviours that have not started; FixedUpdate; WaitForFixedUpdate coroutines; the mouse messages; Update;
    /// coroutines; Invoke timers; animation (Animator events); LateUpdate; the renderers' visibility calls
    /// (Renderer.RenderFrame); OnGUI; WaitForEndOfFrame coroutines; due Destroys.
    /// </summary>
    public static partial class EngineLoop
    {
        /// <summary>Seconds one frame advances the clocks (default 1/30 s).</summary>
        public static float frameTime = 1f / 30f;

        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<AsyncOperation> s_Async = new List<AsyncOperation>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();

        sealed class InvokeTimer { public MonoBehaviour owner; public string method; public float time; public float rate; public bool dead; }
        static readonly List<InvokeTimer> s_Invokes = new List<InvokeTimer>();

        internal static void RegisterBehaviour(MonoBehaviour mb) { s_Behaviours.Add(mb); }
        internal static void UnregisterBehaviour(MonoBehaviour mb) { s_Behaviours.Remove(mb); }
        internal static void AddAsync(AsyncOperation op) { s_Async.Add(op); }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        /// <summary>Runs one frame.</summary>
        public static void Tick()
        {
            DebugLogHandler.s_MainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
            Time.Advance(frameTime);
            Input.BeginFrame();
            DebugLogHandler.FlushPending();

            foreach (var op in s_Async.ToArray())
            {
                bool done;
                try { done = op.m_Poll == null || op.m_Poll(op); }
                catch (Exception e) { Debug.LogException(e); done = true; }
                if (done) { s_Async.Remove(op); op.Complete(); }
            }

            RunStarts();
            Time.s_InFixed = true;
            ForEachLive("FixedUpdate");
            CoroutineRunner.Run(CoroutineRunner.Phase.FixedUpdate);
            Time.s_InFixed = false;
            SendMouseEvents();
            ForEachLive("Update");
            CoroutineRunner.Run(CoroutineRunner.Phase.Normal);
            RunInvokes();
            Animator.Advance(Time.deltaTime);
            ForEachLive("LateUpdate");
            Renderer.RenderFrame();
            ForEachLive("OnGUI");
            CoroutineRunner.Run(CoroutineRunner.Phase.EndOfFrame);
            RunDestroys();
        }

        static GameObject s_MouseDownHit;

        /// <summary>As Unity does: when button 0 goes down, OnMouseDown to the object whose collider is under the
        /// mouse (a ray of Camera.main); then OnMouseDrag to it each frame while held and OnMouseUp when released.</summary>
        static void SendMouseEvents()
        {
            GameObject pressed = s_MouseDownHit;
            if (Input.GetMouseButtonDown(0))
            {
                Camera camera = Camera.main;
                RaycastHit hit;
                s_MouseDownHit = camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit, camera.farClipPlane) ? hit.collider.gameObject : null;
                if (s_MouseDownHit != null) s_MouseDownHit.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            }
            else if (pressed != null && !Input.GetMouseButton(0))
            {
                s_MouseDownHit = null;
                pressed.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            }
            else if (pressed != null)
                pressed.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Runs <paramref name="n"/> frames.</summary>
        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Tick(); }

        /// <summary>Runs frames until <paramref name="cond"/> is true (checked before each frame) or <paramref name="maxFrames"/> have run;
        /// sleeps 1 ms between frames so background I/O can progress. Returns whether the condition became true.</summary>
        public static bool RunUntil(Func<bool> cond, int maxFrames = 10000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond()) return true;
                Tick();
                Thread.Sleep(1);
            }
            return cond();
        }

        /// <summary>Delivers a message as Unity's UnitySendMessage does: to the active GameObject named
        /// <paramref name="objectName"/>, calling <paramref name="method"/>(text) on its components. Returns whether it was found.</summary>
        public static bool SendMessage(string objectName, string method, string text)
        {
            var go = GameObject.Find(objectName);
            if (go == null)
            {
                Debug.LogWarning("SendMessage: object " + objectName + " not found!");
                return false;
            }
            if (!Messages.Send(go, method, text ?? ""))
            {
                Debug.LogWarning("SendMessage: method " + method + " not found on " + objectName);
                return false;
            }
            return true;
        }

        /// <summary>The root objects of every scene, active or not, the DontDestroyOnLoad scene's last (as Unity's Hierarchy window lists them).</summary>
        public static List<GameObject> Roots()
        {
            var roots = new List<GameObject>();
            foreach (var s in SceneRegistry.AllScenes()) roots.AddRange(s.roots);
            return roots;
        }

        /// <summary>For tests: destroys every object and clears scenes, coroutines, timers, time and input.</summary>
        public static void Reset()
        {
            foreach (var s in SceneRegistry.AllScenes())
                foreach (var go in s.roots.ToArray())
                {
                    try { go.DestroyNow(); } catch (Exception e) { Debug.LogException(e); }
                }
            foreach (var mb in s_Behaviours.ToArray()) mb.m_Destroyed = true;
            s_Behaviours.Clear();
            s_Async.Clear();
            s_Destroys.Clear();
            s_Invokes.Clear();
            CoroutineRunner.Clear();
            SceneRegistry.Reset();
            Time.Reset();
            Input.Reset();
            s_MouseDownHit = null;
            Resources.ClearCache();
            AssetBundle.ResetAll();
            frameTime = 1f / 30f;
        }

        /// <summary>Sends OnApplicationPause(paused) to every live behaviour (as the OS pausing the app would).</summary>
        public static void SendApplicationPause(bool paused) { ForEachLive("OnApplicationPause", paused, false); }

        static void RunStarts()
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (!mb.m_Started && mb.m_Awoken && !mb.m_Destroyed && mb.isActiveAndEnabled) mb.CallStart();
        }

        static void ForEachLive(string method) { ForEachLive(method, null, true); }
        static void ForEachLive(string method, object arg, bool needStarted)
        {
            foreach (var mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || (needStarted && !mb.m_Started) || !mb.isActiveAndEnabled) continue;
                var mi = Messages.Find(mb.GetType(), method, arg == null ? 0 : 1);
                if (mi == null || mi.GetParameters().Length != (arg == null ? 0 : 1)) continue;
                Messages.Invoke(mb, mi, arg);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            s_Invokes.Add(new InvokeTimer { owner = owner, method = method, time = Time.time + Math.Max(0f, delay), rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (var t in s_Invokes) if (t.owner == (object)owner && (method == null || t.method == method)) t.dead = true;
            s_Invokes.RemoveAll(t => t.dead);
        }

        static void RunInvokes()
        {
            foreach (var t in s_Invokes.ToArray())
            {
                if (t.dead || t.time > Time.time) continue;
                if (t.owner.m_Destroyed) { t.dead = true; continue; }
                if (t.rate > 0f) t.time += t.rate; else t.dead = true;
                if (!t.owner.gameObject.activeInHierarchy) continue;
                var mi = Messages.Find(t.owner.GetType(), t.method, 0);
                if (mi == null || mi.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                    continue;
                }
                Messages.Invoke(t.owner, mi, null);
            }
            s_Invokes.RemoveAll(t => t.dead);
        }

        static void RunDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = s_Destroys.FindAll(p => p.Value <= Time.time);
                if (due.Count == 0) return;
                s_Destroys.RemoveAll(p => p.Value <= Time.time);
                foreach (var p in due)
                {
                    if (p.Key.m_Destroyed) continue;
                    try { p.Key.DestroyNow(); } catch (Exception e) { Debug.LogException(e); }
                }
            }
        }
    }
}
