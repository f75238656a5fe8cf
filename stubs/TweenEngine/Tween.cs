// Stand-in for the TweenEngine (Universal Tween Engine C# port) Tween: moves the values an accessor reads from a
// target to given values (optionally along waypoints, as a Catmull-Rom path) with an easing equation.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TweenEngine
{
    public sealed class Tween : BaseTween<Tween>
    {
        static readonly Dictionary<Type, (object accessor, MethodInfo get, MethodInfo set)> accessors = new Dictionary<Type, (object, MethodInfo, MethodInfo)>();

        object target_object;
        int type;
        TweenEquation equation = TweenEquations.easeNone;
        float[] targets = new float[0];
        bool relative;
        readonly List<float[]> waypoints = new List<float[]>();

        // Filled when the tween begins (after its delay, or when its turn in a timeline comes).
        (object accessor, MethodInfo get, MethodInfo set) access;
        float[] values, startValues, endValues;
        int count = -1;

        public static void registerAccessor(Type someClass, object defaultAccessor)
        {
            foreach (Type i in defaultAccessor.GetType().GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(TweenAccessor<>))
                    accessors[someClass] = (defaultAccessor, i.GetMethod("getValues"), i.GetMethod("setValues"));
        }

        /// <summary>Waypoint lists grow as needed, so the limit is not kept.</summary>
        public static void setWaypointsLimit(int limit) { }

        public static Tween to(object target, int tweenType, float duration)
        {
            return new Tween { target_object = target, type = tweenType, duration = duration };
        }

        /// <summary>A tween of no duration: applies its target values once started.</summary>
        public static Tween set(object target, int tweenType)
        {
            return to(target, tweenType, 0);
        }

        public Tween target(params float[] targetValues)
        {
            targets = targetValues;
            relative = false;
            return this;
        }

        public Tween targetRelative(params float[] targetValues)
        {
            targets = targetValues;
            relative = true;
            return this;
        }

        public Tween waypoint(params float[] targetValues)
        {
            waypoints.Add(targetValues);
            return this;
        }

        public Tween ease(TweenEquation easeEquation)
        {
            equation = easeEquation ?? TweenEquations.easeNone;
            return this;
        }

        internal override bool ContainsTarget(object target)
        {
            return target_object == target;
        }

        internal override void Play(float from, float at)
        {
            if (count < 0) Begin();
            float t = equation.compute(duration > 0 ? at / duration : 1);
            for (int i = 0; i < count; i++)
                values[i] = at >= duration ? endValues[i] : waypoints.Count == 0 ? startValues[i] + (endValues[i] - startValues[i]) * t : Path(i, t);
            access.set.Invoke(access.accessor, new object[] { target_object, type, values });
        }

        /// <summary>Reads the start values; values without a given target keep their start value.</summary>
        void Begin()
        {
            Type t = target_object.GetType();
            while (!accessors.ContainsKey(t)) t = t.BaseType;   // an unregistered type is a programming error
            access = accessors[t];
            values = new float[16];
            count = (int)access.get.Invoke(access.accessor, new object[] { target_object, type, values });
            startValues = new float[count];
            endValues = new float[count];
            for (int i = 0; i < count; i++)
            {
                startValues[i] = values[i];
                endValues[i] = i >= targets.Length ? values[i] : relative ? values[i] + targets[i] : targets[i];
            }
        }

        /// <summary>Value i on the Catmull-Rom path start, waypoints..., end at t (0..1).</summary>
        float Path(int i, float t)
        {
            int n = waypoints.Count + 2;
            float Point(int k)
            {
                k = Math.Clamp(k, 0, n - 1);
                if (k == 0) return startValues[i];
                if (k == n - 1) return endValues[i];
                float[] w = waypoints[k - 1];
                return i < w.Length ? w[i] : startValues[i];
            }
            int s = Math.Clamp((int)MathF.Floor(t * (n - 1)), 0, n - 2);
            float u = t * (n - 1) - s;
            float p0 = Point(s - 1), p1 = Point(s), p2 = Point(s + 1), p3 = Point(s + 2);
            float m1 = (p2 - p0) * 0.5f, m2 = (p3 - p1) * 0.5f;
            float u2 = u * u, u3 = u2 * u;
            return (2 * u3 - 3 * u2 + 1) * p1 + (-2 * u3 + 3 * u2) * p2 + (u3 - 2 * u2 + u) * m1 + (u3 - u2) * m2;
        }
    }
}
