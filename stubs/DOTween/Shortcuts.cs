// Stand-in for DOTween (DG.Tweening): the shortcut extension methods that tween engine objects
// (Transform, Material, UI Graphic/Image, RectTransform) and kill or control them by target.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }
        private static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v; }

        private static Tweener On(this Tweener t, object target)
        {
            t.target = target;
            return t;
        }

        // ---- Transform: position ----

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, v => target.position = Snap(v, snapping), endValue, duration).On(target);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position.y, y => { Vector3 p = target.position; p.y = Snap(y, snapping); target.position = p; }, endValue, duration).On(target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration).On(target);
        }

        // ---- Transform: rotation ----

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Rotation(target, endValue, duration, mode, false);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Rotation(target, endValue, duration, mode, true);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            // This stub turns the quaternion into Euler angles and tweens it as a Fast rotation,
            // unlike DOTween, which tweens the quaternion itself.
            return DOTween.Rotation(target, endValue.eulerAngles, duration, RotateMode.Fast, false);
        }

        // ---- Transform: scale ----

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration).On(target);
        }

        // ---- Transform: punch and shake (local values) ----

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            return DOTween.Punch(() => target.localPosition, v => target.localPosition = Snap(v, snapping), punch, duration, vibrato, elasticity).On(target);
        }

        // ---- Material ----

        // ---- control by target (Component or Material) ----
    }

    /// <summary>The UI shortcuts (DOTween's UI module).</summary>
    public static class DOTweenModuleUI
    {
        private static Tweener On(Tweener t, object target)
        {
            t.target = target;
            return t;
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return On(DOTween.To(() => target.color, c => target.color = c, endValue, duration), target);
        }
    }
}
