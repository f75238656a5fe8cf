// Stand-in for the Spine runtime's animation playback (spine-csharp AnimationStateData, AnimationState, TrackEntry,
// Event). It only keeps time: each track plays one animation (no mixing, no queued animations, no timelines) and
// raises Complete when Apply sees that the track's time passed the end of a run since the previous Apply — every
// loop when looping, once when not looping — after all tracks are checked, as the runtime's event queue does.
using System.Collections.Generic;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class Event
    {
    }

    public class AnimationStateData
    {
        public SkeletonData SkeletonData { get; private set; }

        public AnimationStateData(SkeletonData skeletonData)
        {
            SkeletonData = skeletonData;
        }
    }

    public class TrackEntry
    {
        // trackIndex is the runtime's internal field; TrackIndex reads the same value.
        public int trackIndex;
        public int TrackIndex { get { return trackIndex; } }
        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
        public float AnimationStart { get; set; }
        public float AnimationEnd { get; set; }

        internal float trackTime;
        internal float trackLast = -1;

        // True once the track time reached the end of the first run (stays true while looping).
        public bool IsComplete { get { return trackTime >= AnimationEnd - AnimationStart; } }
    }

    public class AnimationState
    {
        public AnimationStateData Data { get; private set; }
        public ExposedList<TrackEntry> Tracks { get; private set; }
        public event TrackEntryDelegate Complete;

        List<TrackEntry> completed = new List<TrackEntry>();
        bool raising;

        public AnimationState(AnimationStateData data)
        {
            Data = data;
            Tracks = new ExposedList<TrackEntry>();
        }

        public void Update(float delta)
        {
            for (int i = 0; i < Tracks.Count; i++)
            {
                if (Tracks.Items[i] != null)
                    Tracks.Items[i].trackTime += delta;
            }
        }

        public bool Apply(Skeleton skeleton)
        {
            bool applied = false;
            for (int i = 0; i < Tracks.Count; i++)
            {
                TrackEntry entry = Tracks.Items[i];
                if (entry == null)
                    continue;
                applied = true;
                float duration = entry.AnimationEnd - entry.AnimationStart;
                bool complete;
                if (entry.Loop)
                    complete = duration > 0 && entry.trackLast >= 0 && (int)(entry.trackTime / duration) > (int)(entry.trackLast / duration);
                else
                    complete = entry.trackTime >= duration && entry.trackLast < duration;
                entry.trackLast = entry.trackTime;
                if (complete)
                    completed.Add(entry);
            }
            // Handlers may change the tracks or call Apply again; their events join this same pass.
            if (!raising)
            {
                raising = true;
                for (int i = 0; i < completed.Count; i++)
                {
                    if (Complete != null)
                        Complete(completed[i]);
                }
                completed.Clear();
                raising = false;
            }
            return applied;
        }

        public void ClearTracks()
        {
            Tracks.Clear();
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            for (int i = 0; i < Data.SkeletonData.Animations.Count; i++)
            {
                if (Data.SkeletonData.Animations.Items[i].Name == animationName)
                    return SetAnimation(trackIndex, Data.SkeletonData.Animations.Items[i], loop);
            }
            throw new System.ArgumentException("Animation not found: " + animationName, "animationName");
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            TrackEntry entry = new TrackEntry();
            entry.trackIndex = trackIndex;
            entry.Animation = animation;
            entry.Loop = loop;
            entry.AnimationStart = 0;
            entry.AnimationEnd = animation.Duration;
            Tracks.EnsureCount(trackIndex + 1);
            Tracks.Items[trackIndex] = entry;
            return entry;
        }
    }
}
