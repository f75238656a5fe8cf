/*
 * A fixed virus-source piece whose animation is one static Xml_Animation shared by every instance.
 * Only the instance that created the animation advances it in Update, so it steps once per frame
 * no matter how many sources exist. Each instance draws that animation at its own cell centre, 2.5
 * pixels lower, at half scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Toy_Blast.Code_Files;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    class Virus_Generator : FixedGrid
    {
        public static Xml_Animation _animation;
        bool isUpdate;
        public Virus_Generator(int _row, int _col)
        {
            isUpdate = false;
            Object_in_list = object_index_counter;
            object_index_counter++;
            Matrix_value = "Fixed_Igloo";
            // The first instance built while _animation is null owns it; later instances leave
            // isUpdate false.
            if (_animation == null)
            {
                isUpdate = true;
                _animation = new Xml_Animation(_row, _col, "virus", true, false);
            }
            Fixed_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2 + 2.5f);
        }

        public override void Update(int remove_element)
        {
            if (isUpdate)
            {
                _animation.Update();
            }
        }

        public override void DrawUpperLayer(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            _animation.Draw(spriteBatch, 0, Fixed_position, 0.5f);
        }
    }
}
