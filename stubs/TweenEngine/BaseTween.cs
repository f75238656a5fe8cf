// Stand-in for the TweenEngine (Universal Tween Engine C# port) BaseTween: delay, repeats, callback and the clock
// shared by Tween and Timeline.
namespace TweenEngine
{
    public abstract class BaseTween
    {
        public const int COMPLETE = 8;

        internal float delay, duration, repeatDelay;
        internal int repeatCount;          // extra runs; -1 = forever
        internal bool yoyo, killed, completed;
        internal float time;               // clock of a started (root) object
        internal TweenCallback callback;

        /// <summary>Length including delay and repeats (infinite when repeated forever).</summary>
        internal float Full()
        {
            if (repeatCount < 0) return float.PositiveInfinity;
            return delay + duration * (repeatCount + 1) + repeatDelay * repeatCount;
        }

        /// <summary>Moves this object's own clock (0 = start of its delay) from prev to now.</summary>
        internal void Seek(float prev, float now)
        {
            float full = Full();
            if ((prev < delay && now < delay) || (prev > full && now > full)) return;
            float a = System.Math.Clamp(prev, delay, full) - delay, b = System.Math.Clamp(now, delay, full) - delay;
            int ia = Iteration(a), ib = Iteration(b);
            float wa = prev >= full ? duration : Within(a, ia), wb = now >= full ? duration : Within(b, ib);   // the end exactly, despite float sums
            if (ia == ib)
                PlayIteration(ia, wa, wb);
            else if (ib > ia)
            {
                PlayIteration(ia, wa, duration);
                for (int i = ia + 1; i < ib; i++) PlayIteration(i, 0, duration);
                PlayIteration(ib, 0, wb);
            }
            else
            {
                PlayIteration(ia, wa, 0);
                for (int i = ia - 1; i > ib; i--) PlayIteration(i, duration, 0);
                PlayIteration(ib, duration, wb);
            }
            if (!completed && now >= full)
            {
                completed = true;
                if (callback != null) callback.onEvent(COMPLETE, this);
            }
        }

        int Iteration(float t)
        {
            float period = duration + repeatDelay;
            if (period <= 0) return 0;
            int i = (int)(t / period);
            return repeatCount >= 0 ? System.Math.Min(i, repeatCount) : i;
        }

        float Within(float t, int iteration)
        {
            return System.Math.Min(t - iteration * (duration + repeatDelay), duration);
        }

        void PlayIteration(int iteration, float from, float to)
        {
            if (yoyo && iteration % 2 == 1) Play(duration - from, duration - to);
            else Play(from, to);
        }

        /// <summary>Moves one run from time `from` to time `to` (both in 0..duration).</summary>
        internal abstract void Play(float from, float to);

        internal virtual void Prepare() { }

        internal abstract bool ContainsTarget(object target);
    }

    public abstract class BaseTween<T> : BaseTween where T : BaseTween<T>
    {
        public T start(TweenManager manager)
        {
            Prepare();
            manager.Add(this);
            return (T)this;
        }

        public T Delay(float delay)
        {
            this.delay += delay;
            return (T)this;
        }

        public T setCallback(TweenCallback callback)
        {
            this.callback = callback;
            return (T)this;
        }

        public T repeat(int count, float delay)
        {
            repeatCount = count;
            repeatDelay = delay;
            yoyo = false;
            return (T)this;
        }

        public T repeatYoyo(int count, float delay)
        {
            repeat(count, delay);
            yoyo = true;
            return (T)this;
        }
    }
}
