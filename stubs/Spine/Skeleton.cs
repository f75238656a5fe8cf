// Stand-in for the Spine runtime's Skeleton (spine-csharp): keeps position, flip and skin; poses nothing.
namespace Spine
{
    public class Skeleton
    {
        public SkeletonData Data { get; private set; }
        public float X, Y;
        public bool FlipX;
        Skin skin;

        public Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public void SetSkin(string skinName)
        {
            for (int i = 0; i < Data.Skins.Count; i++)
            {
                if (Data.Skins.Items[i].Name == skinName)
                {
                    SetSkin(Data.Skins.Items[i]);
                    return;
                }
            }
            throw new System.ArgumentException("Skin not found: " + skinName, "skinName");
        }

        public void SetSkin(Skin newSkin)
        {
            skin = newSkin;
        }

        /// <summary>
        /// Empty in this stub, unlike Spine, which computes each bone's world transform here.
        /// </summary>
        public void UpdateWorldTransform()
        {
        }
    }
}
