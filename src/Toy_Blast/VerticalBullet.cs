/*
 * Moves one rocket or line shot across the board in one of four directions, clearing matched
 * blocks it passes and leaving a fading smoke trail. Shooting is the per-frame entry point. While
 * the launch spine animation is still running, it only advances that animation. Afterwards it
 * calls NewMovement to step toward final and, until arrival, tests the shot against every entry of
 * GamePlay.Instance._listOfMatchedBlock. Hit blocks in the shot's row or column are deleted and
 * removed from that shared list, and CheckForCollect acts on the shot's own cell. Once the shot
 * has arrived and all its smoke has faded, remove_line_now becomes true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Toy_Blast
{
    class VerticalBullet : Shared.StaticThing
    {
        /// <summary>
        /// Directions 0 and 1 move along Y, and 2 and 3 move along X; the constructor also picks
        /// the missile animation and draw offset from this value.
        /// </summary>
        public int direction;
        private Vector2 start_position;
        private int bulletNumber;
        private float rotation;
        /// <summary>
        /// Offset added to current when drawing the rocket: for example, direction 0 draws it half
        /// a cell height plus 10 px lower on screen.
        /// </summary>
        private float extra_x, extra_y;
        private float scale;
        /// <summary>
        /// Draw scale for every smoke puff: 0.75 when a rocket is shown, 2 otherwise.
        /// </summary>
        private float _smoke_scale;

        /// <summary>
        /// Smoke puffs: X and Y are screen positions, and Z is opacity, falling from 1 toward 0.
        /// </summary>
        List<Vector3> _smoke_positions = new List<Vector3>();

        /// <summary>
        /// Set once the shot has reached final and its smoke list is empty.
        /// </summary>
        public bool remove_line_now;
        int texture_index;
        bool _show_rocket;
        bool isCreateFog;
        /// <summary>
        /// Half-width of the random spread of puffs across the direction of travel.
        /// </summary>
        int fogRange;
        public Vector2 current;
        public Vector2 final;
        /// <summary>
        /// Per-step movement: the unit vector toward final times speed, recomputed on every step.
        /// </summary>
        public Vector2 diff;
        /// <summary>
        /// Board cell of the shot: blocks in this row or column are cleared, and CheckForCollect
        /// acts on this cell.
        /// </summary>
        public int rowIndex;
        public int colIndex;
        protected float speed;
        /// <summary>
        /// Becomes true on arrival; after that, the shot does no further movement or collision
        /// checks.
        /// </summary>
        public bool canDelete;
        bool can_blank;
        bool isCheckForCollect;
        SpineAnimation rocket_anim;
        bool _draw_rocket;
        /// <summary>
        /// Shared by all shots: if it is set when a shot is constructed, that shot's rocket is
        /// drawn even when is_show_rocket was false.
        /// </summary>
        public static bool is_Big_Cross_Blast;
        

        /// <summary>
        /// direction must be 0 to 3, because only those branches create rocket_anim, which is used
        /// right after them.
        /// </summary>
        public VerticalBullet(Vector2 inCurrent, Vector2 inFinal, int row, int col, float speed, int direction, int bullet_number, bool is_show_rocket, bool _create_fog, int rocket_index, bool _can_blank, bool _checkforcollect)
        {
            current = inCurrent;
            start_position = inCurrent;
            final = inFinal;
            rowIndex = row;
            colIndex = col;
            this.speed = speed;
            this.direction = direction;
            bulletNumber = bullet_number;
            scale = 0.45f;
            remove_line_now = false;
            _show_rocket = is_show_rocket;
            isCreateFog = _create_fog;
            can_blank = _can_blank;
            isCheckForCollect = _checkforcollect;

            float rot = 0f;
            _draw_rocket = _show_rocket;

            if (direction == 0)
            {
                rotation = MathHelper.ToRadians(90f);
                rot = 180f;
                extra_x = 0;
                extra_y = (GamePlay.imageHeight / 2) + 10f;
                rocket_anim = new SpineAnimation("missile_down", true);
            }
            else if (direction == 1)
            {
                rotation = MathHelper.ToRadians(-90f);
                rot = 0f;
                extra_x = 0;
                extra_y = 10f;
                rocket_anim = new SpineAnimation("missile_up", true);
            }
            else if (direction == 2)
            {
                rotation = MathHelper.ToRadians(0f);
                rot = 270f;
                extra_x = (GamePlay.imageWidth / 2) + 10f;
                extra_y = 0f;
                rocket_anim = new SpineAnimation("missile_right", true);
            }
            else if (direction == 3)
            {
                rotation = MathHelper.ToRadians(180f);
                rot = 90f;
                extra_x = 10f;
                extra_y = 0f;
                rocket_anim = new SpineAnimation("missile_left", true);
            }


            // Shots with a visible rocket leave a thinner trail: smaller puffs and a ±10 spread
            // instead of ±25.
            if (is_show_rocket)
            {
                _smoke_scale = 0.75f;
                fogRange = 10;
            }
            else
            {
                _smoke_scale = 2f;
                fogRange = 25;
            }


            texture_index = rocket_index;
            if (rocket_index is 15)
            {
                scale = 0.75f;
            }

            rocket_anim.SetAnimation(0, 1, false, rot, 0.5f);
            // Ends track 1's animation at 0.35 of its timeline, so that track finishes early.
            rocket_anim.state.Tracks.Items[1].AnimationEnd = 0.35f;

            if (is_Big_Cross_Blast)
            {
                _draw_rocket = true;
            }
            // With no rocket drawn, the launch animation counts as finished, so Shooting starts
            // moving on its first call.
            if (!_draw_rocket)
            {
                rocket_anim.isFinished = true;
            }
        }

        /// <summary>
        /// Advances one step and ages the smoke. Movement stops exactly on final: with 25 px to go
        /// and speed 10, the shot moves 10, then 10, then snaps the last 5 and sets canDelete.
        /// </summary>
        public void NewMovement()
        {
            if (!canDelete)
            {
                diff = final - current;
                diff.Normalize();
                diff *= speed;

                // Horizontal shots change and compare only X, so any Y difference never delays
                // arrival.
                if (direction is 3 or 2)
                {
                    if (Math.Abs(final.X - current.X) > Math.Abs(diff.X))
                    {
                        current.X += diff.X;
                    }
                    else
                    {
                        current.X = final.X;
                        canDelete = true;
                    }
                    // Fog
                    if (isCreateFog)
                    {
                        // Adds ten puffs per step at full opacity, spread -5 to 24 px along the
                        // travel axis and -fogRange to fogRange-1 across it.
                        for (int i = 0; i < 10; i++)
                        {
                            Vector3 puff = new Vector3(current.X, current.Y, 1);
                            puff.X += Shared.MainPage.ran.Next(30) - 5;
                            puff.Y += Shared.MainPage.ran.Next(-fogRange, fogRange);
                            _smoke_positions.Add(puff);
                        }
                    }
                }
                else if (direction is 0 or 1)
                {
                    if (Math.Abs(final.Y - current.Y) > Math.Abs(diff.Y))
                    {
                        current.Y += diff.Y;
                    }
                    else
                    {
                        current.Y = final.Y;
                        canDelete = true;
                    }

                    if (isCreateFog)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            Vector3 puff = new Vector3(current.X, current.Y, 1);
                            puff.X += Shared.MainPage.ran.Next(-fogRange, fogRange);
                            puff.Y += Shared.MainPage.ran.Next(30) - 5;
                            _smoke_positions.Add(puff);
                        }
                    }
                }
            }

            // Fading runs even after arrival, so the trail disappears gradually. Each puff loses
            // 0.05 opacity per call and is removed after about 20 calls. Decrementing i keeps the
            // loop from skipping the entry that slides into the removed slot.
            for (int i = 0; i < _smoke_positions.Count; i++)
            {
                if (_smoke_positions[i].Z - 0.05f > 0)
                {
                    var puff = _smoke_positions[i];
                    puff.Z -= 0.05f;
                    _smoke_positions[i] = puff;
                }
                else
                {
                    _smoke_positions.RemoveAt(i);
                    i--;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < _smoke_positions.Count; i++)
            {
                // Opacity comes from Z through Color.White * Z, and the smoke texture is centred
                // on the puff.
                spriteBatch.Draw(GamePlay.Instance._assets[6], new Vector2(_smoke_positions[i].X, _smoke_positions[i].Y), null, Color.White * _smoke_positions[i].Z, 0f, new Vector2(GamePlay.Instance._assets[6].Width / 2, GamePlay.Instance._assets[6].Height / 2), _smoke_scale, SpriteEffects.None, 0f);
            }

            if (_draw_rocket)
            {
                rocket_anim.Draw(spriteBatch, GamePlay.Instance.screenManager, current + new Vector2(extra_x, extra_y));
            }
        }

        /// <summary>
        /// Per-frame update: the launch animation must finish before the shot moves or hits
        /// anything.
        /// </summary>
        public void Shooting(GameTime gametime)
        {
            if (rocket_anim.isFinished)
            {
                NewMovement();
                if (canDelete)
                {
                    // Waits for the smoke list to empty, so remove_line_now is raised only after
                    // the trail is gone.
                    if (remove_line_now is not true && _smoke_positions.Count is 0)
                    {
                        remove_line_now = true;
                    }
                }
                else
                {
                    for (int index = 0; index < GamePlay.Instance._listOfMatchedBlock.Count; index++)
                    {
                        // Each block is a 15 × 15 box whose top-left corner is its cell centre,
                        // tested against a 15 × 15 box at the shot's position. For example, column
                        // 2 gives x = leftGap + 2 × imageWidth + imageWidth / 2.
                        Rectangle block = new Rectangle(GamePlay.leftGap + (GamePlay.Instance._listOfMatchedBlock[index].Col * GamePlay.imageWidth) + GamePlay.imageWidth / 2, GamePlay.upperGap + (GamePlay.Instance._listOfMatchedBlock[index].Row * GamePlay.imageHeight) + GamePlay.imageHeight / 2, 15, 15);
                        if (new Rectangle((int)current.X, (int)current.Y, 15, 15).Intersects(block))
                        {
                            // Only hit blocks in the shot's row or column are cleared. When a
                            // rocket is shown, the block in the shot's own cell also runs
                            // CheckForCollect and uses DeleteBlockFromList's default last
                            // argument; other blocks pass false. RemoveAt followed by index--
                            // keeps the scan from skipping the next block.
                            if (rowIndex == GamePlay.Instance._listOfMatchedBlock[index].Row)
                            {
                                if (_show_rocket)
                                {
                                    if (colIndex == GamePlay.Instance._listOfMatchedBlock[index].Col)
                                    {
                                        CheckForCollect();
                                        GamePlay.Instance._listOfMatchedBlock[index].DeleteBlockFromList(GamePlay.Instance._listOfMatchedBlock[index].Row, GamePlay.Instance._listOfMatchedBlock[index].Col);
                                        GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
                                        index--;
                                    }
                                    else
                                    {
                                        GamePlay.Instance._listOfMatchedBlock[index].DeleteBlockFromList(GamePlay.Instance._listOfMatchedBlock[index].Row, GamePlay.Instance._listOfMatchedBlock[index].Col, false);
                                        GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
                                        index--;
                                    }
                                }
                                else
                                {
                                    GamePlay.Instance._listOfMatchedBlock[index].DeleteBlockFromList(GamePlay.Instance._listOfMatchedBlock[index].Row, GamePlay.Instance._listOfMatchedBlock[index].Col, false);
                                    GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
                                    index--;
                                }
                            }
                            else if (colIndex == GamePlay.Instance._listOfMatchedBlock[index].Col)
                            {
                                if (_show_rocket)
                                {
                                    if (rowIndex == GamePlay.Instance._listOfMatchedBlock[index].Row)
                                    {
                                        CheckForCollect();
                                        GamePlay.Instance._listOfMatchedBlock[index].DeleteBlockFromList(GamePlay.Instance._listOfMatchedBlock[index].Row, GamePlay.Instance._listOfMatchedBlock[index].Col);
                                        GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
                                        index--;
                                    }
                                    else
                                    {
                                        GamePlay.Instance._listOfMatchedBlock[index].DeleteBlockFromList(GamePlay.Instance._listOfMatchedBlock[index].Row, GamePlay.Instance._listOfMatchedBlock[index].Col, false);
                                        GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
                                        index--;
                                    }
                                }
                                else
                                {
                                    GamePlay.Instance._listOfMatchedBlock[index].DeleteBlockFromList(GamePlay.Instance._listOfMatchedBlock[index].Row, GamePlay.Instance._listOfMatchedBlock[index].Col, false);
                                    GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
                                    index--;
                                }
                            }
                        }

                    }
                }
            }
            else
            {
                rocket_anim.Update(gametime);
            }
        }

        /// <summary>
        /// Acts on the shot's own cell: it may add an H_V_Blast collect, pops a bubble that sits on
        /// a moving block, and may set the cell to "Blank".
        /// </summary>
        void CheckForCollect()
        {
            int index = -1;
            // The index that ResourcesToCollect writes out is passed to the new Collect.
            if (isCheckForCollect && GamePlay.Instance.ResourcesToCollect("H_V_Blast", out index))
            {
                GamePlay.Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, index, 0f));
            }
            // The bubble check reads _matrix before the cell is set to "Blank" below; blanking
            // first would make the "Move_Block" test fail.
            if (GamePlay.Instance._Bubble_matrix[rowIndex, colIndex] && GamePlay._matrix[rowIndex, colIndex].Contains("Move_Block"))
            {
                if (GamePlay.Instance.ResourcesToCollect("Bubble", out index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, index, 0f));
                }
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(rowIndex, colIndex, "bubble", true));
                // Clearing the flag keeps a later hit on this cell from popping the same bubble
                // again.
                GamePlay.Instance._Bubble_matrix[rowIndex, colIndex] = false;
            }
            if (can_blank)
            {
                GamePlay._matrix[rowIndex, colIndex] = "Blank";
            }
        }
    }
}
