/*
 * Draws the heads-up display, tutorial highlights, board outline and individual grid pieces for
 * the match screen, and also awards progress stars and fires leftover special pieces. Almost every
 * method reads the shared string grid _matrix, or borderMatrix for the outline, and maps a cell
 * (row i, column j) to the screen as leftGap + j * imageWidth by upperGap + i * imageHeight,
 * usually drawing at the cell centre. DrawHeader chains DrawGirl and DrawPower, and items drawn
 * later in a method cover earlier ones. All drawing goes through the shared spriteBatch, so these
 * methods must run between its Begin and End calls, as XNA requires.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using MonoGame.Extended.BitmapFonts;
using System.Xml.Linq;

using Shared;
using Toy_Blast;
using System.Xml.Serialization;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        #region MonoGame_SpriteSheet_And_Methods
        /// <summary>
        /// Draws SpriteArray[3] with its origin at the texture centre, placed 3 units right of and
        /// 5 units below the cell centre (both offsets times scale_for_orientation) and scaled by
        /// eyeScale.
        /// </summary>
        void DrawEye(int _row, int _col)
        {
            spriteBatch.Draw(SpriteArray[3], new Vector2(leftGap + _col * imageWidth + imageWidth / 2 + 3 * scale_for_orientation, upperGap + _row * imageHeight + imageHeight / 2 + 5 * scale_for_orientation),
                                null, Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0f);
        }
        /// <summary>
        /// Passes the cell centre to the hand animation; for example, col 2 with imageWidth 60 and
        /// leftGap 20 gives x = 20 + 120 + 30 = 170.
        /// </summary>
        void DrawHand(int _row, int _col)
        {
            _hand_spine.Draw(spriteBatch, leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight + imageHeight / 2);
        }

        /// <summary>
        /// Redraws every cell whose value equals help_element exactly. It scans from the bottom row
        /// upward and left to right within a row. Cells holding "None" are skipped before the
        /// comparison, so passing "None" draws nothing.
        /// </summary>
        private void Draw_Help_element(string help_element)
        {
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {

                    if (_matrix[i, j] != "None")
                    {
                        if (_matrix[i, j] == help_element)
                        {

                            DrawGems(i, j);


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs two passes over the matching fixed items: all base layers first, then all upper
        /// layers. This way no upper layer is covered by a neighbouring item's base that would
        /// otherwise be drawn after it.
        /// </summary>
        private void Draw_Help_Fixed_Items(string item_name)
        {
            for (int i = 0; i < _list_of_fixed_items.Count; i++)
            {
                if (_list_of_fixed_items[i].Matrix_value == item_name)
                {
                    _list_of_fixed_items[i].Draw(spriteBatch);
                }
            }

            for (int i = 0; i < _list_of_fixed_items.Count; i++)
            {
                if (_list_of_fixed_items[i].Matrix_value == item_name)
                {
                    _list_of_fixed_items[i].DrawUpperLayer(spriteBatch);
                }
            }
        }

        /// <summary>
        /// Matches by substring rather than equality, so a key such as "Move_Block" highlights
        /// every cell whose name contains it, for example Move_Block1 through Move_Block6. There is
        /// no "None" guard here.
        /// </summary>
        private void Draw_Help_Contains_String(string help_element)
        {
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j].Contains(help_element))
                    {
                        DrawGems(i, j);
                    }
                }
            }
        }

        /// <summary>
        /// Draws like the overload above and also reports a matched position, or -1, -1 when
        /// nothing matches. Each hit overwrites row and col, so the result is the last hit in scan
        /// order: the rightmost match in the topmost row that has one.
        /// </summary>
        private void Draw_Help_element(string help_element, out int row, out int col)
        {
            row = -1;
            col = -1;
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {

                    if (_matrix[i, j] != "None")
                    {
                        if (_matrix[i, j] == help_element)
                        {
                            row = i;
                            col = j;
                            DrawGems(i, j);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same search as the out-parameter Draw_Help_element but draws nothing, and
        /// with the same last-hit rule the result is the rightmost match in the topmost matching
        /// row. Without the "None" guard, searching for "None" can report a cell.
        /// </summary>
        private void Get_Help_element_Available(string help_element, out int row, out int col)
        {
            row = -1;
            col = -1;
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == help_element)
                    {
                        row = i;
                        col = j;
                    }
                }
            }
        }

        /// <summary>
        /// Picks one overlay per frame. The moves-bonus or you-win text takes priority and is drawn
        /// over a 70% black dimming of the whole screen; only when neither flag is set is the
        /// no-more-match banner drawn, followed by ShowScreen.
        /// </summary>
        void DrawTextDialogue()
        {
            if (showMovesBonusText || show_you_win_text)
            {
                // Stretches screenManager.blank across the full device size and tints it Black *
                // 0.7, so the board stays faintly visible behind the bonus text.
                spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Microsoft.Xna.Framework.Color.Black * 0.7f);
                _bonus_time.Draw(spriteBatch, screenManager, moves_bonus_position);
            }
            else if (noMoreMatchText)
            {
                spriteBatch.Draw(_no_more_match._image, _no_more_match.getPosition(), null,
                                   _no_more_match.getColor(), 0f, Vector2(_assets[27].Width / 2, _assets[27].Height / 2),
                                   _no_more_match.getScale(), SpriteEffects.None, 0f);
                ShowScreen();
            }
        }
        /// <summary>
        /// Awards each of the three stars once. A star is earned when the bar end (filled_length
        /// plus a 7-unit offset) reaches its threshold _intersect_xy[i] while starImage[i] is still
        /// 1. Setting starImage[i] to 0 both blocks a repeat award and switches the texture
        /// DrawGirl picks from LevelPage.star. Example: with threshold 100, a filled_length of 93
        /// gives 100 &gt;= 100, so the star is earned.
        /// </summary>
        public void InterSectWithBar(float filled_length)
        {
            for (int i = 0; i < 3; i++)
            {
                if (7 + filled_length >= _intersect_xy[i] && starImage[i] == 1)
                {
                    AudioManager.PlaySound("star_earn");
                    _star_anim.Add(new Xml_Animation(0, 0, "star_anim", true, false));
                    starImage[i] = 0;
                    _supernova_particle_effects.Add(new Code_Files.SuperNova_Particle_Effect("game_star", Vector2(_star_xy[i].X, _star_xy[i].Y)));
                    // Only the first star cuts stepSize, to 30% of its value (for example 10
                    // becomes 3). Because starImage[0] is zeroed first, this runs once per level.
                    if (i == 0)
                    {
                        stepSize *= 0.30f;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the level-goal popup. The tween's Location.Y sets the backdrop's black opacity
        /// and Location.X shifts the panel and its contents vertically, so one tween drives both
        /// the fade and the slide.
        /// </summary>
        void DrawGoalAlertScreen()
        {
            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Microsoft.Xna.Framework.Color.Black * _tweenObject.Location.Y);
            // The loop below indexes this array, which has four slots, so the target list must
            // hold at most four entries.
            Vector2[] target_offsets = new Vector2[4];

            // Centres the targets as if each were 50 units wide inside a 280-unit strip starting
            // at x 150. The subtraction uses integer division, so two targets give 150 + 180 / 2 =
            // 240 and three give 150 + 130 / 2 = 215.
            float startX = 150 + ((280 - _list_of_target.Count * 50) / 2);

            // Slots sit at startX + 0, 65, 130 and 195 (the +15 - 15 cancels) at a fixed y of 170
            // inside the panel.
            target_offsets[0] = Vector2(startX + 15 - 15, 170 + 0);
            target_offsets[1] = Vector2(startX + 65, 170 + 0);
            target_offsets[2] = Vector2(startX + 130, 170 + 0);
            target_offsets[3] = Vector2(startX + 195, 170 + 0);

            // Overwrites _assets[0] with the popup panel texture; any other reader of slot 0 sees
            // SpriteArray[29] after this runs.
            _assets[0] = SpriteArray[29];

            // _X and _Y are the panel's top-left corner. _Y includes the tween offset, so the
            // heading and targets move with the panel.
            float _X = (Device_Width - _assets[0].Width) / 2;
            float _Y = (Device_Height - _assets[0].Height) / 2 + _tweenObject.Location.X;

            spriteBatch.Draw(_assets[0], Vector2(Device_Width / 2, Device_Height / 2 + _tweenObject.Location.X), null,
                                  Microsoft.Xna.Framework.Color.White, 0f, Vector2(_assets[0].Width / 2, _assets[0].Height / 2),
                                  1, SpriteEffects.None, 0f);

            // Centres the heading using its width measured at the same 0.59 draw scale, then
            // shifts it 60 units right.
            spriteBatch.DrawString(Bitmap_Font, "Complete these tasks", new Vector2((Device_Width - 0.59f * Bitmap_Font.MeasureString("Complete these tasks").Width) / 2f + 60, _Y + 136), Microsoft.Xna.Framework.Color.Orange,
                                0f, new Vector2(0, 0), 0.59f, SpriteEffects.None, 0f);


            for (int i = 0; i < _list_of_target.Count; i++)
            {
                _list_of_target[i].Draw(spriteBatch, target_offsets[i] + Vector2(_X, _Y), 1.0f);
                // Centres each count in a 50-unit slot that starts 14 units right of its target
                // and 30 units below it, using the width at the 0.6 draw scale.
                spriteBatch.DrawString(Bitmap_Font, _list_of_target[i]._level_display_count + "", new Vector2(target_offsets[i].X + _X + 14 + (50 - 0.6f * Bitmap_Font.MeasureString(_list_of_target[i]._level_display_count + "").Width) / 2f, target_offsets[i].Y + _Y + 30), Microsoft.Xna.Framework.Color.White,
                   0f, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0f);

            }
        }

        /// <summary>
        /// Draws in layers: the character, bar and stars first, then the Moves and Level labels and
        /// values, the goal targets at their own positions, and finally the power tray.
        /// </summary>
        void DrawHeader(Microsoft.Xna.Framework.GameTime gameTime)
        {
            DrawGirl();
            // Each label is centred in a 120-unit column as (120 - scaledWidth) / 2. The Moves
            // column starts at x 0; the Level column starts at 355 for the label and 350 for the
            // number.
            spriteBatch.DrawString(Bitmap_Font, "Moves", new Vector2((120 - 0.55f * Bitmap_Font.MeasureString("Moves").Width) / 2f, 146), Microsoft.Xna.Framework.Color.White,
                 0f, new Vector2(0, 0), 0.55f, SpriteEffects.None, 0f);

            spriteBatch.DrawString(Bitmap_Font, moves + "", new Vector2((120 - 0.95f * Bitmap_Font.MeasureString(moves + "").Width) / 2f, 175), Microsoft.Xna.Framework.Color.White,
                0f, new Vector2(0, 0), 0.95f, SpriteEffects.None, 0f);

            spriteBatch.DrawString(Bitmap_Font, "Level", new Vector2(355 + (120 - 0.6f * Bitmap_Font.MeasureString("Level").Width) / 2f, 151), Microsoft.Xna.Framework.Color.White,
                                  0f, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0f);

            spriteBatch.DrawString(Bitmap_Font, levelNumber + "", new Vector2(350 + (120 - 0.95f * Bitmap_Font.MeasureString(levelNumber + "").Width) / 2f, 180), Microsoft.Xna.Framework.Color.White,
                                0f, new Vector2(0, 0), 0.95f, SpriteEffects.None, 0f);


            for (int i = 0; i < _list_of_target.Count; i++)
            {
                _list_of_target[i].Draw(spriteBatch);
            }
            DrawPower(gameTime);
        }

        /// <summary>
        /// Draws the panda animation and two copies of SpriteArray[19] as side panels. It then
        /// re-covers a 50-unit background strip at y 234, draws the progress frame (_assets[23])
        /// and fill (_assets[24]), and places the three stars on top.
        /// </summary>
        void DrawGirl()
        {
            panda_game.Draw(spriteBatch, 264, 222);
            spriteBatch.Draw(SpriteArray[19], Vector2(10, 125), Microsoft.Xna.Framework.Color.White);
            spriteBatch.Draw(SpriteArray[19], Vector2(364, 130), Microsoft.Xna.Framework.Color.White);

            // 342 - 108 evaluates to 234, the same y as the destination, so the strip is taken
            // from the matching band of gameBackground offset by gameBackgroundSource.
            spriteBatch.Draw(gameBackground, new Rectangle(0, 234, Device_Width, 50), new Rectangle?(new Rectangle(gameBackgroundSource.X, gameBackgroundSource.Y + 342 - 108, Device_Width, 50)), Microsoft.Xna.Framework.Color.White);
            spriteBatch.Draw(_assets[23], new Vector2(5, 230), Microsoft.Xna.Framework.Color.White);
            // The source rectangle's width is bar_length truncated to int. This crops the fill
            // texture from its left edge, so the bar grows rightward without stretching.
            spriteBatch.Draw(_assets[24], new Vector2(7, 244), new Rectangle(0, 0, (int)bar_length, _assets[24].Height), Microsoft.Xna.Framework.Color.White);

            for (int i = 0; i < 3; i++)
            {
                // starImage[i] indexes LevelPage.star directly, so the 0 written by
                // InterSectWithBar swaps in the earned texture. Each star is drawn at 0.12 scale,
                // centred on _star_xy[i].
                spriteBatch.Draw(LevelPage.star[starImage[i]], new Vector2(_star_xy[i].X, _star_xy[i].Y), null,
                                Microsoft.Xna.Framework.Color.White, 0f, new Vector2(LevelPage.star[starImage[i]].Width / 2, LevelPage.star[starImage[i]].Height / 2),
                                0.12f, SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// Portrait power tray. SpriteArray[4] is centred at (Device_Width / 2, 765). The five
        /// slots sit at x = 58 + 74 * i, y = 770. An active slot shows icon _assets[14 + i] plus
        /// either the _assets[7] badge when its count is zero or the count as text; an inactive
        /// slot shows _assets[19]. is_power_active and MainPage._power_count both need at least
        /// five entries.
        /// </summary>
        void DrawPower(Microsoft.Xna.Framework.GameTime gameTime)
        {
            float y_shift = 65;
            spriteBatch.Draw(SpriteArray[4], Vector2(Device_Width / 2, 800 - 100 + y_shift), null,
                               Microsoft.Xna.Framework.Color.White, 0f, Vector2(SpriteArray[4].Width / 2, SpriteArray[4].Height / 2),
                               0.675f, SpriteEffects.None, 0f);

            // All five slots share scale 0.6 here, while the landscape tray uses a separate value
            // per slot.
            float[] scale = { 0.6f, 0.6f, 0.6f, 0.6f, 0.6f };
            float gap = -30;

            for (int i = 0; i < 5; i++)
            {
                if (is_power_active[i])
                {
                    spriteBatch.Draw(_assets[14 + i], Vector2(88 + (i * 74) + gap, 705 + y_shift), null,
                                Microsoft.Xna.Framework.Color.White, 0f, Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2),
                                scale[i], SpriteEffects.None, 0f);

                    if (MainPage._power_count[i] == 0)
                    {
                        spriteBatch.Draw(_assets[7], Vector2(97 + (i * 74) + gap, 710 + y_shift), null,
                                Microsoft.Xna.Framework.Color.White, 0f, Vector2(0, 0),
                                0.65f, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        // The count text steps 73.5 units per slot while the icons step 74, so by
                        // slot 4 the text sits 2 units further left relative to its icon than in
                        // slot 0.
                        spriteBatch.DrawString(Bitmap_Font, MainPage._power_count[i] + "", new Vector2(93 + i * 73.5f + gap, 707 + y_shift), Microsoft.Xna.Framework.Color.White,
                       0f, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0f);
                    }
                }
                else
                {
                    spriteBatch.Draw(_assets[19], Vector2(88 + (i * 74) + gap, 705 + y_shift), null,
                            Microsoft.Xna.Framework.Color.White, 0f, Vector2(_assets[19].Width / 2, _assets[19].Height / 2),
                            0.6f, SpriteEffects.None, 0f);
                }

            }

            // This code section is for color blast specific purpose,
            for (int i = 0; i < _list_of_color_blast.Count; i++)
            {
                // Redraws ring-tool colour blasts after the tray so they appear on top of it;
                // entries without is_ring_tool are left untouched.
                if (_list_of_color_blast[i].is_ring_tool)
                    _list_of_color_blast[i].DrawOverRing(spriteBatch);
            }
        }

        /// <summary>
        /// Landscape power tray. The tray sprite is rotated 90 degrees, centred at x 710 and
        /// mid-height, and scaled unevenly (0.7 by 0.79). Slots stack vertically at x 705, y = 88 +
        /// 77 * i, using the same active, zero-count and inactive rules as the portrait tray, with
        /// orange count text stepping 76.5 units.
        /// </summary>
        void DrawPowerLandScape(Microsoft.Xna.Framework.GameTime gameTime)
        {
            spriteBatch.Draw(SpriteArray[4], Vector2(710, Device_Height / 2), null,
                               Microsoft.Xna.Framework.Color.White, MathHelper.ToRadians(90f), Vector2(SpriteArray[4].Width / 2, SpriteArray[4].Height / 2),
                               Vector2(0.7f, 0.79f), SpriteEffects.None, 0f);
            float[] scale = { 0.38f, 0.35f, 0.34f, 0.30f, 0.35f };

            float gap = 0;

            for (int i = 0; i < 5; i++)
            {
                if (is_power_active[i])
                {
                    spriteBatch.Draw(_assets[14 + i], Vector2(705, 88 + (i * 77) + gap), null,
                                Microsoft.Xna.Framework.Color.White, 0f, Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2),
                                scale[i], SpriteEffects.None, 0f);

                    if (MainPage._power_count[i] == 0)
                    {
                        spriteBatch.Draw(_assets[7], Vector2(715, 95 + (i * 77) + gap), null,
                                Microsoft.Xna.Framework.Color.White, 0f, Vector2(0, 0),
                                0.52f, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        spriteBatch.DrawString(Bitmap_Font, MainPage._power_count[i] + "", new Vector2(712, 93 + i * 76.5f + gap), Microsoft.Xna.Framework.Color.Orange,
                       0f, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0f);
                    }
                }
                else
                {
                    spriteBatch.Draw(_assets[19], Vector2(705, 88 + (i * 77) + gap), null,
                            Microsoft.Xna.Framework.Color.White, 0f, Vector2(_assets[19].Width / 2, _assets[19].Height / 2),
                            0.6f, SpriteEffects.None, 0f);
                }

            }
            // This code section is for color blast specific purpose,
            for (int i = 0; i < _list_of_color_blast.Count; i++)
            {
                if (_list_of_color_blast[i].is_ring_tool)
                    _list_of_color_blast[i].DrawOverRing(spriteBatch);
            }
        }

        /// <summary>
        /// Scans rows top to bottom and columns left to right for horizontal, vertical or bomb
        /// specials and detonates each one found. canGoFurther is cleared before each detonation.
        /// With isColorGem false, the method stops after the first special; with true, it fires
        /// every special reached in the single pass.
        /// </summary>
        void FinalTryAnimation(bool isColorGem = false)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == "Move_Horizontal_Blast")
                    {
                        canGoFurther = false;
                        HorizontalGemRowBlast(i, j, false, true, true, 8, true, true);
                        if (!isColorGem)
                            return;
                    }
                    else if (_matrix[i, j] == "Move_Vertical_Blast")
                    {
                        canGoFurther = false;
                        VerticalGemColumnBlast(i, j, false, true, true, 8, true, true);
                        if (!isColorGem)
                            return;
                    }
                    else if (_matrix[i, j] == "Move_Bomb_Blast")
                    {
                        canGoFurther = false;
                        BombGemDeletion(i, j, false);
                        if (!isColorGem)
                            return;
                    }

                }
            }
        }

        /// <summary>
        /// Converts the stored gesture position to grid indices by subtracting the board offset and
        /// dividing by the cell size. The int cast truncates toward zero: with upperGap 200 and
        /// imageHeight 60, y 335 gives 135 / 60 = 2.25, so row 2. A point less than one cell above
        /// or left of the board also maps to 0, so callers must bounds-check the result against the
        /// grid.
        /// </summary>
        void GetRowCols(out int row, out int col)
        {
            row = (int)((gesture.Position.Y - upperGap) / imageHeight);
            col = (int)((gesture.Position.X - leftGap) / imageWidth);
        }

        /// <summary>
        /// Forwards the frame time unchanged to MatrixUpdate.
        /// </summary>
        void ReArrangeMatrix(Microsoft.Xna.Framework.GameTime gametime)
        {
            MatrixUpdate(gametime);
        }
        #endregion MonoGame

        #region Border_Related_methods
        /// <summary>
        /// Outlines the playable area, where "None" in borderMatrix means there is no cell. An
        /// empty cell gets a 5-unit strip on each side that touches a playable neighbour, drawn
        /// inside the empty cell. A playable cell on the grid's outer edge gets a strip just
        /// outside the grid. textShadows[1] draws the vertical strips and textShadows[0] the
        /// horizontal ones.
        /// </summary>
        public void DrawBorder(int i, int j)
        {
            int border_width = 5;
            if (borderMatrix[i, j] == "None")
            {
                if (j + 1 < cols)
                {
                    if (borderMatrix[i, j + 1] != "None")
                    {
                        // The strip covers the last 5 units of the empty cell, ending exactly on
                        // the shared edge at leftGap + (j + 1) * imageWidth.
                        spriteBatch.Draw(textShadows[1], new Rectangle(leftGap + (j + 1) * imageWidth - border_width, upperGap + i * imageHeight, border_width, imageHeight), _border_Color);
                    }
                }

                if (j - 1 >= 0)
                {
                    if (borderMatrix[i, j - 1] != "None")
                    {
                        spriteBatch.Draw(textShadows[1], new Rectangle(leftGap + (j) * imageWidth, upperGap + i * imageHeight, border_width, imageHeight), _border_Color);
                    }
                }

                if (i + 1 < rows)
                {
                    if (borderMatrix[i + 1, j] != "None")
                    {
                        spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, upperGap + (i + 1) * imageHeight - border_width, imageWidth, border_width), _border_Color);
                    }
                }

                if (i - 1 >= 0)
                {
                    if (borderMatrix[i - 1, j] != "None")
                    {
                        spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, border_width), _border_Color);
                    }
                }
            }

            // These are else-if pairs, so in a one-column grid (j is both 0 and cols - 1) a
            // playable cell gets only the right outer strip, and in a one-row grid only the bottom
            // one.
            if (borderMatrix[i, j] != "None" && j == cols - 1)
            {
                spriteBatch.Draw(textShadows[1], new Rectangle(leftGap + (j + 1) * imageWidth, upperGap + i * imageHeight, border_width, imageHeight), _border_Color);
            }
            else if (borderMatrix[i, j] != "None" && j == 0)
            {
                spriteBatch.Draw(textShadows[1], new Rectangle(leftGap + j * imageWidth - border_width, upperGap + i * imageHeight, border_width, imageHeight), _border_Color);
            }

            if (borderMatrix[i, j] != "None" && i == rows - 1)
            {
                spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, (upperGap + (i + 1) * imageHeight), imageWidth, border_width), _border_Color);
            }
            else if (borderMatrix[i, j] != "None" && i == 0)
            {
                spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight - border_width, imageWidth, border_width), _border_Color);
            }
        }

        /// <summary>
        /// Places corner pieces where the outline turns. The first chain handles playable cells on
        /// the grid's outer edge and applies only the first edge that matches. The four checks
        /// after it handle convex corners anywhere in the grid. Pieces drawn at a cell's top-left
        /// or bottom-left sit 5 units out from the cell's left edge, while right-side pieces sit 10
        /// units in from the right edge.
        /// </summary>
        public void DrawCorner(int i, int j)
        {
            int border_width = 5;

            // Right-column cells get a top-right piece when the cell above is empty and a
            // bottom-right piece when the cell below is empty. The neighbour checks are guarded so
            // indexing stays inside the grid.
            if (borderMatrix[i, j] != "None" && j == cols - 1)
            {
                if (i - 1 >= 0 && borderMatrix[i - 1, j] == "None")
                    spriteBatch.Draw(textCorner[5], Vector2(leftGap + (j + 1) * imageWidth - 10, upperGap + i * imageHeight - border_width), _border_Color);
                if (i + 1 < rows && borderMatrix[i + 1, j] == "None")
                    spriteBatch.Draw(textCorner[6], Vector2(leftGap + (j + 1) * imageWidth - 10, upperGap + (i + 1) * imageHeight - 10), _border_Color);
            }
            else if (borderMatrix[i, j] != "None" && j == 0)
            {
                if (i - 1 >= 0 && borderMatrix[i - 1, j] == "None")
                    spriteBatch.Draw(textCorner[4], Vector2(leftGap + (j) * imageWidth - border_width, upperGap + i * imageHeight - border_width), _border_Color);
                if (i + 1 < rows && borderMatrix[i + 1, j] == "None")
                    spriteBatch.Draw(textCorner[7], Vector2(leftGap + j * imageWidth - border_width, upperGap + (i + 1) * imageHeight - 10), _border_Color);
            }
            else if (borderMatrix[i, j] != "None" && i == rows - 1)
            {
                if (j - 1 >= 0 && borderMatrix[i, j - 1] == "None")
                    spriteBatch.Draw(textCorner[7], Vector2(leftGap + (j) * imageWidth - border_width, upperGap + (i + 1) * imageHeight - 10), _border_Color);
                if (j + 1 < cols && borderMatrix[i, j + 1] == "None")
                    spriteBatch.Draw(textCorner[6], Vector2(leftGap + (j + 1) * imageWidth - 10, upperGap + (i + 1) * imageHeight - 10), _border_Color);
            }
            else if (borderMatrix[i, j] != "None" && i == 0)
            {
                if (j - 1 >= 0 && borderMatrix[i, j - 1] == "None")
                    spriteBatch.Draw(textCorner[4], Vector2(leftGap + j * imageWidth - border_width, upperGap + i * imageHeight - border_width), _border_Color);
                if (j + 1 < cols && borderMatrix[i, j + 1] == "None")
                    spriteBatch.Draw(textCorner[5], Vector2(leftGap + (j + 1) * imageWidth - border_width - 5, upperGap + i * imageHeight - border_width), _border_Color);
            }

            // A playable cell whose upper and left neighbours are both empty gets a top-left
            // piece. The three checks that follow do the same for top-right, bottom-left and
            // bottom-right, each requiring the two neighbours to exist inside the grid.
            if (i > 0 && j > 0 && borderMatrix[i, j] != "None" && borderMatrix[i - 1, j] == "None" && borderMatrix[i, j - 1] == "None")
                spriteBatch.Draw(textCorner[4], Vector2(leftGap + (j) * imageWidth - border_width, upperGap + (i) * imageHeight - border_width), _border_Color);

            if (i > 0 && j < cols - 1 && borderMatrix[i, j] != "None" && borderMatrix[i - 1, j] == "None" && borderMatrix[i, j + 1] == "None")
                spriteBatch.Draw(textCorner[5], Vector2(leftGap + (j + 1) * imageWidth - 10, upperGap + (i) * imageHeight - border_width), _border_Color);

            if (i + 1 < rows && j > 0 && borderMatrix[i, j] != "None" && borderMatrix[i, j - 1] == "None" && borderMatrix[i + 1, j] == "None")
                spriteBatch.Draw(textCorner[7], Vector2(leftGap + (j) * imageWidth - border_width, upperGap + (i + 1) * imageHeight - 10), _border_Color);

            if (i + 1 < rows && j < cols - 1 && borderMatrix[i, j] != "None" && borderMatrix[i, j + 1] == "None" && borderMatrix[i + 1, j] == "None")
                spriteBatch.Draw(textCorner[6], Vector2(leftGap + (j + 1) * imageWidth - 10, upperGap + (i + 1) * imageHeight - 10), _border_Color);
        }
        #endregion

        #region Other_Methods_required
        /// <summary>
        /// Uses a substring test, so it accepts Move_Block1 through Move_Block6 and any other value
        /// containing "Move_Block".
        /// </summary>
        bool CheckIndex(int i, int j)
        {
            if (_matrix[i, j].Contains("Move_Block"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike CheckIndex, this accepts only these six exact names.
        /// </summary>
        public bool CheckSimpleBlock(int i, int j)
        {
            if (_matrix[i, j] == "Move_Block1" || _matrix[i, j] == "Move_Block2" || _matrix[i, j] == "Move_Block3" ||
                _matrix[i, j] == "Move_Block4" || _matrix[i, j] == "Move_Block5" || _matrix[i, j] == "Move_Block6")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses one rendering path per cell in priority order: toy cell, timer bomb
        /// (_bombMovesMatrix not -1), crystal, Move_Crab, then the default sprite. Every path
        /// except the crab path looks up _image_mapping_data by the cell's string, and all sprites
        /// are centred on the cell.
        /// </summary>
        void GemsTypeDraw(int i, int j)
        {
            // Prefixes the image name with the cell's block-type string. Only the default path
            // uses this name, falling back to the plain image name when _sprites lacks the
            // prefixed key.
            string name = _block_type_matrix[i, j] + _image_mapping_data[_matrix[i, j]].image_name;
            int texture = _image_mapping_data[_matrix[i, j]].texture_index;
            // Multiplies the mapped per-piece scale by the orientation factor; the timer path
            // ignores it and uses 0.66 times the orientation factor instead.
            float scale = _image_mapping_data[_matrix[i, j]].scale * scale_for_orientation;
            if (_is_toy_matrix[i, j])
            {
                spriteBatch.Draw(LevelPage.Instance._textures[texture], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                              new Rectangle?(_sprites[_image_mapping_data[_matrix[i, j]].image_name]._source), Microsoft.Xna.Framework.Color.White, _sprites[_image_mapping_data[_matrix[i, j]].image_name].angle,
                              _sprites[_image_mapping_data[_matrix[i, j]].image_name].center, scale, SpriteEffects.None, 0f);
            }
            else if (_bombMovesMatrix[i, j] != -1)
            {
                // Timer bombs always use texture 13 with the "Timer_" sprite variant, and the
                // remaining-moves count is printed over it.
                name = "Timer_" + _image_mapping_data[_matrix[i, j]].image_name;
                texture = 13;
                spriteBatch.Draw(LevelPage.Instance._textures[texture], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                               new Rectangle?(_sprites[name]._source), Microsoft.Xna.Framework.Color.White, _sprites[name].angle,
                               _sprites[name].center, 0.66f * scale_for_orientation, SpriteEffects.None, 0f);
                string text = _bombMovesMatrix[i, j] + "";
                // Reads the bomb's colour from the last character of the cell string. For example,
                // a name ending in 3 selects _timer_bomb_moves_color_actual[2]. Convert.ToInt32
                // throws FormatException when that character is not a digit.
                int color_number = Convert.ToInt32(_matrix[i, j][_matrix[i, j].Length - 1].ToString()); ;

                // At 5 or fewer moves, sets isBomb_available (nothing in this method clears it)
                // and multiplies the text scale by scal_bomb_effect. The centring uses the same
                // scaled size, so the number stays centred as that factor changes. Both branches
                // then move the text 12 * scale_for_orientation below centre.
                if (_bombMovesMatrix[i, j] <= 5)
                {
                    isBomb_available = true;

                    spriteBatch.DrawString(Bitmap_Font, text, new Vector2((leftGap + j * imageWidth + (imageWidth - 0.5f * scale_for_orientation * scal_bomb_effect * Bitmap_Font.MeasureString(text).Width) / 2f),
                       (upperGap + i * imageHeight + (imageHeight - 0.5f * scale_for_orientation * scal_bomb_effect * Bitmap_Font.MeasureString(text).Height) / 2f) + 12 * scale_for_orientation),
                            _timer_bomb_moves_color_actual[color_number - 1], 0f, new Vector2(0, 0),
                       0.5f * scale_for_orientation * scal_bomb_effect, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.DrawString(Bitmap_Font, text, new Vector2((leftGap + j * imageWidth + (imageWidth - 0.5f * scale_for_orientation * Bitmap_Font.MeasureString(text).Width) / 2f),
                       (upperGap + i * imageHeight + (imageHeight - 0.5f * scale_for_orientation * Bitmap_Font.MeasureString(text).Height) / 2f) + 12 * scale_for_orientation),
                            _timer_bomb_moves_color_actual[color_number - 1], 0f, new Vector2(0, 0),
                       0.5f * scale_for_orientation, SpriteEffects.None, 0f);
                }
            }
            else if (_matrix[i, j].Contains("Crystal"))
            {
                // Draws the crystal base. When the cell has a crystal animation key, it adds that
                // overlay with opacity from _tweenObject.Location.X (the same field that slides
                // the goal popup) and a rotating _crystal_star, whose rotation is converted from
                // degrees.
                name = _image_mapping_data[_matrix[i, j]].image_name;
                texture = _image_mapping_data[_matrix[i, j]].texture_index;
                spriteBatch.Draw(LevelPage.Instance._textures[texture], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                              new Rectangle?(_sprites[name]._source), ColorUpdate(255, 255, 255, 255), _sprites[name].angle,
                              _sprites[name].center, scale, SpriteEffects.None, 0f);

                if (_crystal_animation[i, j] != "")
                {
                    name = _image_mapping_data[_crystal_animation[i, j]].image_name;
                    texture = _image_mapping_data[_crystal_animation[i, j]].texture_index;

                    spriteBatch.Draw(LevelPage.Instance._textures[texture], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                                  new Rectangle?(_sprites[name]._source), Microsoft.Xna.Framework.Color.White * _tweenObject.Location.X, _sprites[name].angle,
                                  _sprites[name].center, scale, SpriteEffects.None, 0f);


                    spriteBatch.Draw(_crystal_star._image, new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2 + 5),
                                  null, _crystal_star.getColor(), MathHelper.ToRadians(_crystal_star.getRotation()), new Vector2(_crystal_star._image.Width / 2, _crystal_star._image.Height / 2), _crystal_star.getScale(), SpriteEffects.None, 0f);

                }
            }
            else if (_matrix[i, j] == "Move_Crab")
            {
                // The crab cell uses the _butter_fly animation at a fixed 0.84 scale and skips the
                // mapping lookup entirely.
                _butter_fly.Draw(spriteBatch, 0f, Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), 0.84f);
            }
            else
            {
                if (_sprites.ContainsKey(name))
                {
                    spriteBatch.Draw(LevelPage.Instance._textures[texture], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                              new Rectangle?(_sprites[name]._source), Microsoft.Xna.Framework.Color.White, _sprites[name].angle,
                               _sprites[name].center, scale, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(LevelPage.Instance._textures[texture], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                              new Rectangle?(_sprites[_image_mapping_data[_matrix[i, j]].image_name]._source), Microsoft.Xna.Framework.Color.White, _sprites[_image_mapping_data[_matrix[i, j]].image_name].angle,
                               _sprites[_image_mapping_data[_matrix[i, j]].image_name].center, scale, SpriteEffects.None, 0f);
                }
            }
        }
        #endregion
    }
}
