/*
 * Renders the play screen each frame as layers drawn back to front: the backdrop and dark cell
 * tiles, then pieces read from the string grid `_matrix`, then ice, bubble, border and effect
 * overlays, then the header, counts and popups, and last the achievement text. Every sprite call
 * passes layer depth 0, so depth never orders them, and moving a block of calls changes what
 * covers what. No call here begins or ends `spriteBatch`, so it must already be open. While a
 * power is chosen, the board is redrawn above a dimming layer and the chosen power's panel is
 * drawn on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using System;
using Color = Microsoft.Xna.Framework.Color;
using Console = System.Console;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using System.Xml.Linq;
using MonoGame.Extended.BitmapFonts;
using TweenEngine;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Draws one frame in layer order. It has one side effect: near the end, `light_rotate`
        /// goes up by one per call, so that value counts drawn frames rather than elapsed time.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The backdrop is drawn from the `gameBackgroundSource` offset. `DrawImage` and the
            // corner patch near the end use the same offset, so their repainted regions line up
            // with this one.
            spriteBatch.Draw(gameBackground, Vector2(0,0), gameBackgroundSource, Color.White);

            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] != "None")
                    {
                        // A dark tile, 80% black, fills every cell that is not "None". Cell (i, j)
                        // starts at x = leftGap + j*imageWidth and y = upperGap + i*imageHeight,
                        // so with leftGap 20 and imageWidth 80, column 2 starts at x 180.
                        spriteBatch.Draw(screenManager.blank, Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight), Color.Black * 0.8f);
                    }
                }
            }
              
            // Bowling objects are drawn before the pieces, so any piece drawn later in the same
            // spot covers them.
            for (int i = 0; i < _listOfBowling.Count; i++)
            {
                _listOfBowling[i].Draw(spriteBatch);
            }
            
            string key = "";
            int textureIndex = 0;

            for (int k = 0; k < _xml_animations.Count; k++)
            {
                // Only animations flagged to move with the board are drawn here, beneath the
                // pieces, and they are given `_tweenObjectMovement.Location`. The rest are drawn
                // near the end, above the header, without it.
                if(_xml_animations[k].is_move_with_matrix == true)
                {
                    _xml_animations[k].Draw(spriteBatch, _tweenObjectMovement.Location);
                }
                
            }

            
            for (int i = 0; i < _listofSwapObjects.Count; i++)
            {
                _listofSwapObjects[i].Draw(spriteBatch);
            }

            // Rows run from bottom to top, so a sprite that spills upward past its cell is covered
            // by the row above it, which is drawn later.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    //Fixed Objects
                    if (_matrix[i, j] != "None")
                    {
                        // Cells that `CheckForFixed` accepts draw their mapped sprite centred in
                        // the cell, at the mapped scale times `scale_for_orientation`. With
                        // leftGap 20, imageWidth 80 and j 2, the centre x is 20+160+40 = 220.
                        if (CheckForFixed(i,j))
                        {
                            key = _image_mapping_data[_matrix[i, j]].image_name;
                            textureIndex = _image_mapping_data[_matrix[i, j]].texture_index;
                            spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source, Color.White, _sprites[key].angle, _sprites[key].center, _image_mapping_data[_matrix[i, j]].scale * scale_for_orientation, SpriteEffects.None, 0);
                        }
                        else if (CheckForCage(i,j))
                        {
                            // A caged cell first draws its piece through `GemsTypeDraw`, then the
                            // shine on top of it, 2.5 px below the centre at scale 0.55.
                            GemsTypeDraw(i, j);
                            // handle Cage DRAW
                            key = "Cage";
                            textureIndex = 13;
                            _ice_shine.Draw(spriteBatch, 0, Vector2(leftGap + j * imageWidth + imageWidth / 2,
                                upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);

                        }
                        //Normal objects
                        else if (Convert.ToString(_matrix[i, j][0]) == "M")
                        {
                            // Only names starting with "M" reach `DrawGems`. A cell that is not
                            // "None" and is not fixed, caged or "M"-prefixed draws nothing in this
                            // pass.
                            DrawGems(i , j);
                        }

                    }
                }
            }

            for (int element = 0; element < _listOfStatue.Count; element++)
            {
                _listOfStatue[element].Draw(spriteBatch);
            }

            // Falling blocks are drawn after the settled pieces, so a block passing over a cell
            // appears on top of what sits there.
            for (int i = 0; i < _list_of_new_created_blocks.Count; i++)
            {
                _list_of_new_created_blocks[i].Draw(spriteBatch, scale_for_orientation);
            }


            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Ice has its own pass after the pieces and falling blocks, so it covers them.
                    // The sprite is turned a further 90 degrees, and its scale is stretched by 1.1
                    // along the sprite's own Y axis, which runs across the screen after the turn.
                    // A mapped scale of 0.5 at orientation 1 gives (0.5, 0.55).
                    if (_matrix[i, j] == "Fixed_Ice")
                    {
                        key = _image_mapping_data[_matrix[i, j]].image_name;
                        textureIndex = _image_mapping_data[_matrix[i, j]].texture_index;
                        spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source, Color.White, _sprites[key].angle + MathHelper.ToRadians(90), _sprites[key].center, new Vector2(_image_mapping_data[_matrix[i, j]].scale * scale_for_orientation, _image_mapping_data[_matrix[i, j]].scale * 1.100F * scale_for_orientation), SpriteEffects.None, 0);
                    }
                    else if(_matrix[i, j] == "Fixed_Cage_Ice")
                    {
                        // handle Ice
                        key = _image_mapping_data["Fixed_Ice"].image_name;
                        textureIndex = _image_mapping_data["Fixed_Ice"].texture_index;
                        // Caged ice draws the "Fixed_Ice" mapping entry without the extra turn or
                        // stretch, then the same cage shine as the piece pass.
                        spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source, Color.White, _sprites[key].angle, _sprites[key].center, _image_mapping_data["Fixed_Ice"].scale * scale_for_orientation, SpriteEffects.None, 0);
                        // handle Cage DRAW
                        key = "Cage";
                        textureIndex = 13;
                        _ice_shine.Draw(spriteBatch, 0, Vector2(leftGap + j * imageWidth + imageWidth / 2,
                                                        upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);
                    }

                }
            }



            for (int i = 0; i < _xml_animations_to_complete.Count; i++)
            {
                _xml_animations_to_complete[i].Draw(spriteBatch);
            }

            // Create Ice animation

            if (isCreateIce == true)
            {
                // The effect sits on the newest entry of `_listOfIce`, so that list must hold at
                // least one item while `isCreateIce` is true. X is the row and Y the column here,
                // since X is scaled by `imageHeight`. The effect is drawn 1 px left of the cell
                // centre and turned 90 degrees.
                int lastIce = _listOfIce.Count - 1;
                _ice_create.Draw(spriteBatch, MathHelper.ToRadians(90), Vector2(leftGap + _listOfIce[lastIce].Y * imageWidth + imageWidth / 2 - 1,
                    upperGap + _listOfIce[lastIce].X * imageHeight + imageHeight / 2), new Vector2(0.5f, 0.55f));
            }

            if(noMoreMatch)
            {
                // While `noMoreMatch` is set, each swap element is drawn at its image's current
                // position. Its `bomb_count` is passed along so timer pieces show their count.
                for (int i = 0; i < _list_of_swap_elements.Count; i++)
                {
                    GemsTypeDrawForNoMoreMatch(_list_of_swap_elements[i]._image._imageName, _list_of_swap_elements[i].row,
                        _list_of_swap_elements[i].col, _list_of_swap_elements[i]._image.getPosition(), _list_of_swap_elements[i].bomb_count);
                }
            }

            // `DrawImage` repaints the backdrop over the strip above the board, every "None" cell
            // and the left margin, so anything drawn so far in those areas is hidden.
            DrawImage();

            // Borders come after that repaint, so they stay visible at the board's edge.
            DrawSides();
            for (int i = 0; i < _listOfRotor.Count; i++)
            {
                _listOfRotor[i].Draw(spriteBatch);
            }

            // teddy bear animations
            for (int i = 0; i < teddy_animations.Count; i++)
            {
                teddy_animations[i].Draw(spriteBatch);
            }

            // Bubbles are drawn above pieces, ice and borders, using the "Bubble" mapping entry,
            // wherever `_Bubble_matrix` is true.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_Bubble_matrix[i, j] == true)
                    {
                        key = _image_mapping_data["Bubble"].image_name;
                        textureIndex = _image_mapping_data["Bubble"].texture_index;
                        spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source,
                            Color.White, _sprites[key].angle, _sprites[key].center, _image_mapping_data["Bubble"].scale * scale_for_orientation, SpriteEffects.None, 0);
                    }
                }
            }

            
            // Shot bubbles use texture 13 and the "Bubble" sprite directly, at half of
            // `Instance.scale_for_orientation`. Each one is placed at its item's current
            // `_position` location rather than at a cell.
            for (int i = 0; i < items_to_shoot.Count; i++)
            {
                spriteBatch.Draw(Instance._assets[13], items_to_shoot[i]._position.Location, _sprites["Bubble"]._source, Color.White,
                    _sprites["Bubble"].angle, _sprites["Bubble"].center, 0.5f *Instance.scale_for_orientation, SpriteEffects.None, 0);
            }

            for(int i = 0; i < _listOfStack.Count; i++)
            {
                _listOfStack[i].Draw(spriteBatch);
            }
            
            // Fixed items draw their base layers from last to first, then all their upper layers
            // from first to last, so every upper layer covers every base layer.
            for (int i = _list_of_fixed_items.Count - 1; i >= 0 ; i--)
            {
                _list_of_fixed_items[i].Draw(spriteBatch);
            }

            for (int i = 0; i < _list_of_fixed_items.Count; i++)
            {
                _list_of_fixed_items[i].DrawUpperLayer(spriteBatch);
            }

            
            //color blast
            
            for (int i = 0; i < _list_of_color_blast.Count; i++)
            {
                _list_of_color_blast[i].Draw(spriteBatch);
            }

            for (int i = 0; i < line_Bullets.Count; i++)
            {
                line_Bullets[i].Draw(spriteBatch);
            }
            
            // The header comes after the board effects, so the jumping pieces, loose animations
            // and target counts drawn below appear over it.
            DrawHeader(gameTime);

            for (int i = 0; i < _listOfJumping.Count; i++)
            {
                _listOfJumping[i].Draw(spriteBatch);
            }

            for (int i = 0; i < _xml_animations.Count; i++)
            {
                if (!_xml_animations[i].is_move_with_matrix)
                    _xml_animations[i].Draw(spriteBatch);
            }

            for (int i = 0; i < _list_of_target.Count; i++)
            {
                // Only positive counts are shown. The text is centred in a 30 px slot using its
                // width measured at scale 1 times 0.73: a width of 20 gives (30-14.6)/2 = 7.7 px
                // to the right, and the text sits 10 px down.
                if (_list_of_target[i].Level_display_count > 0)
                    spriteBatch.DrawString(Bitmap_Font, "" + _list_of_target[i].Level_display_count, _list_of_target[i].position + new Vector2((30 - 0.73f * Bitmap_Font.MeasureString("" + _list_of_target[i].Level_display_count).Width) / 2, 10), Color.White,
                        0, new Vector2(0, 0), 0.73f * scale_for_orientation, SpriteEffects.None, 0);
            }

            for (int i = 0; i < _listOfSpecialCreate.Count; i++)
            {
                _listOfSpecialCreate[i].Draw(spriteBatch);
            }

            for (int i = 0; i < _listOfSpineAnimations.Count; i++)
            {
                _listOfSpineAnimations[i].Draw(spriteBatch, screenManager);
            }

            // A 35 by 80 patch of backdrop is redrawn at the top-left corner, with the same source
            // offset as the full backdrop, covering whatever earlier layers put there.
            spriteBatch.Draw(gameBackground, Rectangle(0, 0, 35, 80), new Rectangle(gameBackgroundSource.X, gameBackgroundSource.Y, 35 , 80), Color.White);
            Show_Free_Coins(gameTime);



            for (int i = 0; i < listOfProjectileStone.Count; i++)
            {
                listOfProjectileStone[i].Draw(spriteBatch);
            }

            for (int element = 0; element < listOfMovingScore.Count; element++)
            {
                listOfMovingScore[element].Draw(spriteBatch);

            }


            for (int i = 0; i < _list_of_tick.Count; i++)
            {
                _list_of_tick[i].Draw(spriteBatch);
            }


            if (isGoalScreen)
                DrawGoalAlertScreen();
            
            // The power panel is drawn only while a power is chosen (`power_selected` is not -1)
            // and help is not showing. When `_DrawHelp` is set, help is drawn in its place.
            if ( power_selected != -1 && _DrawHelp == false)
                Draw_Power_Selected();
            
            if (_DrawHelp)
                DrawHelp();
            

            for (int i = 0; i < _supernova_particle_effects.Count; i++)
            {
                _supernova_particle_effects[i].Draw(spriteBatch);
            }

            for (int i = 0; i < _listOfCollect.Count; i++)
            {
                _listOfCollect[i].Draw(spriteBatch);
            }
            light_rotate++;

            for (int i = 0; i < _list_Of_Merge_Power.Count; i++)
            {
                _list_Of_Merge_Power[i].Draw(spriteBatch);
            }

            DrawTextDialogue();

            // The achievement image is centred on its position using half its texture size, with
            // its own colour and scale. It is the last thing drawn here before `base.Draw`.
            spriteBatch.Draw(_achievement_text._image, _achievement_text.getPosition(), null, _achievement_text.getColor(), 0,
                                 new Vector2(_achievement_text._image.Width / 2, _achievement_text._image.Height / 2), _achievement_text.getScale(), SpriteEffects.None, 0);

            base.Draw(gameTime);
        }

        /// <summary>
        /// Shows the reward button when `screenManager.Is_Any_Vidoe_Ad_Available` is true, and
        /// otherwise a single icon from asset 19 at scale 0.6. All positions are fixed pixels and
        /// do not use `scale_for_orientation`.
        /// </summary>
        private void Show_Free_Coins(GameTime gameTime)
        {
            if(screenManager.Is_Any_Vidoe_Ad_Available())
            {
                // Positions are advanced inside the draw path, so the button's motion moves on
                // once per drawn frame.
                _video_ad_back.UpdatePosition(gameTime);
                _video_ad_back.Draw(gameTime, spriteBatch, screenManager, Vector2(425, 770));
                _video_ad.UpdatePosition(gameTime);
                _video_ad.Draw(gameTime, spriteBatch, screenManager, Vector2(425, 760));
                // Each label is drawn twice from the same top-left point, black at 0.51 and then
                // white at 0.5. The slightly larger black copy shows as an edge along the right
                // and bottom of the white text.
                spriteBatch.DrawString(Bitmap_Font, "Free", Vector2(401, 730), Color.Black, 0,
                    new Vector2(0, 0), 0.51f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Bitmap_Font, "Free", Vector2(401, 730), Color.White, 0,
                    new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Bitmap_Font, "Coins", Vector2(398, 750), Color.Black, 0,
                    new Vector2(0, 0), 0.51f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Bitmap_Font, "Coins", Vector2(398, 750), Color.White, 0,
                    new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(Instance._assets[19], Vector2(423, 770), null, Color.White, 0,
                    new Vector2(Instance._assets[19].Width / 2, Instance._assets[19].Height / 2), 0.6f, SpriteEffects.None, 0);
            }
            
        }

        /// <summary>
        /// Dims everything drawn so far with 90% black, then redraws the board layers above it, so
        /// the board stays bright while the header and effects stay dimmed. Statues, falling blocks
        /// and animations are not redrawn, so they stay under the dimming. It then draws the slot
        /// row and the chosen power's icon, title and description.
        /// </summary>
        private void Draw_Power_Selected()
        {
            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.9f);

            string key = "";
            int textureIndex = 0;

            for (int i = 0; i < _listOfBowling.Count; i++)
            {
                _listOfBowling[i].Draw(spriteBatch);
            }
            
             // These are the same piece and ice passes as in `Draw`, repeated above the dimming.
             for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    //Fixed Objects
                    if (_matrix[i, j] != "None")
                    {
                        if (CheckForFixed(i,j))
                        {
                            key = _image_mapping_data[_matrix[i, j]].image_name;
                            textureIndex = _image_mapping_data[_matrix[i, j]].texture_index;
                            spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source, Color.White, _sprites[key].angle, _sprites[key].center, Instance._image_mapping_data[_matrix[i, j]].scale * Instance.scale_for_orientation, SpriteEffects.None, 0);
                        }
                        else if (CheckForCage(i,j))
                        {
                            GemsTypeDraw(i, j);
                            // handle Cage DRAW
                            key = "Cage";
                            textureIndex = 13;
                            _ice_shine.Draw(spriteBatch, 0, Vector2(leftGap + j * imageWidth + imageWidth / 2,
                                upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);

                        }
                        //Normal objects
                        else if (Convert.ToString(_matrix[i, j][0]) == "M")
                        {
                            DrawGems(i, j);
                        }

                    }
                }
            }
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if(_matrix[i,j] == "Fixed_Ice")
                    {
                        key = _image_mapping_data[_matrix[i, j]].image_name;
                        textureIndex = _image_mapping_data[_matrix[i, j]].texture_index;
                        spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2,
                            upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source, Color.White,
                            _sprites[key].angle + MathHelper.ToRadians(90), _sprites[key].center,
                            new Vector2(_image_mapping_data[_matrix[i, j]].scale * scale_for_orientation, _image_mapping_data[_matrix[i, j]].scale * 1.100F * scale_for_orientation), SpriteEffects.None, 0);
                    }
                    else if(_matrix[i,j] == "Fixed_Cage_Ice")
                    {
                        // handle Ice
                        key = _image_mapping_data["Fixed_Ice"].image_name;
                        textureIndex = _image_mapping_data["Fixed_Ice"].texture_index;
                        spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source, Color.White, _sprites[key].angle, _sprites[key].center, _image_mapping_data["Fixed_Ice"].scale * Instance.scale_for_orientation, SpriteEffects.None, 0);
                        // handle Cage DRAW
                        key = "Cage";
                        textureIndex = 13;
                        _ice_shine.Draw(spriteBatch, 0, Vector2(leftGap + j * imageWidth + imageWidth / 2,
                                                        upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);
                    }
                }
            }


           
            DrawSides();
            for (int i = 0; i < _listOfRotor.Count; i++)
            {
                _listOfRotor[i].Draw(spriteBatch);
            }
            
           
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if(_Bubble_matrix[i , j] == true)
                    {
                        key = _image_mapping_data["Bubble"].image_name;
                        textureIndex = _image_mapping_data["Bubble"].texture_index;
                        spriteBatch.Draw(Instance._assets[textureIndex], Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), _sprites[key]._source,
                            Color.White, _sprites[key].angle, _sprites[key].center, _image_mapping_data["Bubble"].scale * Instance.scale_for_orientation, SpriteEffects.None, 0);
                    }
                }
            }
            
            
            for(int i = 0; i < _listOfStack.Count; i++)
            {
                _listOfStack[i].Draw(spriteBatch);
            }
            
            // Unlike in `Draw`, base layers go in list order here; the upper layers still follow
            // all of them.
            for (int i = 0; i < _list_of_fixed_items.Count; i++)
            {
                _list_of_fixed_items[i].Draw(spriteBatch);
            }
            
            for (int i = 0; i < _list_of_fixed_items.Count; i++)
            {
                _list_of_fixed_items[i].DrawUpperLayer(spriteBatch);
            }
            if (is_cube_color_change == true)
            {
                // The `_power_description` entry is overwritten on every frame, so any later read
                // of that index sees this text. The '#' marks a line break for the split below.
                _power_description[power_selected] = "Choose a syringe downward to#change cube's color";

                eyeScale = Vector2(1.5f, 1.5f);
                DrawEye(color_cube_row, color_cube_col);
                float tankY = 65;
                spriteBatch.Draw(SpriteArray[4], Vector2(Device_Width / 2, 700 + tankY), null, Color.White, 0, new Vector2(SpriteArray[4].Width / 2, SpriteArray[4].Height / 2), 0.7f, SpriteEffects.None, 0);
                float x_gap = -30;

                for (int i = 0; i < color_cube_change.Count; i++)
                {
                    // One icon is drawn per entry of `color_cube_change`, taken from
                    // `SpriteArray[12 + value - 1]`, so values start at 1. The x position is 88 +
                    // i*74 - 30, giving 58, 132 and 206 for the first three, all at y 770.
                    spriteBatch.Draw(SpriteArray[12 + (color_cube_change[i] - 1)], Vector2(88 + i * 74 + (x_gap), 705 + tankY), null, Color.White, 0, new Vector2(SpriteArray[12 + (color_cube_change[i] - 1)].Width / 2, SpriteArray[12 + (color_cube_change[i] - 1)].Height / 2), 0.55f, SpriteEffects.None, 0);

                }
            }
            else
            {
                // `scales` has five entries, so `power_selected` must be 0 to 4 here. The
                // highlight from asset 20 spins by `rotation` behind the icon in slot x = 58 +
                // 74*power_selected, which is 206 for power 2.
                float[] scales = { 0.75f, 0.75f, 0.75f, 0.75f, 0.75f };

                float x_gap = -30;
                float tankY = 65;
                spriteBatch.Draw(Instance._assets[20], Vector2(88 + power_selected * 74 + (x_gap), 705 + tankY), null, Color.White, rotation, new Vector2(Instance._assets[20].Width / 2, Instance._assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                spriteBatch.Draw(Instance._assets[14 + power_selected], Vector2(88 + power_selected * 74 + (x_gap), 705 + tankY), null, Color.White, 0, new Vector2(Instance._assets[14 + power_selected].Width / 2, Instance._assets[14 + power_selected].Height / 2), scales[power_selected], SpriteEffects.None, 0);
            }

            // The large icon, yellow title and description lines head the panel. Lines split at
            // '#' fall at y 140, 170, 200 and so on.
            spriteBatch.Draw(Instance._assets[14 + power_selected], Vector2(75, 145), null, Color.White, 0, new Vector2(Instance._assets[14 + power_selected].Width / 2, Instance._assets[14 + power_selected].Height / 2), 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(Bitmap_Font, _power_titles[power_selected], Vector2(150, 90), Color.Yellow, 0, new Vector2(0f, 0f), 1, SpriteEffects.None, 0);

            var descriptionLines = _power_description[power_selected].Split('#');

            for (int i = 0; i < descriptionLines.Length; i++)
            {
                spriteBatch.DrawString(Bitmap_Font, descriptionLines[i], Vector2(160, 105 + i * 30 + 35), Color.White, 0, new Vector2(0f, 0f), 0.6f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Draws the chosen power's panel in a layout picked by `screenManager.screen_orientation`.
        /// Landscape puts the slots in a column at x 705 and splits the title into one word per
        /// line. The other orientation matches `Draw_Power_Selected`, with the title and icon
        /// placed higher and the text drawn at scale 0.55.
        /// </summary>
        private void Draw_Selected_For_UWP()
        {
            float scale = 0.55f;

            if (screenManager.screen_orientation == ScreenManager.Orientation.Landscape)
            {

                if (is_cube_color_change == true)
                {
                    _power_description[power_selected] = "Choose a color#rightward to#change cube's#color";
                    eyeScale = Vector2(1.5f, 1.5f);
                    DrawEye(color_cube_row, color_cube_col);
                    int block_size = block_indexes.Count;
                    string set_key = "";

                    // The block tiles are centred vertically: n tiles of 66 px with 6 px gaps
                    // between them. With Device_Height 480 and n 3, the top gap is (480-210)/2 =
                    // 135, and the tiles start at y 135, 207 and 279 on a 72 px stride.
                    int y_gap = (Device_Height - (66 * block_size + (6) * (block_size - 1))) / 2;

                    // draw block path

                    for (int i = 0; i < block_size; i++)
                    {
                        set_key = _image_mapping_data["Move_Block" + block_indexes[i]].image_name;
                        spriteBatch.Draw(_assets[26], Rectangle(674, y_gap + i * (72), 61, 66), null, Color.White);
                        // Each block sprite comes from the "Move_Block" mapping entry for its
                        // index. It is drawn from texture 13 of the level page, centred in its
                        // tile at x 704 and half the 66 px height down.
                        spriteBatch.Draw(LevelPage.Instance._textures[13], new Vector2(704, y_gap + i * (72) + 33), _sprites[set_key]._source, Color.White, _sprites[set_key].angle, _sprites[set_key].center, Vector2(0.75f, 0.75f), SpriteEffects.None, 0);
                    }

                }
                else
                {

                    // Here each power has its own scale. The slot y is 88 + 77*power_selected,
                    // which is 242 for power 2.
                    float[] scales = { 0.475f, 0.4375f, 0.425f, 0.375f, 0.4375f };

                    float x_gap = 0;
                    spriteBatch.Draw(Instance._assets[20], Vector2(705, 88 + power_selected * 77 + (x_gap)), null, Color.White, rotation, new Vector2(Instance._assets[20].Width / 2, Instance._assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                    spriteBatch.Draw(Instance._assets[14 + power_selected], Vector2(705, 88 + power_selected * 77 + (x_gap)), null, Color.White, 0, new Vector2(Instance._assets[14 + power_selected].Width / 2, Instance._assets[14 + power_selected].Height / 2), scales[power_selected], SpriteEffects.None, 0);
                }

                spriteBatch.Draw(Instance._assets[14 + power_selected], Vector2(45, 110), null, Color.White, 0, new Vector2(Instance._assets[14 + power_selected].Width / 2, Instance._assets[14 + power_selected].Height / 2), 0.45f, SpriteEffects.None, 0);
                // The title is split on spaces and drawn one word per line, 25 px apart, starting
                // at y 95.
                var title = _power_titles[power_selected].Split(' ');

                for (int i = 0; i < title.Length; i++)
                    spriteBatch.DrawString(Bitmap_Font, title[i], Vector2(80, 95 + i * 25), Color.Yellow, 0, new Vector2(0f, 0f), 0.65f, SpriteEffects.None, 0);


                var descriptionLines = _power_description[power_selected].Split('#');

                for (int i = 0; i < descriptionLines.Length; i++)
                {
                    spriteBatch.DrawString(Bitmap_Font, descriptionLines[i], Vector2(20, 155 + i * 30), Color.White, 0, new Vector2(0f, 0f), scale, SpriteEffects.None, 0);
                }


            }
            else
            {


                if (is_cube_color_change == true)
                {
                    _power_description[power_selected] = "Choose a syringe downward to#change cube's color";

                    eyeScale = Vector2(1.5f, 1.5f);
                    DrawEye(color_cube_row, color_cube_col);
                    float tankY = 65;
                    spriteBatch.Draw(SpriteArray[4], Vector2(Device_Width / 2, 700 + tankY), null, Color.White, 0, new Vector2(SpriteArray[4].Width / 2, SpriteArray[4].Height / 2), 0.7f, SpriteEffects.None, 0);
                    float x_gap = -30;

                    for (int i = 0; i < color_cube_change.Count; i++)
                    {
                        spriteBatch.Draw(SpriteArray[12 + (color_cube_change[i] - 1)], Vector2(88 + i * 74 + (x_gap), 705 + tankY), null, Color.White, 0, new Vector2(SpriteArray[12 + (color_cube_change[i] - 1)].Width / 2, SpriteArray[12 + (color_cube_change[i] - 1)].Height / 2), 0.55f, SpriteEffects.None, 0);

                    }
                }
                else
                {
                    float[] scales = { 0.75f, 0.75f, 0.75f, 0.75f, 0.75f };

                    float x_gap = -30;
                    float tankY = 65;
                    spriteBatch.Draw(Instance._assets[20], Vector2(88 + power_selected * 74 + (x_gap), 705 + tankY), null, Color.White, rotation, new Vector2(Instance._assets[20].Width / 2, Instance._assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                    spriteBatch.Draw(Instance._assets[14 + power_selected], Vector2(88 + power_selected * 74 + (x_gap), 705 + tankY), null, Color.White, 0, new Vector2(Instance._assets[14 + power_selected].Width / 2, Instance._assets[14 + power_selected].Height / 2), scales[power_selected], SpriteEffects.None, 0);


                }

                spriteBatch.Draw(Instance._assets[14 + power_selected], Vector2(75, 110), null, Color.White, 0, new Vector2(Instance._assets[14 + power_selected].Width / 2, Instance._assets[14 + power_selected].Height / 2), 1f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Bitmap_Font, _power_titles[power_selected], Vector2(150, 55), Color.Yellow, 0, new Vector2(0f, 0f), 0.8f, SpriteEffects.None, 0);

                // Description lines start at y 105 here, 35 px higher than in
                // `Draw_Power_Selected`, and use the 0.55 `scale` set at the top of the method.
                var descriptionLines = _power_description[power_selected].Split('#');

                for (int i = 0; i < descriptionLines.Length; i++)
                {
                    spriteBatch.DrawString(Bitmap_Font, descriptionLines[i], Vector2(160, 105 + i * 30), Color.White, 0, new Vector2(0f, 0f), scale, SpriteEffects.None, 0);
                }
            }
        }

    }
}
