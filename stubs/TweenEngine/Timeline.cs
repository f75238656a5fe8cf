// Stand-in for the TweenEngine (Universal Tween Engine C# port) Timeline: runs tweens one after another (sequence)
// or together (parallel), with nested begin.../end() groups. Builder calls always return the outer timeline.
using System.Collections.Generic;

namespace TweenEngine
{
    public sealed class Timeline : BaseTween<Timeline>
    {
        readonly bool sequence;
        readonly List<BaseTween> children = new List<BaseTween>();
        readonly List<float> offsets = new List<float>();
        Timeline parent, current;

        Timeline(bool sequence)
        {
            this.sequence = sequence;
            current = this;
        }

        public static Timeline createSequence() { return new Timeline(true); }

        public static Timeline createParallel() { return new Timeline(false); }

        public Timeline beginSequence() { return Begin(true); }

        public Timeline beginParallel() { return Begin(false); }

        Timeline Begin(bool sequence)
        {
            Timeline group = new Timeline(sequence) { parent = current };
            current.children.Add(group);
            current = group;
            return this;
        }

        public Timeline end()
        {
            // An end() with no open group is ignored here, while the engine throws.
            current = current.parent ?? current;
            return this;
        }

        /// <summary>
        /// The engine throws when a timeline is changed after start(), and this stub has no such
        /// check.
        /// </summary>
        public Timeline push(Tween tween)
        {
            current.children.Add(tween);
            return this;
        }

        /// <summary>Places the children on this timeline's clock and sets its duration.</summary>
        internal override void Prepare()
        {
            float length = 0;
            offsets.Clear();
            foreach (BaseTween child in children)
            {
                child.Prepare();
                offsets.Add(sequence ? length : 0);
                length = sequence ? length + child.Full() : System.Math.Max(length, child.Full());
            }
            duration = length;
        }

        internal override void Play(float from, float to)
        {
            if (to >= from)
                for (int i = 0; i < children.Count; i++) children[i].Seek(from - offsets[i], to >= duration ? float.PositiveInfinity : to - offsets[i]);
            else
                for (int i = children.Count - 1; i >= 0; i--) children[i].Seek(from - offsets[i], to - offsets[i]);
        }

        internal override bool ContainsTarget(object target)
        {
            return children.Exists(child => child.ContainsTarget(target));
        }
    }
}
