/*
 * A coin obstacle that takes several hits before it is collected. Each hit on its own cell,
 * reported through CheckForAdjacentColor, moves Matrix_value one stage along. At the last stage
 * Update plays a looping seven-frame coin animation. One more hit makes Update send the coin to
 * the goals if needed, clear the grid cell and remove the item from
 * GamePlay.Instance._list_of_fixed_items.
 */
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;
using TweenAccesors;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    class FixedCoin : FixedGrid
    {
        /// <summary>
        /// Counts Update calls between animation frames.
        /// </summary>
        int delay;
        int frame;
        public FixedCoin(int _row, int _col, string _matrix_value)
        {
            frame = 1;
            Row = _row;
            Col = _col;
            Matrix_value = _matrix_value;
            Fixed_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            // Scale and starting image come from the mapping entry for the coin's current stage.
            Image = new TweenTexture2D(GamePlay.Instance._assets[5], Fixed_position, Vector2(GamePlay.Instance._image_mapping_data[Matrix_value].scale, GamePlay.Instance._image_mapping_data[Matrix_value].scale), 0.0f, Microsoft.Xna.Framework.Color.White, GamePlay.Instance._image_mapping_data[Matrix_value].image_name);
        }

        public override void Update(int remove_element)
        {
            if (Matrix_value == "Fixed_Coin_Four")
            {
                // Frames advance every third call: delay goes 0, 1, 2 and then resets as the frame
                // moves on.
                if (delay < 2)
                {
                    delay++;
                    return;
                }
                else
                {
                    delay = 0;
                    // Frames run from 1 to 7 and then wrap back to 1.
                    if (frame < 7)
                    {
                        frame++;
                    }
                    else
                    {
                        frame = 1;
                    }
                    Image.SetImagename("fly_coin_" + frame);
                }
            }
            else if (Matrix_value == "")
            {
                // An empty Matrix_value means the fourth-stage coin was hit once more.
                int index = -1;
                if (GamePlay.Instance.ResourcesToCollect("Fixed_Coin_Four", out index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(Image.getPosition(), index, 5, "fly_coin_1", 0.35f, 0));
                }
                // The cell is set to "Blank" before the item is dropped. remove_element must be
                // this item's index in the list.
                GamePlay._matrix[Row, Col] = "Blank";
                GamePlay.Instance._list_of_fixed_items.RemoveAt(remove_element);
            }
        }

        /// <summary>
        /// Left empty because the coin is drawn only in DrawUpperLayer.
        /// </summary>
        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
        }

        public override void UpdateConfiguration()
        {

        }

        public override void DrawUpperLayer(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            Image.Draw(spriteBatch);
        }

        public override bool CheckForAdjacentColor(int _row, int _col, string color, string matrixValue)
        {
            // Only a hit on the coin's own cell counts; any other cell returns false and changes
            // nothing.
            if (_row == Row && _col == Col)
            {
                if (Matrix_value == "Fixed_Coin_One")
                {
                    Matrix_value = "Fixed_Coin_Two";
                    Image.SetImagename(GamePlay.Instance._image_mapping_data[Matrix_value].image_name);
                }
                else if (Matrix_value == "Fixed_Coin_Two")
                {
                    Matrix_value = "Fixed_Coin_Three";
                    Image.SetImagename(GamePlay.Instance._image_mapping_data[Matrix_value].image_name);

                }
                else if (Matrix_value == "Fixed_Coin_Three")
                {
                    Matrix_value = "Fixed_Coin_Four";
                    Image.SetImagename(GamePlay.Instance._image_mapping_data[Matrix_value].image_name);
                }
                else
                {
                    // Fixed_Coin_Four, or any other value, becomes empty, which Update treats as
                    // cleared.
                    Matrix_value = "";
                }
                // Records the hit in _is_adjacent_touch for this cell.
                GamePlay.Instance._is_adjacent_touch[Row, Col] = true;
                return true;
            }
            return false;
        }
    }
}
