/*
 * A ring buried in a two-by-two mound: level code 729 marks the top-left cell, 739 the other three,
 * and all four read "Fixed_Ring", so nothing falls through them. The mound is dug out in three
 * hits, one per move at most: a match next to any of its cells or a blast on one of them. The
 * first hit shows the ring half buried (Fixed_Ring_Two), the second little buried
 * (Fixed_Ring_Three), and the third frees it: the ring flies to the "Ring" goal (code 729) and the
 * four cells become "Blank" for pieces to fall into. To hear of those hits the mound also stands in
 * GamePlay.Instance._list_of_fixed_items, whose CheckForAdjacentColor calls reach it; Reset, after
 * each move, allows the next hit. GamePlay.Draw's statue loop and the fixed-items loops draw it
 * until it is emptied.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenAccesors;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Toy_Blast.Code_Files
{
    class Statue : FixedGrid
    {
        bool is_hit;

        public Statue(int _row, int _col)
        {
            Place(_row, _col, "Fixed_Ring_One", GamePlay.Instance._image_mapping_data["Fixed_Ring_One"].image_name, GamePlay.Instance._image_mapping_data["Fixed_Ring_One"].scale * GamePlay.Instance.scale_for_orientation);
            // The centre of the four cells.
            Fixed_position = Vector2(GamePlay.leftGap + (_col + 1) * GamePlay.imageWidth, GamePlay.upperGap + (_row + 1) * GamePlay.imageHeight);
            Image.setPosition(Fixed_position);
            GamePlay.Instance._list_of_fixed_items.Add(this);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            if (Matrix_value == "" || _row < Row || _row > Row + 1 || _col < Col || _col > Col + 1)
                return false;
            if (!is_hit)
            {
                is_hit = true;
                GamePlay.Instance.brick.PlaySound();
                if (Matrix_value == "Fixed_Ring_One")
                {
                    Matrix_value = "Fixed_Ring_Two";
                }
                else if (Matrix_value == "Fixed_Ring_Two")
                {
                    Matrix_value = "Fixed_Ring_Three";
                }
                else
                {
                    int pos = -1;
                    if (GamePlay.Instance.ResourcesToCollect("Ring", out pos))
                    {
                        GamePlay.Instance._listOfCollect.Add(new Collect(Fixed_position, pos, 13, GamePlay.Instance._image_mapping_data["Ring"].image_name, 0.5f));
                    }
                    GamePlay._matrix[Row, Col] = "Blank";
                    GamePlay._matrix[Row, Col + 1] = "Blank";
                    GamePlay._matrix[Row + 1, Col] = "Blank";
                    GamePlay._matrix[Row + 1, Col + 1] = "Blank";
                    Matrix_value = "";
                    return true;
                }
                Image.SetImagename(GamePlay.Instance._image_mapping_data[Matrix_value].image_name);
            }
            return true;
        }

        public void Reset()
        {
            is_hit = false;
        }

        /// <summary>
        /// Replaces FixedGrid.Draw, which the fixed-items loops call, so an emptied mound is not drawn.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Matrix_value != "")
            {
                Image.Draw(spriteBatch);
            }
        }
    }
}
