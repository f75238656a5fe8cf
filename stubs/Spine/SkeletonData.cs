// Stand-in for the Spine runtime's setup-pose data (spine-csharp SkeletonData, Animation, Skin, BoneData):
// only animation names/durations, skin names and root bone values are kept; nothing is posed or drawn.
namespace Spine
{
    public class SkeletonData
    {
        public ExposedList<Animation> Animations = new ExposedList<Animation>();
        public ExposedList<Skin> Skins = new ExposedList<Skin>();
        public ExposedList<BoneData> Bones = new ExposedList<BoneData>();
    }

    public class Animation
    {
        public string Name;
        public float Duration;

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }
    }

    public class Skin
    {
        public string Name;

        public Skin(string name)
        {
            Name = name;
        }
    }

    public class BoneData
    {
        // Lower-case fields are the runtime's internal fields; the properties read and write the same values.
        public float rotation, scaleX = 1, scaleY = 1;

        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float ScaleX { get { return scaleX; } set { scaleX = value; } }
        public float ScaleY { get { return scaleY; } set { scaleY = value; } }
    }
}
