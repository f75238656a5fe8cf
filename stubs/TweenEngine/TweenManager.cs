// Stand-in for the TweenEngine (Universal Tween Engine C# port) TweenManager: advances every started tween/timeline.
using System.Collections.Generic;

namespace TweenEngine
{
    public class TweenManager
    {
        readonly List<BaseTween> objects = new List<BaseTween>();

        internal void Add(BaseTween tween)
        {
            objects.Add(tween);
        }

        /// <summary>Advances everything started here by `seconds`; finished and killed objects are dropped.</summary>
        public void update(float seconds)
        {
            foreach (BaseTween tween in objects.ToArray())
            {
                if (tween.killed) continue;
                float prev = tween.time;
                tween.time += seconds;
                tween.Seek(prev, tween.time);
            }
            objects.RemoveAll(tween => tween.killed || tween.completed);
        }

        /// <summary>Stops (without callback) every tween or timeline that moves this target.</summary>
        public void killTarget(object target)
        {
            foreach (BaseTween tween in objects)
                if (tween.ContainsTarget(target)) tween.killed = true;
        }
    }
}
