/*
 * The acorn cannon (code 209). Each hit, at most one a move (a match next to it or a blast on it),
 * loads it a step further (Fixed_Canon_One, _Two, _Three); the hit after the third step fires it:
 * once the board has settled, Nut_Code (Work.NutCreate) puts three acorns ("Move_Beach", the
 * goal of code 7) on simple blocks of the board and the cannon starts again from the first step.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class Canon : FixedGrid
    {
        public Canon(int _row, int _col, string _matrix_value)
        {
            Place(_row, _col, _matrix_value, GamePlay.Instance._image_mapping_data[_matrix_value].image_name, GamePlay.Instance._image_mapping_data[_matrix_value].scale * GamePlay.Instance.scale_for_orientation);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            if (!Hit(_row, _col))
                return false;
            if (Matrix_value == "Fixed_Canon_One")
                Matrix_value = "Fixed_Canon_Two";
            else if (Matrix_value == "Fixed_Canon_Two")
                Matrix_value = "Fixed_Canon_Three";
            else
                AddWork(Work.NutCreate);
            Image.SetImagename(GamePlay.Instance._image_mapping_data[Matrix_value].image_name);
            return true;
        }

        public void Nut_Code()
        {
            GamePlay.Instance._xml_animations.Add(new Xml_Animation(Fixed_position, "acorn_explosion_", true));
            GamePlay.Instance._generated_ball = 3 - SimpleBlocks(3);
            GamePlay.Instance.Generate_Beach_Ball(Row, Col);
            Matrix_value = "Fixed_Canon_One";
            Image.SetImagename(GamePlay.Instance._image_mapping_data[Matrix_value].image_name);
            WorkDone();
        }
    }
}
