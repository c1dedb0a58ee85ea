// Stand-in for DOTween (DG.Tweening): Tween, Tweener and Sequence — the running animation objects.
// A tween runs on the engine's frame time (see DOTween.cs): after its delay it moves through its
// loops, applies its eased value, and calls its callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public float timeScale = 1f;
        public object target;

        public TweenCallback onPlay;
        public TweenCallback onPause;
        public TweenCallback onUpdate;
        public TweenCallback onStepComplete;
        public TweenCallback onComplete;
        public TweenCallback onKill;
        internal TweenCallback onStart;

        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.Unset;
        internal float easeOvershootOrAmplitude = 1.70158f;
        internal float easePeriod;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal bool isRelative;
        internal bool isIndependentUpdate;
        internal UpdateType updateType = UpdateType.Normal;

        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isKilled;
        internal bool startupDone;
        internal bool playedOnce;
        internal float elapsedDelay;
        internal float position;
        internal int completedLoops;
        internal Sequence sequenceParent;
        internal bool completedInParent;

        internal bool hasInfiniteLoops { get { return loops < 0; } }

        /// <summary>Duration of all loops, without the delay (infinite with infinite loops).</summary>
        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        /// <summary>Captures start values the first time the tween really runs.</summary>
        internal void Startup()
        {
            if (startupDone)
                return;
            startupDone = true;
            OnStartup();
        }

        internal virtual void OnStartup() { }

        /// <summary>Applies the tween at loop <paramref name="loopIndex"/>, <paramref name="loopT"/> (0..1) into that loop.</summary>
        internal abstract void Evaluate(float loopT, int loopIndex);

        /// <summary>Moves to <paramref name="pos"/> (seconds into the loops, no delay) and applies the value.</summary>
        internal void ApplyPosition(float pos, bool fireStepCallbacks)
        {
            float full = FullDuration;
            if (pos < 0f)
                pos = 0f;
            if (pos > full)
                pos = full;
            position = pos;
            int loopIndex;
            float loopT;
            if (duration <= 0f)
            {
                loopIndex = loops < 0 ? 0 : Math.Max(0, loops - 1);
                loopT = 1f;
            }
            else if (!float.IsInfinity(full) && pos >= full)
            {
                loopIndex = loops - 1;
                loopT = 1f;
            }
            else
            {
                loopIndex = (int)Math.Floor(pos / duration);
                loopT = (pos - loopIndex * duration) / duration;
            }
            int reached = duration <= 0f ? (loops < 0 ? 1 : loops) : (int)Math.Floor(pos / duration);
            if (loops >= 0 && reached > loops)
                reached = loops;
            if (loopType == LoopType.Yoyo && (loopIndex % 2) == 1)
                loopT = 1f - loopT;
            Evaluate(loopT, loopIndex);
            if (reached < completedLoops)
                completedLoops = reached;
            while (completedLoops < reached)
            {
                completedLoops++;
                if (fireStepCallbacks)
                    DOTween.SafeInvoke(onStepComplete);
            }
        }

        /// <summary>One frame of a top-level tween.</summary>
        internal void Tick(float dt)
        {
            if (isKilled || !isPlaying || isComplete)
                return;
            dt *= timeScale;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay)
                    return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            if (!startupDone)
                Startup();
            if (!playedOnce)
            {
                playedOnce = true;
                DOTween.SafeInvoke(onStart);
                DOTween.SafeInvoke(onPlay);
                if (isKilled || !isPlaying)
                    return;
            }
            float full = FullDuration;
            float newPos = position + dt;
            bool finished = !float.IsInfinity(full) && newPos >= full;
            ApplyPosition(finished ? full : newPos, true);
            if (isKilled)
                return;
            DOTween.SafeInvoke(onUpdate);
            if (finished && !isKilled && !isComplete)
                FinishCompletion(true);
        }

        internal void FinishCompletion(bool withCallbacks)
        {
            isComplete = true;
            isPlaying = false;
            if (withCallbacks)
                DOTween.SafeInvoke(onComplete);
            if (autoKill && !isKilled)
                DoKill();
        }

        internal void DoKill()
        {
            if (isKilled)
                return;
            isKilled = true;
            isPlaying = false;
            Sequence seq = this as Sequence;
            if (seq != null)
                seq.KillChildren();
            DOTween.SafeInvoke(onKill);
            DOTween.Unregister(this);
        }

        internal bool TargetIsDestroyed()
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return !ReferenceEquals(o, null) && o == null;
        }
    }

    /// <summary>A tween that animates one value from its start to its end.</summary>
    public abstract class Tweener : Tween
    {
        internal abstract void ApplyValue(float easedT, int loopIndex);

        internal override void Evaluate(float loopT, int loopIndex)
        {
            float eased = EaseCurves.Evaluate(easeType, loopT, easeOvershootOrAmplitude, easePeriod);
            ApplyValue(eased, loopType == LoopType.Incremental ? loopIndex : 0);
        }
    }

    /// <summary>Tweener between two values of T, read and written through a getter and a setter.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> m_Getter;
        private readonly DOSetter<T> m_Setter;
        private readonly Func<T, T, float, T> m_LerpUnclamped;
        private readonly Func<T, T, T> m_Add;
        private readonly T m_EndInput;
        private readonly bool m_HasStart;
        private T m_Start;
        private T m_End;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerpUnclamped, Func<T, T, T> add)
        {
            m_Getter = getter;
            m_Setter = setter;
            m_EndInput = endValue;
            m_LerpUnclamped = lerpUnclamped;
            m_Add = add;
            this.duration = duration;
        }

        internal override void OnStartup()
        {
            if (!m_HasStart)
                m_Start = m_Getter();
            m_End = isRelative && m_Add != null ? m_Add(m_Start, m_EndInput) : m_EndInput;
        }

        internal override void ApplyValue(float easedT, int loopIndex)
        {
            m_Setter(m_LerpUnclamped(m_Start, m_End, easedT + loopIndex));
        }
    }

    /// <summary>Rotation of a Transform, by the rules of a RotateMode.</summary>
    internal sealed class RotationTweener : Tweener
    {
        private readonly Transform m_Transform;
        private readonly bool m_Local;
        private readonly RotateMode m_Mode;
        private readonly Vector3 m_EndInput;
        private Quaternion m_StartRot;
        private Vector3 m_StartEuler;
        private Vector3 m_EndEuler;

        internal RotationTweener(Transform t, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            m_Transform = t;
            m_EndInput = endValue;
            m_Mode = mode;
            m_Local = local;
            this.duration = duration;
            target = t;
        }

        internal override void OnStartup()
        {
            m_StartRot = m_Local ? m_Transform.localRotation : m_Transform.rotation;
            m_StartEuler = m_StartRot.eulerAngles;
            m_EndEuler = m_EndInput;
            if (m_Mode == RotateMode.Fast || m_Mode == RotateMode.FastBeyond360)
            {
                if (isRelative)
                    m_EndEuler = new Vector3(m_StartEuler.x + m_EndInput.x, m_StartEuler.y + m_EndInput.y, m_StartEuler.z + m_EndInput.z);
                if (m_Mode == RotateMode.Fast)
                {
                    // Shortest way round on each axis.
                    m_EndEuler = new Vector3(
                        m_StartEuler.x + ShortestDelta(m_StartEuler.x, m_EndEuler.x),
                        m_StartEuler.y + ShortestDelta(m_StartEuler.y, m_EndEuler.y),
                        m_StartEuler.z + ShortestDelta(m_StartEuler.z, m_EndEuler.z));
                }
            }
        }

        private static float ShortestDelta(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        internal override void ApplyValue(float easedT, int loopIndex)
        {
            float k = easedT + loopIndex;
            Quaternion q;
            switch (m_Mode)
            {
                case RotateMode.LocalAxisAdd:
                    q = m_StartRot * Quaternion.Euler(m_EndInput.x * k, m_EndInput.y * k, m_EndInput.z * k);
                    break;
                case RotateMode.WorldAxisAdd:
                    q = Quaternion.Euler(m_EndInput.x * k, m_EndInput.y * k, m_EndInput.z * k) * m_StartRot;
                    break;
                default:
                    q = Quaternion.Euler(
                        m_StartEuler.x + (m_EndEuler.x - m_StartEuler.x) * k,
                        m_StartEuler.y + (m_EndEuler.y - m_StartEuler.y) * k,
                        m_StartEuler.z + (m_EndEuler.z - m_StartEuler.z) * k);
                    break;
            }
            if (m_Local)
                m_Transform.localRotation = q;
            else
                m_Transform.rotation = q;
        }
    }

    /// <summary>Punch (decaying spring-like swing) or shake (decaying random jitter) around the start value.</summary>
    internal sealed class VibrationTweener : Tweener
    {
        private readonly DOGetter<Vector3> m_Getter;
        private readonly DOSetter<Vector3> m_Setter;
        private readonly Vector3 m_Amount;
        private readonly int m_Vibrato;
        private readonly float m_Elasticity;
        private readonly bool m_Shake;
        private readonly bool m_FadeOut;
        private readonly System.Random m_Random = new System.Random();
        private Vector3 m_Base;
        private int m_Step = -1;
        private Vector3 m_ShakeDir;

        internal VibrationTweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 amount, float duration,
            int vibrato, float elasticity, bool shake, bool fadeOut)
        {
            m_Getter = getter;
            m_Setter = setter;
            m_Amount = amount;
            m_Vibrato = Math.Max(1, vibrato);
            m_Elasticity = Math.Max(0f, Math.Min(1f, elasticity));
            m_Shake = shake;
            m_FadeOut = fadeOut;
            this.duration = duration;
        }

        internal override void OnStartup()
        {
            m_Base = m_Getter();
        }

        internal override void ApplyValue(float easedT, int loopIndex)
        {
            float t = Math.Max(0f, Math.Min(1f, easedT));
            if (t >= 1f)
            {
                m_Setter(m_Base);
                return;
            }
            int swings = Math.Max(1, (int)Math.Round(m_Vibrato * Math.Max(duration, 0.0001f)));
            float k;
            Vector3 dir = m_Amount;
            if (m_Shake)
            {
                // In this stub a shake snaps to a new random offset every half swing and holds it
                // until the next one, each axis drawn between minus and plus its strength, while
                // DOTween moves in straight steps through random points it works out when the
                // shake is created.
                int step = (int)(t * swings * 2f);
                if (step != m_Step)
                {
                    m_Step = step;
                    m_ShakeDir = new Vector3(RandomSigned(), RandomSigned(), RandomSigned());
                }
                dir = new Vector3(m_Amount.x * m_ShakeDir.x, m_Amount.y * m_ShakeDir.y, m_Amount.z * m_ShakeDir.z);
                k = m_FadeOut ? 1f - t : 1f;
            }
            else
            {
                // Here a punch follows a sine wave whose backward half is scaled by the elasticity
                // and whose size shrinks linearly to zero, while DOTween moves in straight steps
                // through points of falling strength; both end on the start value.
                float s = (float)Math.Sin(2.0 * Math.PI * swings * t);
                if (s < 0f)
                    s *= m_Elasticity;
                k = s * (1f - t);
            }
            m_Setter(new Vector3(m_Base.x + dir.x * k, m_Base.y + dir.y * k, m_Base.z + dir.z * k));
        }

        private float RandomSigned()
        {
            return (float)(m_Random.NextDouble() * 2.0 - 1.0);
        }
    }

    /// <summary>Tweens and callbacks placed on one timeline.</summary>
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
        }

        private readonly List<Item> m_Items = new List<Item>();
        private float m_LastApplied = -1f;
        private int m_LastLoop;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal override void Evaluate(float loopT, int loopIndex)
        {
            if (loopIndex != m_LastLoop)
            {
                m_LastLoop = loopIndex;
                m_LastApplied = -1f;
                foreach (Item it in m_Items)
                    if (it.tween != null)
                        it.tween.completedInParent = false;
            }
            float p = EaseCurves.Evaluate(easeType, loopT, easeOvershootOrAmplitude, easePeriod) * duration;
            float prev = m_LastApplied;
            foreach (Item it in m_Items.ToArray())
            {
                if (isKilled)
                    return;
                if (it.callback != null)
                {
                    if (p >= it.start && (prev < it.start || (prev < 0f && it.start <= 0f)))
                        DOTween.SafeInvoke(it.callback);
                    continue;
                }
                Tween t = it.tween;
                if (t.isKilled || t.TargetIsDestroyed())
                    continue;
                float local = p - it.start - t.delay;
                if (local < 0f)
                    continue;
                if (!t.startupDone)
                {
                    t.Startup();
                    t.playedOnce = true;
                    DOTween.SafeInvoke(t.onStart);
                    DOTween.SafeInvoke(t.onPlay);
                }
                float full = t.hasInfiniteLoops ? t.duration : t.FullDuration;
                if (t.completedInParent && local >= full)
                    continue;
                try
                {
                    t.ApplyPosition(Math.Min(local, full), true);
                }
                catch (Exception e)
                {
                    Debug.LogError("DOTween: a tween inside a Sequence failed and was skipped: " + e);
                    t.completedInParent = true;
                    continue;
                }
                DOTween.SafeInvoke(t.onUpdate);
                if (local >= full && !t.completedInParent)
                {
                    t.completedInParent = true;
                    t.isComplete = true;
                    DOTween.SafeInvoke(t.onComplete);
                }
            }
            m_LastApplied = p;
        }

        internal void KillChildren()
        {
            foreach (Item it in m_Items)
                if (it.tween != null && !it.tween.isKilled)
                {
                    it.tween.isKilled = true;
                    DOTween.SafeInvoke(it.tween.onKill);
                }
        }
    }
}
