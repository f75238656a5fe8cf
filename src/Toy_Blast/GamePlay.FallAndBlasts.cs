/*
 * Builds the board's drawing and its fall, blast and bonus logic on the shared board state.
 * `_matrix` holds one string per cell, and the code reads that string's prefix or contents
 * ("Blank", "None", "F…", "M…", "Move_Toy") to decide what to do. Blast methods don't clear cells
 * directly: they queue `Block`, `Rocket`, `Merge_Power_Action` or `Color_Blast` entries, and they
 * set `canSetMoveindexMatrix` once no rockets are left in flight. `SetMoveIndexMatrix` then
 * simulates gravity on a copy of the board and emits `NewBlock` entries that `UpdateTween` can
 * animate. When the level ends, `MovesOrTimeBonusCode` and `CreateList` turn leftover moves into
 * randomly placed blast pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MonoGame.Extended;
using MonoGame.Extended.BitmapFonts;
using Shared;
using TweenAccesors;
using TweenEngine;
using SpriteReader;
using Toy_Blast.Code_Files;
using Pet_Blast_Rescue.Script.Code_Files;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Draws the piece keyed by `matrixIndex` at `_position`, using the sprite name, texture
        /// and scale from `_image_mapping_data`. A `bomb_count` of -1 means a normal piece. Any
        /// other value draws the timer variant with its count on top and returns early, so the
        /// later branches only ever see non-timer pieces.
        /// </summary>
        private void GemsTypeDrawForNoMoreMatch(string matrixIndex, int row, int col, Vector2 _position, int bomb_count)
        {
            string image_name = _image_mapping_data[matrixIndex].image_name;
            int texture_index = _image_mapping_data[matrixIndex].texture_index;
            float scale = _image_mapping_data[matrixIndex].scale * scale_for_orientation;
            // The timer sprite is looked up as "Timer_" plus the mapped name in texture 13. It is
            // drawn at a fixed 0.68 times `scale_for_orientation`, ignoring the mapped scale.
            if (bomb_count != -1)
            {
                image_name = "Timer_" + _image_mapping_data[matrixIndex].image_name;
                texture_index = 13;
                spriteBatch.Draw(LevelPage.Instance._textures[texture_index], _position, _sprites[image_name]._source, Color.White, _sprites[image_name].angle, _sprites[image_name].center, 0.68f * scale_for_orientation, SpriteEffects.None, 0);

                string bombScoreStr = bomb_count.ToString();
                // The key's last character must be a digit, or `Convert.ToInt32` throws. That
                // digit, minus one, picks the count's colour, so a key ending in "3" uses
                // `_timer_bomb_moves_color_actual[2]`.
                int color_number = Convert.ToInt32(((matrixIndex[matrixIndex.Length - 1]).ToString()));
                // Centres the half-scale text on `_position`, nudged 2 px left and 10*scale px
                // down. With imageWidth 100, scale 1 and a text width of 40, the offset is
                // (100-20)/2-2-50 = -12, so the 20 px text spans -12..8 around the piece centre.
                spriteBatch.DrawString(Bitmap_Font, bombScoreStr, _position + Vector2((imageWidth - (0.5f * scale_for_orientation) * Bitmap_Font.MeasureString(bombScoreStr).Width) / 2 - 2f - imageWidth / 2,
                    (imageHeight - (0.5f * scale_for_orientation) * Bitmap_Font.MeasureString(bombScoreStr).Height) / 2 + (10f * scale_for_orientation) - imageHeight / 2), _timer_bomb_moves_color_actual[color_number - 1], 0, Vector2(0, 0),
                    0.5f * scale_for_orientation, SpriteEffects.None, 0);
                return;
            }
            // Pieces whose key contains "Crystal" draw with an explicit opaque white from
            // `ColorUpdate` instead of `Color.White`; the sprite and scale are the same as the
            // default path.
            if (matrixIndex.Contains("Crystal"))
            {
                image_name = _image_mapping_data[matrixIndex].image_name;
                texture_index = _image_mapping_data[matrixIndex].texture_index;
                spriteBatch.Draw(LevelPage.Instance._textures[texture_index], _position, _sprites[image_name]._source, ColorUpdate(255, 255, 255, 255), _sprites[image_name].angle, _sprites[image_name].center, scale,
                    SpriteEffects.None, 0);
                return;
            }
            spriteBatch.Draw(LevelPage.Instance._textures[texture_index], _position, _sprites[image_name]._source, Color.White, _sprites[image_name].angle, _sprites[image_name].center, scale, SpriteEffects.None, 0);

        }

        /// <summary>
        /// Only non-"Blank" cells are drawn; "None" cells still reach `GemsTypeDraw`.
        /// </summary>
        private void DrawGems(int i, int j)
        {
            if (_matrix[i, j] != "Blank")
            {
                GemsTypeDraw(i, j);
            }
        }

        /// <summary>
        /// Plans one round of falling on a scratch copy of the board. Pieces that must drop become
        /// `NewBlock` entries, and their real `_matrix` cells are set to "Blank" so they are not
        /// drawn twice. Empty cells with no "F" piece above them get spawned blocks. If nothing
        /// moves or spawns, the static gaps are reset and `ReArrangeMatrix` runs.
        /// </summary>
        private void SetMoveIndexMatrix(GameTime gametime)
        {
            int k = 0;
            // for correct calculation set temp matrix
            for (int i = rows - 1; i >= 0; --i)
            {
                for (int j = 0; j < cols; j++)
                {
                    temp_calculation_matrix[i, j] = _matrix[i, j];

                    // -2 marks a cell as not yet decided. 0 marks a blank that nothing can fall
                    // into. A value above 10 marks a piece with a planned drop.
                    temp_move_index_matrix[i, j] = -2;
                }
            }
            // Each pass settles at most one gap per column, so `rows` passes are enough for a
            // column that is empty from top to bottom.
            while (k < rows)
            {
                bool gap_handled = false;
                for (int x = 0; x < cols; x++)
                {
                    gap_handled = false;
                    for (int y = rows - 1; y >= 0; --y)
                    {
                        // Finds the lowest undecided blank in column x. It then counts upward
                        // through Blank and None cells until it meets a piece; that count is the
                        // distance the piece must fall.
                        if (temp_calculation_matrix[y, x] == "Blank" && temp_move_index_matrix[y, x] == -2)
                        {
                            countGap = 1;
                            for (int p = y - 1; p >= 0; --p)
                            {
                                if ((temp_calculation_matrix[p, x] == "Blank") || (temp_calculation_matrix[p, x] == "None"))
                                {
                                    ++countGap;
                                }
                                else
                                {
                                    // A piece whose name starts with "F" stops the search.
                                    // Everything above it stays in place, and this blank is marked
                                    // 0 so later passes skip it.
                                    if (temp_calculation_matrix[p, x][0].ToString() == "F")
                                    {
                                        temp_move_index_matrix[y, x] = 0;  // 0 ko matlab hai nahi hilega
                                        break;
                                    }
                                    // `IsInNewElements` returns true when a block already targets
                                    // this cell, so a new `NewBlock` is only added once per source
                                    // cell.
                                    if (!IsInNewElements(p, x))
                                    {
                                        _list_of_new_created_blocks.Add(new NewBlock(p, x, countGap, true));
                                        _matrix[p, x] = "Blank";
                                    }
                                    // The drop distance is stored plus 10, so the value can't
                                    // collide with 0 or -2. A gap of 2 is stored as 12, and 12 %
                                    // 10 gives 2 back below. This decoding holds for gaps from 1
                                    // to 9.
                                    temp_move_index_matrix[p, x] = countGap + 10;
                                    break;
                                }
                            }
                            // Only one gap per column is handled per pass. The scan then moves on
                            // to the next column.
                            gap_handled = true;
                            break;
                        }
                        if (gap_handled)
                        {
                            break;
                        }
                    }
                }

                // Update Widh Current Blank position
                for (int i = rows - 1; i >= 0; --i)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        if (temp_move_index_matrix[i, j] != 0 && temp_move_index_matrix[i, j] != -2)
                        {
                            // Only pieces whose name starts with "M" are moved in the simulation,
                            // and only if the target cell is still Blank. Resetting the source to
                            // Blank with -2 lets the next pass find the gap that the move just
                            // opened.
                            if (temp_calculation_matrix[i, j][0].ToString() == "M" && temp_calculation_matrix[i + (temp_move_index_matrix[i, j] % 10), j] == "Blank")
                            {
                                temp_calculation_matrix[i + (temp_move_index_matrix[i, j] % 10), j] = temp_calculation_matrix[i, j];
                                temp_calculation_matrix[i, j] = "Blank";
                                temp_move_index_matrix[i, j] = -2;
                            }
                        }
                    }
                }
                ++k;
            }
            //insert new elements
            for (int i = rows - 1; i >= 0; --i)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Any blank left after all passes, with no "F" piece above it in the real
                    // board, gets a spawned block with gap 1. The `IsInNewElements` check keeps a
                    // cell from being listed twice.
                    if (temp_calculation_matrix[i, j] == "Blank")
                    {
                        countGap = 1;
                        if (!isFixedAvailable_In_Col(i, j) && !IsInNewElements(i, j))
                            _list_of_new_created_blocks.Add(new NewBlock(i, j, countGap, false));
                    }
                }
            }
            // An empty list means the board has settled. The static gap counters are zeroed before
            // rearranging, and the tween update is switched off.
            if (_list_of_new_created_blocks.Count==0)
            {
                for(int i = 0; i < NewBlock._gap.Length;++i)
                {
                    NewBlock._gap[i] = 0;
                }
                ReArrangeMatrix(gametime);
                isUpdateTween = false;
            }

        }

        /// <summary>
        /// Returns true when some pending `NewBlock` already ends at (row, col).
        /// </summary>
        private bool IsInNewElements(int row, int col)
        {
            for (int i = 0; i < this._list_of_new_created_blocks.Count; ++i)
            {
                if (row == this._list_of_new_created_blocks[i].final_row && col == this._list_of_new_created_blocks[i].final_col)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True if any cell above `_row` in the column starts with "F". Spawned pieces can't pass
        /// such a cell, so the blanks below it stay unfilled.
        /// </summary>
        private bool isFixedAvailable_In_Col(int _row, int _col)
        {
            for (int i = _row - 1; i >= 0; --i)
            {
                if (_matrix[i, _col][0].ToString() == "F")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts a tween on `screenManager.tweenManager` that moves `_tweenObject` to `pos`, with
        /// a style chosen by `type`. `current` is not read.
        /// </summary>
        public void UpdateTween(TweenTexture2D _tweenObject, Vector2 pos, Vector2 current, float delay, int type = 0)
        {
            if (type == 0)
            {
                // The object grows by 0.5 over its current scale and then shrinks back to
                // `_final_scale`, 0.5 s each. In parallel, it travels to `pos` over 1 s with
                // easeInBack. The start is delayed by `delay` times 0.05, so a delay of 4 waits
                // 0.2 s.
                TweenEngine.Timeline.createParallel().beginParallel().beginSequence()
                    .push(Tween.to(_tweenObject, 3, 0.5f).target
                    (_tweenObject.getScaleX() + 0.5f, _tweenObject.getScaleY() + 0.5f).ease
                    (TweenEquations.easeNone)).push(Tween.to(_tweenObject, 3, 0.5f).target
                    (_tweenObject._final_scale, _tweenObject._final_scale).ease
                    (TweenEquations.easeNone)).end().push(Tween.to
                    (_tweenObject, 1, 1f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack)).end().Delay(delay * 0.05F).start(screenManager.tweenManager);
            }
            else if (type == 3)
            {
                // A quick 0.1 s move with no delay.
                Tween.to(_tweenObject, 1, 0.1f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack).start(screenManager.tweenManager);
            }
            else if (type == 2)
            {
                // A plain 0.5 s move that waits the full `delay` in seconds.
                Tween.to(_tweenObject, 1, 0.5f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack).Delay(delay).start(screenManager.tweenManager);
            }
            else if (type == 4)
            {
                // The same grow and shrink as type 0, at 0.75 s per step, in parallel with a
                // 720-degree turn and a 1.5 s move to `pos`. The delay is scaled by 0.1, so a
                // delay of 4 waits 0.4 s.
                TweenEngine.Timeline.createParallel().beginParallel().beginSequence()
                    .push(Tween.to(_tweenObject, 3, 0.75f).target
                    (_tweenObject.getScaleX() + 0.5f, _tweenObject.getScaleY() + 0.5f).ease
                    (TweenEquations.easeNone)).push(Tween.to(_tweenObject, 3, 0.75f).target
                    (_tweenObject._final_scale, _tweenObject._final_scale).ease
                    (TweenEquations.easeNone)).end()
                    .push(Tween.to
                    (_tweenObject, 4, 1.5f).target
                    (MathHelper.ToRadians(720)).ease
                    (TweenEquations.easeNone))
                    .push(Tween.to
                    (_tweenObject, 1, 1.5f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack))
                    .end().Delay(delay * 0.1f).start(screenManager.tweenManager);
            }
            else
            {
                Tween.set(_tweenObject, 3).target(0.2f, 0.2f).start(screenManager.tweenManager);
                // A 0.5 s move to `pos` after `delay` seconds.
                Tween.to(_tweenObject, 1, 0.5F).target(pos.X, pos.Y).ease(TweenEquations.easeInBack).Delay(delay).start(screenManager.tweenManager);
            }
        }

        /// <summary>
        /// Draws the strip above the board, then repaints each "None" cell with the background
        /// region at the same screen position, so cells outside the board show the backdrop. Source
        /// rectangles are offset by `gameBackgroundSource` so the background stays aligned.
        /// </summary>
        private void DrawImage()
        {
            spriteBatch.Draw(gameBackground, Rectangle(0, 0, Device_Width, upperGap), new Rectangle(gameBackgroundSource.X, gameBackgroundSource.Y,
                Device_Width, upperGap), Color.White);

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; ++j)
                {
                    if (_matrix[i, j] == "None")
                        spriteBatch.Draw(gameBackground, Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight), new Rectangle(gameBackgroundSource.X + leftGap + j * imageWidth,
                            gameBackgroundSource.Y + upperGap + i * imageHeight, imageWidth, imageHeight), Color.White);
                }
            }

            //Draw Left Margin
            spriteBatch.Draw(gameBackground, Rectangle(0, upperGap, leftGap, imageHeight * rows), new Rectangle(gameBackgroundSource.X, gameBackgroundSource.Y + upperGap, leftGap,
                imageHeight * rows), Color.White);
        }

        /// <summary>
        /// Three full passes draw corners, then borders, then the pieces above the borders. Each
        /// layer therefore sits on top of the previous one across the whole board, not cell by
        /// cell.
        /// </summary>
        private void DrawSides()
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    DrawCorner(i, j);
                }
            }
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    DrawBorder(i, j);
                }
            }
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    DrawAboveBorder(i, j);
                }
            }
        }

        /// <summary>
        /// Draws the corner pieces named in `borderMatrix_above[i, j]` at that cell's corners.
        /// Names without "_Out" sit inside the cell; "_Out" names sit outside it. "None", or any
        /// unknown name, draws nothing.
        /// </summary>
        private void DrawAboveBorder(int i, int j)
        {
            // `border_width` is the pixel offset that pulls a piece in from the right or bottom edge, or out
            // past the left or top edge.
            int border_width = 5;
            if (borderMatrix_above[i, j] == "Left_Up")
            {
                spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth, upperGap + i * imageHeight), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Left_Down")
            {
                spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Right_Up")
            {
                // With leftGap 20, imageWidth 80 and j 2, the cell's right edge is at 20+3*80 =
                // 260, so the piece is drawn at 255, 5 px inside that edge.
                spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + i * imageHeight), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Right_Down")
            {
                spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
            }

            else if (borderMatrix_above[i, j] == "Left_Up_Out")
            {
                // Outer corners are shifted by -border_width on the left and top sides, and not shifted on
                // the right and bottom sides, so they sit just past the cell's outline.
                spriteBatch.Draw(textCorner[0], Vector2(leftGap + j * imageWidth - border_width, upperGap + i * imageHeight - border_width), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Left_Down_Out")
            {
                spriteBatch.Draw(textCorner[3], Vector2(leftGap + j * imageWidth - border_width, upperGap + (i + 1) * imageHeight), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Right_Up_Out")
            {
                spriteBatch.Draw(textCorner[1], Vector2(leftGap + (j + 1) * imageWidth, upperGap + i * imageHeight - border_width), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Right_Down_Out")
            {
                spriteBatch.Draw(textCorner[2], Vector2(leftGap + (j + 1) * imageWidth, upperGap + (i + 1) * imageHeight), _border_Color);
            }

            //for Width cell==1 it draws the corners
            else if (borderMatrix_above[i, j] == "Left_Corner")
            {
                // The paired names draw two inner corners at once, for regions one cell wide or
                // tall. For example, "Left_Corner" draws both left corners of a single-width
                // column.
                spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth, upperGap + i * imageHeight), _border_Color);
                spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Right_Corner")
            {
                spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + i * imageHeight), _border_Color);
                spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
            }

            //for Height cell==1  it draws the corners
            else if (borderMatrix_above[i, j] == "Up_Corner")
            {
                spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth, upperGap + i * imageHeight), _border_Color);
                spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + i * imageHeight), _border_Color);
            }

            else if (borderMatrix_above[i, j] == "Up_Corner_Out")
            {
                spriteBatch.Draw(textCorner[0], Vector2(leftGap + j * imageWidth - border_width, upperGap + i * imageHeight - border_width), _border_Color);
                spriteBatch.Draw(textCorner[1], Vector2(leftGap + (j + 1) * imageWidth, upperGap + i * imageHeight - border_width), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Down_Corner_Out")
            {
                spriteBatch.Draw(textCorner[3], Vector2(leftGap + j * imageWidth - border_width, upperGap + (i + 1) * imageHeight), _border_Color);
                spriteBatch.Draw(textCorner[2], Vector2(leftGap + (j + 1) * imageWidth, upperGap + (i + 1) * imageHeight), _border_Color);
            }
            else if (borderMatrix_above[i, j] == "Down_Corner")
            {
                spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
                spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
            }

            //if Width and height==1 it draws one cell only
            else if (borderMatrix_above[i, j] == "All_Corner")
            {
                // All four inner corners, for a region of a single cell.
                spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth, upperGap + i * imageHeight), _border_Color);
                spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + i * imageHeight), _border_Color);
                spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - border_width, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
                spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth, upperGap + (i + 1) * imageHeight - border_width), _border_Color);
            }

        }

        /// <summary>
        /// Copies the board into `borderMatrix` and clears every `borderMatrix_above` entry to
        /// "None", so `DrawAboveBorder` draws nothing until those cells are assigned.
        /// </summary>
        private void InitializeBorderMatrix()
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    borderMatrix[i, j] = _matrix[i, j];
                    borderMatrix_above[i, j] = "None";
                }
            }
        }

        /// <summary>
        /// Queues every occupied cell of the column in `_listOfMatchedBlock`, tagged with the
        /// current `bullet_number` so its entries can be told apart from those of other rockets.
        /// </summary>
        private void VerticalGemColumnDeletion(int col)
        {
            for (int i = 0; i < rows; ++i)
            {
                if (_matrix[i, col] != "None" && _matrix[i, col] != "Blank" && !IsInMatchedBlocks(i, col))
                    _listOfMatchedBlock.Add(new Block(i, col, ("Vertical_Blast" + bullet_number)));
            }
        }

        /// <summary>
        /// Fires a vertical line blast. It records a "V" `Rocket` and queues the column's cells,
        /// then, if the origin cell holds a bubble, credits it, plays its animation and clears it.
        /// </summary>
        public void VerticalGemColumnBlast(int row, int col, bool withBomb = false,bool is_show_rocket=true,bool _isCreateFog=true,int _rocket=8,bool can_blank=true,bool is_check_for_collect=true)
        {
            // The counter is raised before the rocket and the deletion tags are built, so both
            // share the same number.
            ++(this.bullet_number);
            line_Bullets.Add(new Rocket("V", row, col, this.bullet_number,is_show_rocket,_isCreateFog,_rocket,can_blank,is_check_for_collect));
            VerticalGemColumnDeletion(col);
            int number = -1;
            // The bubble is credited only when `ResourcesToCollect` says it is still wanted. The
            // animation and the flag clearing happen either way.
            if (_Bubble_matrix[row, col] == true)
            {
                   if(ResourcesToCollect("Bubble", out number))
                       Instance._listOfCollect.Add(new Collect(row, col, number, 13, "Bubble", GamePlay.Instance._image_mapping_data["Bubble"].scale, 0.0f));
                _xml_animations.Add(new Xml_Animation(row, col, "bubble", true, false));
                _Bubble_matrix[row, col] = false;
            }
   
        }

        /// <summary>
        /// The row counterpart of `VerticalGemColumnBlast`: an "H" `Rocket`, the row queued under
        /// the same `bullet_number`, then the same bubble handling on the origin cell.
        /// </summary>
        public void HorizontalGemRowBlast(int row, int col, bool withBomb = false, bool isShowRocket = true, bool _isCreateFog = true, int _rocket_number = 8, bool can_blank=true,bool is_check_for_collect=true)
        {
            ++(this.bullet_number);
            line_Bullets.Add(new Rocket("H", row, col, this.bullet_number, isShowRocket, _isCreateFog, _rocket_number,can_blank,is_check_for_collect));
            HorizontalGemRowDeletion(row);
            int number = -1;
            if (_Bubble_matrix[row, col] == true)
            {
                if (ResourcesToCollect("Bubble", out number))
                    Instance._listOfCollect.Add(new Collect(row, col, number, 13, "Bubble", GamePlay.Instance._image_mapping_data["Bubble"].scale, 0.0f));
                _xml_animations.Add(new Xml_Animation(row, col, "bubble", true, false));
                _Bubble_matrix[row, col] = false;
            }
   
        }

        /// <summary>
        /// Queues every occupied cell of the row, tagged "Horizontal_Blast" plus the rocket number.
        /// </summary>
        private void HorizontalGemRowDeletion(int row)
        {
            for (int i = 0; i < cols; ++i)
            {
                if (_matrix[row, i] != "None" && _matrix[row, i] != "Blank" && !IsInMatchedBlocks(row, i))
                    _listOfMatchedBlock.Add(new Block(row, i, ("Horizontal_Blast"+this.bullet_number)));
            }
        }

        /// <summary>
        /// Only queues a "Bomb" merge action for the cell, skipping it when `IsInMergedAction`
        /// reports one. The blast itself runs later from that queue.
        /// </summary>
        public void BombGemDeletion(int row, int col, bool canCheckForCollect = false)
        {
            if (!IsInMergedAction(row, col))
                _list_Of_Merge_Power.Add(new Merge_Power_Action(row, col, "Bomb",  "", -1, canCheckForCollect));
        }

        /// <summary>
        /// Clears the 3x3 area around (row, col), staying inside the board. It plays the small
        /// effect and sound, credits the bomb's own cell and blanks it, and deletes the neighbours
        /// through `Block.DeleteBlockFromList`.
        /// </summary>
        private void BombBlast(int row, int col, bool canCheckforCollect)
        {
            small_bomb.PlaySound();
            // The effect is centred on the cell in screen pixels. With leftGap 20, imageWidth 80
            // and col 2, the x position is 20+160+40 = 220.
            _listOfSpineAnimations.Add(new SpineAnimation(Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2), "tnt_small_effect", "tnt_small_effect", true));
            List<Block> neighbour_blocks = new List<Block>();
            for (int i = row - 1; i <= row + 1; ++i)
            {
                for (int j = col - 1; j <= col + 1; ++j)
                {
                    // "None", "Blank" and any "Move_Toy" cell are left alone. This includes the
                    // centre, which then keeps its piece.
                    if (i >= 0 && i < rows && j >= 0 && j < cols && _matrix[i, j] != "None" && _matrix[i, j] != "Blank" && !_matrix[i, j].Contains("Move_Toy"))
                    {
                        // The bomb's own cell is blanked directly instead of going through block
                        // deletion, and it can be credited to the goal when `canCheckforCollect`
                        // is set.
                        if (i == row && j == col)
                        {
                            if (canCheckforCollect)
                            {
                                // add point for the bomb break
                                int number = -1;
                                if(Instance.ResourcesToCollect("Move_Bomb_Blast", out number))
                                  Instance._listOfCollect.Add(new Collect(row, col, number, 0f, false, false));
                            }

                            _matrix[row, col] = "Blank";
                            continue;
                        }
                        if (!IsInMatchedBlocks(i, j))
                            neighbour_blocks.Add(new Block(i, j, "Bomb_Blast"));
                    }
                }
            }

            // Every entry is tagged "Bomb_Blast", so this drains the list. The `--k` after
            // `RemoveAt` keeps the next entry from being skipped.
            for (int k = 0; k < neighbour_blocks.Count; ++k)
            {
                if (neighbour_blocks[k].attaching_object == "Bomb_Blast")
                {
                    neighbour_blocks[k].DeleteBlockFromList(neighbour_blocks[k].Row, neighbour_blocks[k].Col, false);
                    neighbour_blocks.RemoveAt(k);
                    --k;
                }
            }
            // Falling is only allowed once no rocket is in flight, so pieces don't drop into a
            // line blast's path.
            if (line_Bullets.Count == 0)
            {
                canSetMoveindexMatrix = true;
            }
            int target_index = -1;
         
            if (_Bubble_matrix[row, col] == true)
            {
                if (ResourcesToCollect("Bubble", out target_index))
                    Instance._listOfCollect.Add(new Collect(row, col, target_index, 13, "Bubble", GamePlay.Instance._image_mapping_data["Bubble"].scale, 0.0f));
                _xml_animations.Add(new Xml_Animation(row, col, "bubble", true, false));
                _Bubble_matrix[row, col] = false;
            }
        }

        /// <summary>
        /// Clears the 5x5 area around (row, col), clipped to the board. A bomb at (0, 0) reaches at
        /// most rows 0..2 and columns 0..2. The same cells as in `BombBlast` are skipped, and
        /// nothing here blanks the centre separately.
        /// </summary>
        public void BigBombGemDeletion(int row, int col)
        {
            _listOfSpineAnimations.Add(new SpineAnimation(Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2), "tnt_big_effect", "tnt_big_effect", true));

            for (int i = row - 2; i <= row + 2; ++i)
            {
                for (int j = col - 2; j <= col + 2; ++j)
                {
                    if (i >= 0 && i < rows && j >= 0 && j < cols && _matrix[i, j] != "None" && _matrix[i, j] != "Blank" && !_matrix[i, j].Contains("Move_Toy") && !IsInMatchedBlocks(i, j))
                        _listOfMatchedBlock.Add(new Block(i, j, ""));
                }
            }

            // `++k, --k` keeps k at 0, so the loop deletes and removes the first entry until the
            // shared list is empty. Entries queued before this call, such as rocket cells, are
            // deleted here as well.
            for (int k = 0; k < _listOfMatchedBlock.Count; ++k, --k)
            {
                _listOfMatchedBlock[k].DeleteBlockFromList(_listOfMatchedBlock[k].Row, _listOfMatchedBlock[k].Col, false);
                _listOfMatchedBlock.RemoveAt(k);
            }

            if (line_Bullets.Count == 0)
            {
                canSetMoveindexMatrix = true;
            }
        }

        /// <summary>
        /// Records a colour blast that carries a change value, and also calls
        /// `Initialize_Achievement` with 26. Otherwise it matches `ColorBlastCode`, including the
        /// bubble handling on the origin cell.
        /// </summary>
        private void Color_TO_Change_Code(int rowIndex, int colIndex, string change, string color)
        {
            Instance.Initialize_Achievement(26);
            _list_of_color_blast.Add(new Color_Blast(rowIndex, colIndex, color, change));
            int number = -1;

            if (_Bubble_matrix[rowIndex, colIndex] == true)
            {
                          if(ResourcesToCollect("Bubble", out number))
                               Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, number, 13, "Bubble", GamePlay.Instance._image_mapping_data["Bubble"].scale, 0.0f));
                _xml_animations.Add(new Xml_Animation(rowIndex, colIndex, "bubble", true, false));
                _Bubble_matrix[rowIndex, colIndex] = false;
            }
   
        }

        /// <summary>
        /// Records a colour blast with an empty change value and handles a bubble on the origin
        /// cell. `canTypeChange` and `isRingToolUse` are not read.
        /// </summary>
        public void ColorBlastCode(int rowIndex, int colIndex, string color, bool canTypeChange=false, bool isRingToolUse=false)
        {
            _list_of_color_blast.Add(new Color_Blast(rowIndex, colIndex, color,""));
            int number = -1;
            if (_Bubble_matrix[rowIndex, colIndex] == true)
            {
              
                    if (ResourcesToCollect("Bubble", out number))
                      Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, number, 13, "Bubble", GamePlay.Instance._image_mapping_data["Bubble"].scale, 0.0f));
                _xml_animations.Add(new Xml_Animation(rowIndex, colIndex, "bubble", true, false));
                _Bubble_matrix[rowIndex, colIndex] = false;
            }
         
   
        }

        /// <summary>
        /// Decides whether the hammer can act on the tapped cell. If it can, touch input is
        /// switched off and the hammer sound and animation start. The tapped position is stored
        /// whether or not it is accepted.
        /// </summary>
        public void CheckForUseHammer(int _row, int _col)
        {
            string gemName = _matrix[_row, _col];
            bool can_use_hammer = false;
            // Exact names and substring tests both accept a cell; `Contains("Fly")` or
            // `Contains("Cage")` match any name holding those letters. Names not listed, such as
            // plain "Blank", leave the flag false.
            if (gemName == "Fixed_Brick" || gemName == "Move_Soap")
                can_use_hammer = true;
            else if (gemName == "Fixed_Brick_Layer_One")
                can_use_hammer = true;
            else if (gemName == "Fixed_Brick_Layer_Two")
                can_use_hammer = true;
            else if (gemName == "Fixed_Brick_Layer_Three")
                can_use_hammer = true;
            else if (gemName == "Fixed_Brick_Layer_Four")
                can_use_hammer = true;
            else if (gemName == "Move_Easter_Egg")
                can_use_hammer = true;
            else if (gemName == "Fixed_Easter_Egg")
                can_use_hammer = true;
            else if (gemName == "Move_Cat_Close")
                can_use_hammer = true;
            else if (gemName == "Move_Cat_Open")
                can_use_hammer = true;
            else if (gemName == "Fixed_Beach" || gemName == "Move_Ufo_One" || gemName == "Move_Ufo_Two")
                can_use_hammer = true;
            else if (gemName == "Move_Pumpkin_One" || gemName == "Move_Pumpkin_Two" || gemName == "Move_Pumpkin_Three" || gemName == "Fixed_Pumpkin_One")
                can_use_hammer = true;
            else if (gemName == "Fixed_Ice" || gemName == "Fixed_Metal")
                can_use_hammer = true;
            else if (gemName == "Move_Beach")
                can_use_hammer = true;
            else if (gemName.Contains("Cage") || gemName.Contains("Move_Block") || gemName.Contains("Color_Blast") || gemName.Contains("Fixed_Toy") || gemName.Contains("Move_Jar") || gemName.Contains("Fly"))
                can_use_hammer = true;
            else if (gemName.Contains("Fixed_Brick_Block"))
                can_use_hammer = true;
            else if (gemName.Contains("Move_Hat"))
                can_use_hammer = true;
            else if (gemName == "Fixed_Toaster"||gemName== "Fixed_Toaster1" || gemName == "Fixed_Toaster2"|| gemName == "Fixed_Toaster3"|| gemName=="Fixed_Toaster4" || gemName == "Fixed_Toaster5" || gemName == "Fixed_Toaster6" || gemName == "Move_Crab" || gemName == "Fixed_Crab" || gemName == "Move_Vertical_Blast" || gemName == "Move_Horizontal_Blast"
                                           || gemName == "Move_Bomb_Blast")
                can_use_hammer = true;
            else if (gemName == "Fixed_Horizontal_Blast" || gemName == "Fixed_Vertical_Blast" || gemName == "Fixed_Bomb_Blast"
               || gemName == "Move_Chocolate_Egg")
                can_use_hammer = true;
            else
                can_use_hammer = false;
            // Touch stays off from here until other code switches it back on.
            if (can_use_hammer)
            {
                this.canDetectTouch = false;
                AudioManager.PlaySound("hammer");
                this._xml_animations.Add(new Xml_Animation(_row, _col, "hammer", true, false));
            }
            // Stored even for a rejected tap, so the last tapped cell is always available.
            this.previousRow = _row;
            this.previousCol = _col;

        }

        /// <summary>
        /// Turns leftover moves into bonus blasts. It counts eligible cells, picks that many random
        /// cells, gives each a random line or bomb piece, and queues it as a `JumpingMatrixObjects`
        /// entry.
        /// </summary>
        private void MovesOrTimeBonusCode()
        {
            int eligible_count = 0;
            for (int i = 0; i < rows; ++i)
            {
                for (int j = 0; j < cols; ++j)
                {
                    if (this.CheckSimpleBlock(i, j) || _matrix[i, j].Contains("Cry"))
                        ++eligible_count;
                }
            }
            // With 5 moves and 12 eligible cells, 5 cells are picked. With 5 moves and 4 eligible
            // cells, only 4-2 = 2 are picked. A count of 0 or less picks none.
            if (eligible_count > moves)
                this.CreateList(moves);
            else
                this.CreateList(eligible_count - 2);

            int jump_delay = 1;
            for (int i = 0; i < bonusGemsList.Count; ++i)
            {
                // `ran.Next(0, 3)` returns 0, 1 or 2, so each of the three blast types is equally
                // likely.
                int blast_type = ran.Next(0, 3);
                string piece_name = "";

                switch (blast_type)
                {
                    case 0:
                        piece_name = ("Move_Horizontal_Blast");
                        break;
                    case 1:
                        piece_name = ("Move_Vertical_Blast");
                        break;
                    case 2:
                        piece_name = ("Move_Bomb_Blast");
                        break;
                }
                // Cells whose name is exactly "Fixed" are skipped, but they still use up a
                // `jump_delay` step.
                if (_matrix[bonusGemsList[i].X, bonusGemsList[i].Y] != "Fixed")
                {
                    _listOfJumping.Add(new JumpingMatrixObjects(bonusGemsList[i].X, bonusGemsList[i].Y, piece_name, jump_delay));
                }
                // `jump_delay` runs 1, 11, 21, …, giving each entry a different value in pick order.
                jump_delay = jump_delay + 10;
            }
            // Cleared so the next call starts with no picks.
            bonusGemsList.Clear();
        }

        /// <summary>
        /// Picks `moves` distinct eligible cells at random into `bonusGemsList`. Every call makes
        /// one attempt and recurses, counting down only on a new eligible cell, so it ends only
        /// once enough distinct cells have been found.
        /// </summary>
        private void CreateList(int moves)
        {
            if (moves > 0)
            {
                int row = ran.Next(0, rows);
                int col = ran.Next(0, cols);
                if (CheckSimpleBlock(row, col) || _matrix[row, col].Contains("Cry"))
                {
                    if (!AlreadyInBonusList(row, col))
                    {
                        bonusGemsList.Add(new Point(row, col));
                        --moves;
                        this.CreateList(moves);
                        return;
                    }
                }
                // A miss (an ineligible or already picked cell) retries with the same count.
                this.CreateList(moves);
            }

        }

        /// <summary>
        /// `Point.X` holds the row and `Point.Y` the column, matching how `CreateList` fills the
        /// list.
        /// </summary>
        private bool AlreadyInBonusList(int row, int col)
        {
            for (int i = 0; i < this.bonusGemsList.Count; ++i)
            {
                if (row == bonusGemsList[i].X && col == bonusGemsList[i].Y)
                {
                    return true;
                }
            }
            return false;
        }

    }

}
