// Stand-in for the Spine runtime's loaders (spine-csharp Atlas, TextureLoader, SkeletonJson; spine-xna XnaTextureLoader).
// No .atlas files are shipped: Atlas only keeps its path. SkeletonJson reads the skeleton JSON from the Assets folder
// beside the program and keeps bones, skin names and each animation's name and duration (file order).
using System;
using System.IO;
using System.Text.Json;
using Microsoft.Xna.Framework.Graphics;

namespace Spine
{
    public interface TextureLoader
    {
    }

    public class XnaTextureLoader : TextureLoader
    {
        public XnaTextureLoader(GraphicsDevice device)
        {
        }
    }

    public class Atlas
    {
        string path;

        /// <summary>
        /// Only the path is kept, whereas the Spine Atlas constructor reads the atlas file and
        /// loads its page textures through the loader.
        /// </summary>
        public Atlas(string path, TextureLoader textureLoader)
        {
            this.path = path;
        }
    }

    public class SkeletonJson
    {
        public float Scale = 1;

        public SkeletonJson(Atlas atlas)
        {
        }

        /// <summary>
        /// Scale is never read here, while Spine multiplies bone positions, bone lengths and
        /// attachment sizes by it as it loads.
        /// </summary>
        public SkeletonData ReadSkeletonData(string path)
        {
            SkeletonData data = new SkeletonData();
            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", path))))
            {
                JsonElement root = document.RootElement, element;
                if (root.TryGetProperty("bones", out element))
                {
                    foreach (JsonElement bone in element.EnumerateArray())
                    {
                        BoneData boneData = new BoneData();
                        boneData.Rotation = ReadFloat(bone, "rotation", 0);
                        boneData.ScaleX = ReadFloat(bone, "scaleX", 1);
                        boneData.ScaleY = ReadFloat(bone, "scaleY", 1);
                        data.Bones.Add(boneData);
                    }
                }
                if (root.TryGetProperty("skins", out element))
                {
                    foreach (JsonProperty skin in element.EnumerateObject())
                        data.Skins.Add(new Skin(skin.Name));
                }
                if (root.TryGetProperty("animations", out element))
                {
                    foreach (JsonProperty animation in element.EnumerateObject())
                        data.Animations.Add(new Animation(animation.Name, MaxTime(animation.Value)));
                }
            }
            return data;
        }

        static float ReadFloat(JsonElement element, string name, float defaultValue)
        {
            JsonElement value;
            return element.TryGetProperty(name, out value) ? value.GetSingle() : defaultValue;
        }

        // Duration of an animation = the largest "time" found anywhere inside it.
        static float MaxTime(JsonElement element)
        {
            float max = 0;
            if (element.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    if (property.Name == "time" && property.Value.ValueKind == JsonValueKind.Number)
                        max = Math.Max(max, property.Value.GetSingle());
                    else
                        max = Math.Max(max, MaxTime(property.Value));
                }
            }
            else if (element.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement item in element.EnumerateArray())
                    max = Math.Max(max, MaxTime(item));
            }
            return max;
        }
    }
}
