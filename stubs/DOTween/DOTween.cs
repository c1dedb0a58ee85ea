// Stand-in for DOTween (DG.Tweening): the DOTween static class — settings, the list of running
// tweens, and the hidden driver object that advances them once per engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static readonly string Version = "stand-in";

        public static bool useSafeMode = true;
        public static bool showUnityEditorReport;
        public static float timeScale = 1f;
        public static bool useSmoothDeltaTime;
        public static float maxSmoothUnscaledTime = 0.15f;
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
        public static bool drawGizmos = true;
        public static UpdateType defaultUpdateType = UpdateType.Normal;
        public static bool defaultTimeScaleIndependent;
        public static AutoPlay defaultAutoPlay = AutoPlay.All;
        public static bool defaultAutoKill = true;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static bool defaultRecyclable;
        public static Ease defaultEaseType = Ease.OutQuad;
        public static float defaultEaseOvershootOrAmplitude = 1.70158f;
        public static float defaultEasePeriod;

        private static readonly List<Tween> s_Tweens = new List<Tween>();
        private static DOTweenDriver s_Driver;
        private static bool s_Initialized;

        private sealed class InitResult : IDOTweenInit
        {
            public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity)
            {
                SetTweensCapacity(tweenersCapacity, sequencesCapacity);
                return this;
            }
        }

        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            if (recycleAllByDefault.HasValue)
                defaultRecyclable = recycleAllByDefault.Value;
            if (useSafeMode.HasValue)
                DOTween.useSafeMode = useSafeMode.Value;
            if (logBehaviour.HasValue)
                DOTween.logBehaviour = logBehaviour.Value;
            s_Initialized = true;
            EnsureDriver();
            return new InitResult();
        }

        /// <summary>Capacity is only a hint in DOTween; the stand-in's list grows as needed.</summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
            if (s_Tweens.Capacity < tweenersCapacity + sequencesCapacity)
                s_Tweens.Capacity = tweenersCapacity + sequencesCapacity;
        }

        // ---- running list and driver ----

        private static void EnsureDriver()
        {
            if (s_Driver != null)
                return;
            var go = new GameObject("[DOTween]");
            go.hideFlags = HideFlags.HideAndDontSave;
            UnityEngine.Object.DontDestroyOnLoad(go);
            s_Driver = go.AddComponent<DOTweenDriver>();
        }

        /// <summary>
        /// The driver goes away only when the engine is torn down (or reset between tests): every
        /// tween is dropped without callbacks, as DOTween does when the application quits.
        /// </summary>
        internal static void DriverDestroyed(DOTweenDriver driver)
        {
            if (!ReferenceEquals(driver, s_Driver))
                return;
            s_Driver = null;
            foreach (Tween t in s_Tweens.ToArray())
            {
                t.isKilled = true;
                t.isPlaying = false;
            }
            s_Tweens.Clear();
        }

        internal static void Register(Tween t)
        {
            if (!s_Initialized)
                Init();
            EnsureDriver();
            t.isPlaying = defaultAutoPlay == AutoPlay.All
                || (defaultAutoPlay == AutoPlay.AutoPlayTweeners && t is Tweener)
                || (defaultAutoPlay == AutoPlay.AutoPlaySequences && t is Sequence);
            t.autoKill = defaultAutoKill;
            t.loopType = defaultLoopType;
            t.updateType = defaultUpdateType;
            t.isIndependentUpdate = defaultTimeScaleIndependent;
            t.easeOvershootOrAmplitude = defaultEaseOvershootOrAmplitude;
            t.easePeriod = defaultEasePeriod;
            s_Tweens.Add(t);
        }

        internal static void Unregister(Tween t)
        {
            s_Tweens.Remove(t);
        }

        /// <summary>Advances the top-level tweens of one update kind by one frame.</summary>
        internal static void Step(UpdateType kind, float deltaTime, float unscaledDeltaTime)
        {
            if (s_Tweens.Count == 0)
                return;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.isKilled || t.sequenceParent != null || t.updateType != kind)
                    continue;
                if (t.TargetIsDestroyed())
                {
                    t.DoKill();
                    continue;
                }
                float dt = t.isIndependentUpdate ? unscaledDeltaTime : deltaTime * timeScale;
                try
                {
                    t.Tick(dt);
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode does: a tween whose target went away is killed, not rethrown.
                    Debug.LogWarning("DOTween: a tween failed while updating and was killed: " + e);
                    t.DoKill();
                }
            }
        }

        internal static void SafeInvoke(TweenCallback cb)
        {
            if (cb == null)
                return;
            if (!useSafeMode)
            {
                cb();
                return;
            }
            try
            {
                cb();
            }
            catch (Exception e)
            {
                Debug.LogError("DOTween: an error inside a tween callback was caught: " + e);
            }
        }

        /// <summary>Advances the tweens that use UpdateType.Manual.</summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            Step(UpdateType.Manual, deltaTime, unscaledDeltaTime);
        }

        // ---- creation ----

        private static Tweener Make<T>(ValueTweener<T> t)
        {
            Register(t);
            return t;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(new ValueTweener<float>(getter, setter, endValue, duration, Lerp.Float, (a, b) => a + b));
        }

        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
        {
            return Make(new ValueTweener<double>(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k, (a, b) => a + b));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Make(new ValueTweener<int>(getter, setter, endValue, duration, (a, b, k) => (int)Math.Round(a + (b - a) * (double)k), (a, b) => a + b));
        }

        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            return Make(new ValueTweener<long>(getter, setter, endValue, duration, (a, b, k) => (long)Math.Round(a + (b - a) * (double)k), (a, b) => a + b));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Make(new ValueTweener<Vector2>(getter, setter, endValue, duration, Lerp.V2, Lerp.AddV2));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(new ValueTweener<Vector3>(getter, setter, endValue, duration, Lerp.V3, Lerp.AddV3));
        }

        public static Tweener To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration)
        {
            return Make(new ValueTweener<Vector4>(getter, setter, endValue, duration, Lerp.V4, Lerp.AddV4));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Make(new ValueTweener<Color>(getter, setter, endValue, duration, Lerp.Col, Lerp.AddCol));
        }

        /// <summary>A "virtual" tween: calls setter with values from startValue to endValue.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Make(new ValueTweener<float>(setter, startValue, endValue, duration, Lerp.Float, (a, b) => a + b));
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return Make(new ValueTweener<float>(() => getter().a, a => { Color c = getter(); c.a = a; setter(c); }, endValue, duration, Lerp.Float, (a, b) => a + b));
        }

        public static Tweener Punch(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 direction, float duration, int vibrato = 10, float elasticity = 1f)
        {
            var t = new VibrationTweener(getter, setter, direction, duration, vibrato, elasticity, false, true);
            Register(t);
            return t;
        }

        public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength = 3f, int vibrato = 10, float randomness = 90f, bool ignoreZAxis = true, bool fadeOut = true)
        {
            Vector3 s = new Vector3(strength, strength, ignoreZAxis ? 0f : strength);
            return Shake(getter, setter, duration, s, vibrato, randomness, fadeOut);
        }

        public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            var t = new VibrationTweener(getter, setter, strength, duration, vibrato, 1f, true, fadeOut);
            Register(t);
            return t;
        }

        internal static Tweener Rotation(Transform t, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            var tw = new RotationTweener(t, endValue, duration, mode, local);
            Register(tw);
            return tw;
        }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Register(s);
            return s;
        }

        // ---- control by target or id ----

        private static bool Matches(Tween t, object targetOrId)
        {
            if (targetOrId == null)
                return false;
            if (t.target != null && t.target.Equals(targetOrId))
                return true;
            if (t.id != null && t.id.Equals(targetOrId))
                return true;
            if (t.stringId != null && targetOrId is string s && t.stringId == s)
                return true;
            return targetOrId is int i && t.intId == i && t.intId != -1;
        }

        private static List<Tween> Find(object targetOrId)
        {
            var found = new List<Tween>();
            foreach (Tween t in s_Tweens.ToArray())
                if (!t.isKilled && t.sequenceParent == null && (targetOrId == null || Matches(t, targetOrId)))
                    found.Add(t);
            return found;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            var found = Find(targetOrId);
            foreach (Tween t in found)
                t.Kill(complete);
            return found.Count;
        }

        public static int KillAll(bool complete = false)
        {
            var found = Find(null);
            foreach (Tween t in found)
                t.Kill(complete);
            return found.Count;
        }

        public static int KillAll(bool complete, params object[] idsOrTargetsToExclude)
        {
            int n = 0;
            foreach (Tween t in Find(null))
            {
                bool keep = false;
                if (idsOrTargetsToExclude != null)
                    foreach (object o in idsOrTargetsToExclude)
                        if (Matches(t, o)) { keep = true; break; }
                if (keep)
                    continue;
                t.Kill(complete);
                n++;
            }
            return n;
        }

        public static int Pause(object targetOrId) { return ForEach(targetOrId, t => t.Pause()); }
        public static int PauseAll() { return ForEach(null, t => t.Pause()); }
        public static int Play(object targetOrId) { return ForEach(targetOrId, t => t.Play()); }
        public static int PlayAll() { return ForEach(null, t => t.Play()); }
        public static int Restart(object targetOrId, bool includeDelay = true, float changeDelayTo = -1f) { return ForEach(targetOrId, t => t.Restart(includeDelay, changeDelayTo)); }
        public static int RestartAll(bool includeDelay = true) { return ForEach(null, t => t.Restart(includeDelay)); }
        public static int Rewind(object targetOrId, bool includeDelay = true) { return ForEach(targetOrId, t => t.Rewind(includeDelay)); }
        public static int RewindAll(bool includeDelay = true) { return ForEach(null, t => t.Rewind(includeDelay)); }
        public static int Complete(object targetOrId, bool withCallbacks = false) { return ForEach(targetOrId, t => t.Complete(withCallbacks)); }
        public static int CompleteAll(bool withCallbacks = false) { return ForEach(null, t => t.Complete(withCallbacks)); }
        public static int TogglePause(object targetOrId) { return ForEach(targetOrId, t => t.TogglePause()); }
        public static int TogglePauseAll() { return ForEach(null, t => t.TogglePause()); }

        private static int ForEach(object targetOrId, Action<Tween> action)
        {
            var found = Find(targetOrId);
            foreach (Tween t in found)
                action(t);
            return found.Count;
        }

        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
        {
            foreach (Tween t in Find(targetOrId))
                if (!alsoCheckIfIsPlaying || t.isPlaying)
                    return true;
            return false;
        }

        public static int TotalPlayingTweens()
        {
            int n = 0;
            foreach (Tween t in Find(null))
                if (t.isPlaying)
                    n++;
            return n;
        }

        public static List<Tween> PlayingTweens()
        {
            var list = new List<Tween>();
            foreach (Tween t in Find(null))
                if (t.isPlaying)
                    list.Add(t);
            return list;
        }

        public static List<Tween> TweensByTarget(object target, bool playingOnly = false)
        {
            var list = new List<Tween>();
            foreach (Tween t in Find(target))
                if (!playingOnly || t.isPlaying)
                    list.Add(t);
            return list.Count > 0 ? list : null;
        }

        /// <summary>Kills every tween (without callbacks) and, with destroy, removes the driver object.</summary>
        public static void Clear(bool destroy = false)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                t.isKilled = true;
                t.isPlaying = false;
            }
            s_Tweens.Clear();
            if (destroy && s_Driver != null)
            {
                UnityEngine.Object.Destroy(s_Driver.gameObject);
                s_Driver = null;
            }
        }
    }

    /// <summary>The hidden component that drives the tweens from the engine's frame loop.</summary>
    internal sealed class DOTweenDriver : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
        }

        private void LateUpdate()
        {
            DOTween.Step(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime);
        }

        private void FixedUpdate()
        {
            DOTween.Step(UpdateType.Fixed, Time.fixedDeltaTime, Time.fixedDeltaTime);
        }

        private void OnDestroy()
        {
            DOTween.DriverDestroyed(this);
        }
    }

    /// <summary>Unclamped interpolation and addition for the tweened value types.</summary>
    internal static class Lerp
    {
        internal static float Float(float a, float b, float k) { return a + (b - a) * k; }
        internal static Vector2 V2(Vector2 a, Vector2 b, float k) { return new Vector2(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k); }
        internal static Vector3 V3(Vector3 a, Vector3 b, float k) { return new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k); }
        internal static Vector4 V4(Vector4 a, Vector4 b, float k) { return new Vector4(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k, a.w + (b.w - a.w) * k); }
        internal static Color Col(Color a, Color b, float k) { return new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k); }
        internal static Vector2 AddV2(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        internal static Vector3 AddV3(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        internal static Vector4 AddV4(Vector4 a, Vector4 b) { return new Vector4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w); }
        internal static Color AddCol(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
    }
}
