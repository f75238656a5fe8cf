/*
 * Runs a colour power-up. It picks every board tile whose code ends in the chosen colour and gives
 * each one a Shoot beam from the power-up's position, then waits until every beam is at full
 * length. After that it retires one beam per Update call, and that Shoot clears its tile or fires
 * the power tile it placed. Once no beams remain, it may queue a collect item and removes itself
 * from GamePlay.Instance._list_of_color_blast. Each beam starts after its own delay, so the beams
 * appear one after another.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shared;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast.Code_Files
{
    internal class Color_Blast : StaticThing
    {
        Vector2 position;
        /// <summary>
        /// Compared with the last character of a board code, so "Move_Block3" matches the colour
        /// "3"; a longer string never matches.
        /// </summary>
        string color;
        /// <summary>
        /// True when matching tiles are turned into power tiles instead of cleared; it also
        /// suppresses the collect reward.
        /// </summary>
        bool is_create_power;
        public bool is_ring_tool;
        private float transparent;
        private List<Shoot> _list_of_shooting_point = new List<Shoot>();
        private bool _check_for_collect;
        /// <summary>
        /// Board-cell constructor; the power-up's own cell is blanked. A non-empty change takes the
        /// power-tile path. Otherwise Initialize_Achievement(27) runs and the matching tiles are
        /// queued for clearing.
        /// </summary>
        public Color_Blast(int row, int col, string _color, string change = "")
        {
            color = _color;
            position = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            is_ring_tool = false;
            transparent = 1;
            _check_for_collect = true;
            if (change != "")
            {
                Color_TO_Change_Code(row, col, change, _color);
                is_create_power = true;
            }
            else
            {
                GamePlay.Instance.Initialize_Achievement(27);
                is_create_power = false;
                ColorBlastCode(row, col, _color);
            }
        }

        /// <summary>
        /// Ring-tool constructor: it starts from any pixel point, can be faded through transparency
        /// and only clears. Because is_ring_tool is set before the call, ColorBlastCode scans every
        /// cell, including the one at row and col, and blanks none.
        /// </summary>
        public Color_Blast(Vector2 start_position, int row, int col, string _color, float transparency = 1f, bool is_check_for_collect = true)
        {
            color = _color;
            position = start_position;
            transparent = transparency;
            is_create_power = false;
            is_ring_tool = true;
            _check_for_collect = is_check_for_collect;
            ColorBlastCode(row, col, _color);
        }
        /// <summary>
        /// Each match is added to _listOfMatchedBlock and gets a beam whose delay steps 0, 5, 10
        /// and so on in row-major order, so the fourth tile's beam waits 15 Movement calls. A cell
        /// only counts when IsInMatchedBlocks returns false for it.
        /// </summary>
        public void ColorBlastCode(int rowIndex, int colIndex, string color)
        {
            int delay = 0;
            if (is_ring_tool)
            {
                for (int i = 0; i < GamePlay.rows; i++)
                {
                    for (int j = 0; j < GamePlay.cols; j++)
                    {
                        if (GamePlay._matrix[i, j].Contains("Move_Block"))
                        {
                            if ((GamePlay._matrix[i, j][GamePlay._matrix[i, j].Length - 1] + "") == color && !GamePlay.Instance.IsInMatchedBlocks(i, j))
                            {
                                GamePlay.Instance._listOfMatchedBlock.Add(new Block(i, j, "Color_Blast"));
                                _list_of_shooting_point.Add(new Shoot(position, i, j, delay));
                                delay += 5;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < GamePlay.rows; i++)
                {
                    for (int j = 0; j < GamePlay.cols; j++)
                    {
                        if (i != rowIndex || j != colIndex)
                        {
                            if (GamePlay._matrix[i, j].Contains("Move_Block"))
                            {
                                if ((GamePlay._matrix[i, j][GamePlay._matrix[i, j].Length - 1] + "") == color && !GamePlay.Instance.IsInMatchedBlocks(i, j))
                                {
                                    GamePlay.Instance._listOfMatchedBlock.Add(new Block(i, j, "Color_Blast"));
                                    _list_of_shooting_point.Add(new Shoot(position, i, j, delay));
                                    delay += 5;
                                }
                            }
                        }
                    }
                }
                // Blanked after the scan, which already skipped this cell.
                GamePlay._matrix[rowIndex, colIndex] = "Blank";
            }
        }
        /// <summary>
        /// min and max bound the random pick of power code, with max excluded as in
        /// System.Random.Next. Rotor gives 0 or 1 (horizontal or vertical), Bomb always gives 2 and
        /// Rotor_Bomb gives any of the three. Matches are not added to _listOfMatchedBlock here;
        /// each beam carries its new code, writes it when it lands, and its delay steps by 3.
        /// </summary>
        private void Color_TO_Change_Code(int rowIndex, int colIndex, string change, string color)
        {
            int max = 0;
            int min = 0;
            switch (change)
            {
                case ("Rotor"):
                    max = 2;
                    min = 0;
                    break;
                case ("Bomb"):
                    max = 3;
                    min = 2;
                    break;
                case ("Rotor_Bomb"):
                    min = 0;
                    max = 3;
                    break;
            }
            int delay = 0;
            for (int i = 0; i < GamePlay.rows; i++)
            {
                for (int j = 0; j < GamePlay.cols; j++)
                {
                    if (i != rowIndex || j != colIndex)
                    {
                        if (GamePlay._matrix[i, j].Contains("Move_Block"))
                        {
                            if ((GamePlay._matrix[i, j][GamePlay._matrix[i, j].Length - 1] + "") == color)
                            {
                                int rand = Shared.MainPage.ran.Next(min, max);
                                string power_code = "";
                                switch (rand)
                                {
                                    case (0):
                                        power_code = "Move_Horizontal_Blast";
                                        break;
                                    case (1):
                                        power_code = "Move_Vertical_Blast";
                                        break;
                                    case (2):
                                        power_code = "Move_Bomb_Blast";
                                        break;
                                }
                                _list_of_shooting_point.Add(new Shoot(position, i, j, delay, power_code));
                                delay += 3;
                            }
                        }
                    }
                }
            }
            GamePlay._matrix[rowIndex, colIndex] = "Blank";
        }

        public void Update(int remove)
        {
            // While any beam is still growing, every beam advances. Once all are complete, exactly
            // one beam per call runs RemoveElement and is dropped, so tiles are cleared one per
            // call in row-major order.
            if (IsAllActive())
            {
                for (int i = 0; i < _list_of_shooting_point.Count; i++)
                {
                    _list_of_shooting_point[i].RemoveElement();
                    _list_of_shooting_point.RemoveAt(i);
                    break;
                }
            }
            else
            {
                for (int i = 0; i < _list_of_shooting_point.Count; i++)
                {
                    if (_list_of_shooting_point[i].Movement())
                    {
                        _list_of_shooting_point.RemoveAt(i);
                        i--;
                    }
                }
            }
            // With no beams left, the power-up queues a collect item unless it made power tiles or
            // was built with collection off, and then removes itself at remove. A blast that
            // matched nothing gets here on its first Update, because IsAllActive is true for an
            // empty list.
            if (_list_of_shooting_point.Count == 0)
            {
                if (!is_create_power && _check_for_collect)
                {
                    int target_index = -1;
                    if (
                        GamePlay.Instance.ResourcesToCollect("Collect_Color_Blast",
                        out target_index))
                    {
                        GamePlay.Instance._listOfCollect.Add(new Collect(position,
                            target_index, 13, GamePlay.Instance._image_mapping_data["Move_Color_Blast_" + color].image_name, 0.5f, 0));
                    }
                }
                GamePlay.Instance._list_of_color_blast.RemoveAt(remove);
            }
        }

        /// <summary>
        /// True when every beam has reached full width, and also true when there are no beams.
        /// </summary>
        public bool IsAllActive()
        {
            for (int i = 0; i < _list_of_shooting_point.Count; i++)
            {
                if (!_list_of_shooting_point[i].hasLanded)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Draws the power-up's own sprite from sheet 13 at 0.8 of the orientation scale, faded by
        /// transparent, and then its beams; DrawOverRing draws the beams alone.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            string _image_name = GamePlay.Instance._image_mapping_data["Move_Color_Blast_" + color].image_name;
            int position_sprite = 13;
            spriteBatch.Draw(GamePlay.Instance._assets[position_sprite], position, new Rectangle?(GamePlay._sprites[_image_name]._source), Color.White * transparent, GamePlay._sprites[_image_name].angle, GamePlay._sprites[_image_name].center, 0.8f * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0f);
            for (int i = 0; i < _list_of_shooting_point.Count; i++)
            {
                _list_of_shooting_point[i].Draw(spriteBatch);
            }
        }

        public void DrawOverRing(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < _list_of_shooting_point.Count; i++)
            {
                _list_of_shooting_point[i].Draw(spriteBatch);
            }
        }
    }
}
