/*
 * Draws one lightning beam from a start point to the centre of a board cell and reports when the
 * beam reaches full length. The beam is a dianhu_ frame rotated along the start-to-end line and
 * scaled so that its full width spans the distance. After a start delay, each Movement call widens
 * its source rectangle by 25 pixels. Color_Blast calls Movement, reads hasLanded, and then calls
 * RemoveElement to clear the tile or set off the power tile the beam placed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;

namespace Toy_Blast.Code_Files
{
    internal class Shoot : StaticThing
    {
        public int rowIndex;
        public int colIndex;
        int delay, max_delay;
        /// <summary>
        /// Turns true once the beam is at full width; Color_Blast waits until all its beams reach
        /// this state.
        /// </summary>
        public bool hasLanded;
        /// <summary>
        /// Board code the beam writes into its cell when it lands; it is empty for a clearing beam.
        /// </summary>
        string setIndex;
        private Vector2 start;
        private Vector2 end;
        private Vector2 tangent;
        private float length;
        private float angle;
        private Vector2 position;
        private int light_number;
        /// <summary>
        /// Visible width, in source pixels, of the beam frame, growing from 0 up to the frame width
        /// of dianhu_1.
        /// </summary>
        private int progress;
        private float scale;
        public Shoot(Vector2 inCurrent, int row, int col, int _max_delay,
            string _set_index = "")
        {
            rowIndex = row;
            colIndex = col;
            hasLanded = false;
            max_delay = _max_delay;
            setIndex = _set_index;
            start = inCurrent;
            end = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            tangent = end - start;
            length = tangent.Length();
            angle = (float)Math.Atan2(tangent.Y, tangent.X);
            position = (start + end) / 2;
            light_number = 0;
            // The stretch that makes the full frame width span start to end. For example, a
            // 300-pixel gap and a 150-pixel frame give scale 2, and DrawLight stretches the height
            // by 1.25 times that.
            scale = (length / GamePlay._sprites["dianhu_1"]._source.Width);
        }

        /// <summary>
        /// Crops the frame to its first progress pixels so the beam appears to grow, and
        /// light_number picks the flicker frame.
        /// </summary>
        void DrawLight(SpriteBatch spriteBatch)
        {
            string _image_name = "dianhu_" + light_number;

            spriteBatch.Draw(GamePlay.Instance._animation_assets[7], position, new Rectangle?(new Rectangle(GamePlay._sprites[_image_name]._source.X, GamePlay._sprites[_image_name]._source.Y, progress, GamePlay._sprites[_image_name]._source.Height)), Color.White, GamePlay._sprites[_image_name].angle + angle, new Vector2(GamePlay._sprites[_image_name].center.X, GamePlay._sprites[_image_name].center.Y), new Vector2(scale, scale * 1.25f), SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Cycles the flicker frame through 0..29 on every call, waits max_delay calls, and then
        /// widens the beam by 25 pixels per call. With a 180-pixel frame, seven steps reach 175 and
        /// the eighth clamps to 180. Landing plays the sound, sets hasLanded and queues a score: 150
        /// with the new code written to the cell for a power beam, or 50 tagged with the tile code
        /// otherwise. Every path returns false.
        /// </summary>
        public bool Movement()
        {
            if (light_number < 29)
                light_number++;
            else
                light_number = 0;

            if (!hasLanded)
            {
                if (delay < max_delay)
                {
                    delay++;
                }
                else
                {
                    if (progress * scale < length)
                    {
                        if (progress + 25 < GamePlay._sprites["dianhu_1"]._source.Width)
                        {
                            progress += 25;
                        }
                        else
                        {
                            progress = GamePlay._sprites["dianhu_1"]._source.Width;
                            AudioManager.PlaySound("MagnetShoot");
                            hasLanded = true;
                            if (setIndex != "")
                            {
                                GamePlay._matrix[rowIndex, colIndex] = setIndex;
                                GamePlay.Instance._bombMovesMatrix[rowIndex, colIndex] = -1;
                                GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(end, 150, ""));
                            }
                            else
                            {
                                GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(end, 50, GamePlay._matrix[rowIndex, colIndex]));
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A clearing beam deletes the matched-block entry for its cell. A power beam fires
        /// whatever code the cell holds now, so a cell that has changed since landing fires none of
        /// the three blasts.
        /// </summary>
        public void RemoveElement()
        {
            int index;
            if (setIndex == "")
            {
                for (index = 0; index < GamePlay.Instance._listOfMatchedBlock.Count; index++)
                {
                    if (GamePlay.Instance._listOfMatchedBlock[index].Row == rowIndex && GamePlay.Instance._listOfMatchedBlock[index].Col == colIndex)
                    {
                        GamePlay.Instance._listOfMatchedBlock[index].DeleteBlockFromList(rowIndex, colIndex, false);
                        GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
                    }
                }
            }
            else
            {
                switch (GamePlay._matrix[rowIndex, colIndex])
                {
                    case ("Move_Horizontal_Blast"):
                        GamePlay.Instance.HorizontalGemRowBlast(rowIndex, colIndex, false, true, true, 8, true, true);
                        break;
                    case ("Move_Vertical_Blast"):
                        GamePlay.Instance.VerticalGemColumnBlast(rowIndex, colIndex, false, true, true, 8, true, true);
                        break;
                    case ("Move_Bomb_Blast"):
                        GamePlay.Instance.BombGemDeletion(rowIndex, colIndex, true);
                        break;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            DrawLight(spriteBatch);
        }
    }
}
