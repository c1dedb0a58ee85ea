// Stand-in for DOTween (DG.Tweening): the easing curves, written from the usual textbook formulas.
using System;

namespace DG.Tweening
{
    internal static class EaseCurves
    {
        private const double HalfPi = Math.PI / 2.0;

        /// <summary>Eased progress for t in 0..1 (may overshoot for Back and Elastic).</summary>
        internal static float Evaluate(Ease ease, float t, float overshoot, float period)
        {
            if (ease == Ease.Unset)
                ease = DOTween.defaultEaseType == Ease.Unset ? Ease.OutQuad : DOTween.defaultEaseType;
            double x = t;
            switch (ease)
            {
                case Ease.InSine: return (float)(1.0 - Math.Cos(x * HalfPi));
                case Ease.OutSine: return (float)Math.Sin(x * HalfPi);
                case Ease.InOutSine: return (float)(-(Math.Cos(Math.PI * x) - 1.0) / 2.0);
                case Ease.InQuad: return In(x, 2);
                case Ease.OutQuad: return Out(x, 2);
                case Ease.InOutQuad: return InOut(x, 2);
                case Ease.InCubic: return In(x, 3);
                case Ease.OutCubic: return Out(x, 3);
                case Ease.InOutCubic: return InOut(x, 3);
                case Ease.InQuart: return In(x, 4);
                case Ease.OutQuart: return Out(x, 4);
                case Ease.InOutQuart: return InOut(x, 4);
                case Ease.InQuint: return In(x, 5);
                case Ease.OutQuint: return Out(x, 5);
                case Ease.InOutQuint: return InOut(x, 5);
                case Ease.InExpo: return x <= 0 ? 0f : (float)Math.Pow(2, 10 * x - 10);
                case Ease.OutExpo: return x >= 1 ? 1f : (float)(1 - Math.Pow(2, -10 * x));
                case Ease.InOutExpo:
                    if (x <= 0) return 0f;
                    if (x >= 1) return 1f;
                    return (float)(x < 0.5 ? Math.Pow(2, 20 * x - 10) / 2 : (2 - Math.Pow(2, -20 * x + 10)) / 2);
                case Ease.InCirc: return (float)(1 - Math.Sqrt(Math.Max(0, 1 - x * x)));
                case Ease.OutCirc: return (float)Math.Sqrt(Math.Max(0, 1 - (x - 1) * (x - 1)));
                case Ease.InOutCirc:
                    return (float)(x < 0.5
                        ? (1 - Math.Sqrt(Math.Max(0, 1 - 4 * x * x))) / 2
                        : (Math.Sqrt(Math.Max(0, 1 - Math.Pow(-2 * x + 2, 2))) + 1) / 2);
                case Ease.InBack:
                {
                    double s = overshoot;
                    return (float)(x * x * ((s + 1) * x - s));
                }
                case Ease.OutBack:
                {
                    double s = overshoot, y = x - 1;
                    return (float)(1 + y * y * ((s + 1) * y + s));
                }
                case Ease.InOutBack:
                {
                    double s = overshoot * 1.525;
                    return (float)(x < 0.5
                        ? (Math.Pow(2 * x, 2) * ((s + 1) * 2 * x - s)) / 2
                        : (Math.Pow(2 * x - 2, 2) * ((s + 1) * (x * 2 - 2) + s) + 2) / 2);
                }
                // The elastic curves in this stub use a fixed period and ignore the overshoot and
                // period arguments, unlike DOTween, which shapes them from the amplitude and
                // period given.
                case Ease.InElastic:
                {
                    if (x <= 0) return 0f;
                    if (x >= 1) return 1f;
                    return (float)(-Math.Pow(2, 10 * x - 10) * Math.Sin((x * 10 - 10.75) * (2 * Math.PI / 3)));
                }
                case Ease.OutElastic:
                {
                    if (x <= 0) return 0f;
                    if (x >= 1) return 1f;
                    return (float)(Math.Pow(2, -10 * x) * Math.Sin((x * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
                }
                case Ease.InOutElastic:
                {
                    if (x <= 0) return 0f;
                    if (x >= 1) return 1f;
                    double c = 2 * Math.PI / 4.5;
                    return (float)(x < 0.5
                        ? -(Math.Pow(2, 20 * x - 10) * Math.Sin((20 * x - 11.125) * c)) / 2
                        : (Math.Pow(2, -20 * x + 10) * Math.Sin((20 * x - 11.125) * c)) / 2 + 1);
                }
                case Ease.InBounce: return (float)(1 - BounceOut(1 - x));
                case Ease.OutBounce: return (float)BounceOut(x);
                case Ease.InOutBounce:
                    return (float)(x < 0.5 ? (1 - BounceOut(1 - 2 * x)) / 2 : (1 + BounceOut(2 * x - 1)) / 2);
                case Ease.INTERNAL_Zero:
                    return 1f;
                // INTERNAL_Custom also lands here and plays linearly in this stub, unlike DOTween,
                // which evaluates the custom curve passed to SetEase.
                default:
                    // Linear, and the Flash eases which the stand-in plays linearly.
                    return t;
            }
        }

        private static float In(double x, int p) { return (float)Math.Pow(x, p); }
        private static float Out(double x, int p) { return (float)(1 - Math.Pow(1 - x, p)); }

        private static float InOut(double x, int p)
        {
            return (float)(x < 0.5 ? Math.Pow(2, p - 1) * Math.Pow(x, p) : 1 - Math.Pow(-2 * x + 2, p) / 2);
        }

        private static double BounceOut(double x)
        {
            const double n = 7.5625, d = 2.75;
            if (x < 1 / d) return n * x * x;
            if (x < 2 / d) { x -= 1.5 / d; return n * x * x + 0.75; }
            if (x < 2.5 / d) { x -= 2.25 / d; return n * x * x + 0.9375; }
            x -= 2.625 / d;
            return n * x * x + 0.984375;
        }
    }
}
