// Stand-in for DOTween (DG.Tweening): the chained settings (SetEase, OnComplete, Append...) and the
// controls (Play, Pause, Kill...) of a tween.
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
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

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && !t.isKilled) t.onComplete = action;
            return t;
        }

        // ---- Sequence building ----
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            // A null, killed or nested tween is returned here without any message; DOTween also
            // leaves such tweens alone, but it can log a warning about them, depending on its log
            // behaviour.
            if (t == null || t.isKilled || t.sequenceParent != null) return t;
            if (t.isPlaying)
            {
                t.isPlaying = false;
                DOTween.SafeInvoke(t.onPause);
            }
            return t;
        }
    }
}
