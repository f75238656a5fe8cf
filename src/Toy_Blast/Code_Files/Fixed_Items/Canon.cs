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
        float scale;

        public Canon(int _row, int _col, string _matrix_value)
        {
            Object_in_list = object_index_counter;
            object_index_counter++;
            Row = _row;
            Col = _col;
            Matrix_value = _matrix_value;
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
            GamePlay.Instance._is_adjacent_touch[Row, Col] = true;
            Pop(scale);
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
