/*
 * The washer (code 239, "Fixed_Washer_One"), drawn as a soap in a bubble. Every third hit (a match
 * next to it or a blast on it, at most one a move) makes it wash: once the board has settled,
 * Bubble_Code (Work.BubbleWasher) sends bubbles from it onto the cells around it
 * (GamePlay.Generate_Bubble), for the "Bubble" goal (code 10).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    class Washer : FixedGrid
    {
        int hits;
        float scale;

        public Washer(int _row, int _col, string _matrix_value)
        {
            Object_in_list = object_index_counter;
            object_index_counter++;
            Row = _row;
            Col = _col;
            Matrix_value = _matrix_value;
            Fixed_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            scale = GamePlay.Instance._image_mapping_data["Move_Soap"].scale * GamePlay.Instance.scale_for_orientation;
            Image = new TweenTexture2D(GamePlay.Instance._assets[13], Fixed_position, Vector2(scale, scale), 0, Color.White, GamePlay.Instance._image_mapping_data["Move_Soap"].image_name);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Image.Draw(spriteBatch);
        }

        /// <summary>
        /// The washer is drawn as a soap in a bubble.
        /// </summary>
        public override void DrawUpperLayer(SpriteBatch spriteBatch)
        {
            NewBlock.DrawPiece(spriteBatch, "Bubble", -1, Fixed_position, GamePlay.Instance.scale_for_orientation);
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
                AddWork(Work.BubbleWasher);
            }
            return true;
        }

        public void Bubble_Code()
        {
            GamePlay.Instance.Generate_Bubble(Row, Col);
            WorkDone();
        }
    }
}
