// Stand-in for DOTween (DG.Tweening): the chained settings (SetEase, OnComplete, Append...) and the
// controls (Play, Pause, Kill...) of a tween.
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null && !t.isKilled) t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            if (t != null && !t.isKilled) t.id = objectId;
            return t;
        }

        public static T SetId<T>(this T t, string stringId) where T : Tween
        {
            if (t != null && !t.isKilled) { t.stringId = stringId; t.id = stringId; }
            return t;
        }

        public static T SetId<T>(this T t, int intId) where T : Tween
        {
            if (t != null && !t.isKilled) { t.intId = intId; t.id = intId; }
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null && !t.isKilled) t.target = target;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t == null || t.isKilled || t.startupDone) return t;
            t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || t.isKilled || t.startupDone) return t;
            t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && !t.isKilled) t.easeType = ease;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            if (t != null && !t.isKilled) { t.easeType = ease; t.easeOvershootOrAmplitude = overshoot; }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            if (t != null && !t.isKilled) { t.easeType = ease; t.easeOvershootOrAmplitude = amplitude; t.easePeriod = period; }
            return t;
        }

        public static T SetRecyclable<T>(this T t, bool recyclable = true) where T : Tween
        {
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && !t.isKilled) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween
        {
            if (t != null && !t.isKilled) { t.updateType = updateType; t.isIndependentUpdate = isIndependentUpdate; }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || t.isKilled || t.startupDone) return t;
            t.delay = Math.Max(0f, delay);
            return t;
        }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (t == null || t.isKilled || t.startupDone) return t;
            t.isRelative = isRelative;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onStart = action;
            return t;
        }

        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onPlay = action;
            return t;
        }

        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onPause = action;
            return t;
        }

        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onRewind = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onUpdate = action;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onStepComplete = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onKill = action;
            return t;
        }

        // ---- Sequence building ----

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null) s.DoAppend(t);
            return s;
        }

        public static Sequence Prepend(this Sequence s, Tween t)
        {
            if (s != null) s.DoPrepend(t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null) s.DoJoin(t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s != null) s.DoInsert(Math.Max(0f, atPosition), t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null) s.DoAppendInterval(interval);
            return s;
        }

        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            if (s != null) s.DoPrependInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && callback != null) s.DoInsertCallback(s.duration, callback);
            return s;
        }

        public static Sequence PrependCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && callback != null) s.DoPrependCallback(callback);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (s != null && callback != null) s.DoInsertCallback(Math.Max(0f, atPosition), callback);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t == null || t.isKilled || t.sequenceParent != null || t.isComplete) return t;
            if (!t.isPlaying)
            {
                t.isPlaying = true;
                if (t.playedOnce)
                    DOTween.SafeInvoke(t.onPlay);
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t == null || t.isKilled || t.sequenceParent != null) return t;
            if (t.isPlaying)
            {
                t.isPlaying = false;
                DOTween.SafeInvoke(t.onPause);
            }
            return t;
        }

        public static void TogglePause(this Tween t)
        {
            if (t == null || t.isKilled) return;
            if (t.isPlaying) t.Pause(); else t.Play();
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.isKilled || t.sequenceParent != null) return;
            if (complete)
                t.Complete(true);
            t.DoKill();
        }

        public static void Complete(this Tween t)
        {
            t.Complete(false);
        }

        /// <summary>Jumps to the end (not for infinite loops); fires OnComplete when asked to.</summary>
        public static void Complete(this Tween t, bool withCallbacks)
        {
            if (t == null || t.isKilled || t.sequenceParent != null || t.hasInfiniteLoops || t.isComplete) return;
            t.Startup();
            t.elapsedDelay = t.delay;
            t.playedOnce = true;
            t.ApplyPosition(t.FullDuration, withCallbacks);
            if (withCallbacks)
                DOTween.SafeInvoke(t.onUpdate);
            if (!t.isKilled)
                t.FinishCompletion(withCallbacks);
        }

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t == null || t.isKilled || t.sequenceParent != null) return;
            bool moved = t.position > 0f || t.isComplete;
            if (t.startupDone)
            {
                t.OnRewound();
                t.ApplyPosition(0f, false);
            }
            t.position = 0f;
            t.completedLoops = 0;
            t.isComplete = false;
            t.isPlaying = false;
            if (includeDelay)
                t.elapsedDelay = 0f;
            if (moved)
                DOTween.SafeInvoke(t.onRewind);
        }

        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f)
        {
            if (t == null || t.isKilled || t.sequenceParent != null) return;
            if (changeDelayTo >= 0f)
                t.delay = changeDelayTo;
            t.Rewind(includeDelay);
            t.isPlaying = true;
        }

        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (t == null || t.isKilled || t.sequenceParent != null) return;
            t.Startup();
            t.elapsedDelay = t.delay;
            t.playedOnce = true;
            float full = t.FullDuration;
            if (to > full) to = full;
            t.isComplete = false;
            t.ApplyPosition(to, false);
            t.isPlaying = andPlay;
            if (!float.IsInfinity(full) && to >= full)
                t.FinishCompletion(true);
        }

        public static bool IsActive(this Tween t) { return t != null && !t.isKilled; }
        public static bool IsPlaying(this Tween t) { return t != null && !t.isKilled && t.isPlaying; }
        public static bool IsComplete(this Tween t) { return t != null && !t.isKilled && t.isComplete; }
        public static bool IsInitialized(this Tween t) { return t != null && t.startupDone; }
        public static bool IsBackwards(this Tween t) { return t != null && t.isBackwards; }
        public static int CompletedLoops(this Tween t) { return t == null ? 0 : t.completedLoops; }
        public static float Delay(this Tween t) { return t == null ? 0f : t.delay; }
        public static int Loops(this Tween t) { return t == null ? 0 : t.loops; }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            return includeLoops ? t.FullDuration : t.duration;
        }

        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            if (includeLoops || t.duration <= 0f) return t.position;
            float p = t.position % t.duration;
            return p == 0f && t.position > 0f ? t.duration : p;
        }

        public static float ElapsedPercentage(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            float d = t.Duration(includeLoops);
            if (d <= 0f || float.IsInfinity(d)) return 0f;
            return t.Elapsed(includeLoops) / d;
        }
    }
}
