// Stand-in for DOTween (DG.Tweening): the DOTween static class — settings, the list of running
// tweens, and the hidden driver object that advances them once per engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static bool useSafeMode = true;
        public static float timeScale = 1f;
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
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

        /// <summary>
        /// A repeated Init in this stub applies its arguments again, unlike DOTween, which ignores
        /// a second Init and returns the instance it already set up.
        /// </summary>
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
            // The driver object is hidden and not saved in this stub, unlike DOTween, whose
            // [DOTween] object shows in the scene hierarchy while playing.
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
                // This stub catches and kills a failing tween even when useSafeMode is false,
                // unlike DOTween, which lets the exception through when safe mode is off.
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

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(new ValueTweener<Vector3>(getter, setter, endValue, duration, Lerp.V3, Lerp.AddV3));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Make(new ValueTweener<Color>(getter, setter, endValue, duration, Lerp.Col, Lerp.AddCol));
        }

        public static Tweener Punch(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 direction, float duration, int vibrato = 10, float elasticity = 1f)
        {
            var t = new VibrationTweener(getter, setter, direction, duration, vibrato, elasticity, false, true);
            Register(t);
            return t;
        }

        internal static Tweener Rotation(Transform t, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            var tw = new RotationTweener(t, endValue, duration, mode, local);
            Register(tw);
            return tw;
        }

        // ---- control by target or id ----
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
        internal static Vector3 V3(Vector3 a, Vector3 b, float k) { return new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k); }
        internal static Color Col(Color a, Color b, float k) { return new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k); }
        internal static Vector3 AddV3(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        internal static Color AddCol(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
    }
}
