/*
 * The toaster (code 189, "Fixed_Toaster") and the coloured cookie jars (codes 419 to 469,
 * "Fixed_Toaster1" to "Fixed_Toaster6"). They stay for the whole level and give something at every
 * hit, at most one a move: the toaster for any match next to it or any blast on it, a carrot for
 * the "Toast" goal (code 189); a jar for a match of its own colour next to it or any blast on it, a
 * cookie for the "Cookie" goal (code 289). Once the goal is met they keep giving.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class Toaster : FixedGrid
    {
        string jar_color;
        float scale;

        public Toaster(int _row, int _col, string _matrix_value)
        {
            Object_in_list = object_index_counter;
            object_index_counter++;
            Row = _row;
            Col = _col;
            Matrix_value = _matrix_value;
            jar_color = _matrix_value.Replace("Fixed_Toaster", "");
            Fixed_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            scale = GamePlay.Instance._image_mapping_data[Matrix_value].scale * GamePlay.Instance.scale_for_orientation;
            Image = new TweenTexture2D(GamePlay.Instance._assets[13], Fixed_position, Vector2(scale, scale), 0, Color.White, GamePlay.Instance._image_mapping_data[Matrix_value].image_name);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Image.Draw(spriteBatch);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            if (_row != Row || _col != Col)
                return false;
            if (jar_color == "" || color == "" || color == jar_color)
            {
                GamePlay.Instance._is_adjacent_touch[Row, Col] = true;
                Pop(scale);
                int pos = -1;
                if (jar_color == "")
                {
                    GamePlay.Instance._xml_animations.Add(new Xml_Animation(Fixed_position, "carrot_break", true));
                    if (GamePlay.Instance.ResourcesToCollect("Toast", out pos))
                        GamePlay.Instance._listOfCollect.Add(new Collect(Fixed_position, pos, 13, "gems_carrotFly", 0.5f));
                }
                else
                {
                    GamePlay.Instance.colored_brick.PlaySound();
                    if (GamePlay.Instance.ResourcesToCollect("Cookie", out pos))
                        GamePlay.Instance._listOfCollect.Add(new Collect(Fixed_position, pos, 13, "Toast", 0.5f));
                }
            }
            return true;
        }
    }
}
