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

        public Toaster(int _row, int _col, string _matrix_value)
        {
            jar_color = _matrix_value.Replace("Fixed_Toaster", "");
            Place(_row, _col, _matrix_value, GamePlay.Instance._image_mapping_data[_matrix_value].image_name, GamePlay.Instance._image_mapping_data[_matrix_value].scale * GamePlay.Instance.scale_for_orientation);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            if (_row != Row || _col != Col)
                return false;
            if ((jar_color == "" || color == "" || color == jar_color) && Hit(_row, _col))
            {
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
