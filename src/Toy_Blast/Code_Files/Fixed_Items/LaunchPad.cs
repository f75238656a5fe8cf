/*
 * The launch pad (code 749, "Fixed_LaunchPad_One"), drawn with its rocket toy ("LaunchPad_2", the
 * image of the "Move_Toy_Five" goal). Every third hit (a match next to it or a blast on it, at most
 * one a move) launches a toy: once the board has settled, Rocket_Toy_Creation (Work.RocketToy)
 * sends one flying from the pad to the "Move_Toy_Five" goal (code 128).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class LaunchPad : FixedGrid
    {
        int hits;
        float scale;

        public LaunchPad(int _row, int _col, string _matrix_value)
        {
            Object_in_list = object_index_counter;
            object_index_counter++;
            Row = _row;
            Col = _col;
            Matrix_value = _matrix_value;
            Fixed_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            scale = GamePlay.Instance._image_mapping_data["Move_Toy_Five"].scale * GamePlay.Instance.scale_for_orientation;
            Image = new TweenTexture2D(GamePlay.Instance._assets[13], Fixed_position, Vector2(scale, scale), 0, Color.White, GamePlay.Instance._image_mapping_data["Move_Toy_Five"].image_name);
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
            hits++;
            if (hits == 3)
            {
                hits = 0;
                AddWork(Work.RocketToy);
            }
            return true;
        }

        public void Rocket_Toy_Creation()
        {
            Shared.AudioManager.PlaySound("rocket");
            int pos = -1;
            if (GamePlay.Instance.ResourcesToCollect("Move_Toy_Five", out pos))
                GamePlay.Instance._listOfCollect.Add(new Collect(Row, Col, pos));
            WorkDone();
        }
    }
}
