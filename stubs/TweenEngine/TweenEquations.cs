// Stand-in for the TweenEngine (Universal Tween Engine C# port) easing equations: the Penner equations the game names.
using System;

namespace TweenEngine
{
    public abstract class TweenEquation
    {
        /// <summary>Eased progress for t in 0..1.</summary>
        public abstract float compute(float t);
    }

    /// <summary>
    /// Only these equations exist here, while the engine also offers Quad, Cubic, Expo and others,
    /// plus settable amplitude, period and overshoot.
    /// </summary>
    public static class TweenEquations
    {
        sealed class Equation : TweenEquation
        {
            readonly Func<float, float> f;
            public Equation(Func<float, float> f) { this.f = f; }
            public override float compute(float t) { return f(t); }
        }

        const float Back = 1.70158f;

        public static readonly TweenEquation easeNone = new Equation(t => t);
        public static readonly TweenEquation easeInSine = new Equation(t => 1 - MathF.Cos(t * MathF.PI / 2));
        public static readonly TweenEquation easeInBack = new Equation(t => t * t * ((Back + 1) * t - Back));
        public static readonly TweenEquation easeOutBack = new Equation(t => { t -= 1; return t * t * ((Back + 1) * t + Back) + 1; });
        public static readonly TweenEquation easeOutBounce = new Equation(Bounce);
        public static readonly TweenEquation easeOutElastic = new Equation(t =>
            t <= 0 ? 0 : t >= 1 ? 1 : MathF.Pow(2, -10 * t) * MathF.Sin((t - 0.075f) * 2 * MathF.PI / 0.3f) + 1);
        public static readonly TweenEquation easeInOutElastic = new Equation(t =>
        {
            if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
            t = t * 2 - 1;
            float wave = MathF.Sin((t - 0.1125f) * 2 * MathF.PI / 0.45f);
            return t < 0 ? -0.5f * MathF.Pow(2, 10 * t) * wave : 0.5f * MathF.Pow(2, -10 * t) * wave + 1;
        });

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
