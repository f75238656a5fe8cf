/*
 * Decides whether the board still holds a playable move and, when it does not, reshuffles the
 * movable blocks. is_Match_Available and is_Match_Available_Check flood-fill every colour group
 * through CheckForMatch, and they also count any movable "Blast" piece as a move. When no move is
 * left, the first starts a banner tween; ShowScreen polls the banner's callback and then calls
 * SwappingMatrixElements. The shuffle gives each Move_Block cell a random other Move_Block cell
 * through Set_Target_to_move, writes the result into _matrix, and keeps it only if a match now
 * exists, retrying otherwise. CreateRandomMatrix separately fills the integer layout grid with
 * random colour indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;
using SpriteReader;
using Shared;
using TweenAccesors;
using Toy_Blast;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Remembers one shuffled block: its origin cell (row, col), the image that travels to its
        /// new cell, and the bomb move counter lifted from _bombMovesMatrix so it can be written at
        /// the destination or put back at the origin.
        /// </summary>
        struct NoMoreMatchSwap
        {
            public TweenTexture2D _image;
            public int row, col;
            public int bomb_count;
        }

        public static Dictionary<string, SpriteFrame> _sprites = new Dictionary<string, SpriteFrame>();

        public static List<Point> treasureBorder = new List<Point>();
        public static int[] treasureIndex = new int[2];
        public static int[] gemsIndex = new int[5];

        /// <summary>
        /// These grids are fixed at 10 rows by 9 columns, and every loop here runs up to rows and
        /// cols, so those must not exceed 10 and 9.
        /// </summary>
        public static int[,] virtualMatrix = new int[10, 9];
        public static string[,] _matrix = new string[10, 9];
        public static string[,] _block_type_matrix = new string[10, 9];
        /// <summary>
        /// One shared generator serves every random choice in these methods: shuffle destinations,
        /// random colours and spawned items.
        /// </summary>
        public static Random ran = new Random();

        public static Texture2D[] textBulletShoot = new Texture2D[4];

        /// <summary>
        /// Runs only while no moves bonus, banner or shuffle is in progress; once the banner
        /// starts, noMoreMatchText is set, so later calls do nothing until those flags clear.
        /// </summary>
        void is_Match_Available()
        {
            if (!movesBonus && !noMoreMatchText && !noMoreMatch)
            {
                available_match = false;
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        // Clearing the labels makes every cell eligible for CheckForMatch below;
                        // cells that a group of five or more labels with a non-empty name are then
                        // skipped, so such a group is flood-filled once.
                        _block_type_matrix[i, j] = "";
                    }
                }

                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        if (_block_type_matrix[i, j] == "")
                        {
                            CheckForMatch(i, j);
                        }
                    }
                }
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        // A movable special piece (a name containing "Blast" that starts with M)
                        // counts as an available move by itself, even when no colour group has two
                        // cells.
                        if (_matrix[i, j].Contains("Blast"))
                        {
                            if (_matrix[i, j][0].ToString() == "M")
                            {
                                available_match = true;
                                CheckForSpecialAdjacent(i, j);
                            }
                        }
                    }
                }
                // With no move left, touch is turned off and the banner plays: it grows to 0.9
                // scale in 0.25 s, then over 1.25 s zig-zags 100 px upward through waypoints
                // alternating 10 px right and back while it fades out. The waypoints are read when
                // the sequence is built, so they all come from the screen centre set just above.
                if (!available_match)
                {
                    AudioManager.PlaySound("shuffle");
                    noMoreMatchText = true;
                    canDetectTouch = false;

                    _no_more_match.setScale(0, 0);
                    _no_more_match.setPosition(Vector2(Device_Width / 2, Device_Height / 2));
                    _no_more_match.setTransparency(1);
                    Timeline.createSequence()
                      .beginSequence()
                        .push(Tween.to(_no_more_match, TweenType.scale, 0.25f).target(0.9f, 0.9f)
                        .ease(TweenEquations.easeNone))
                      .beginParallel()
                        .push(Tween.to(_no_more_match, TweenType.position, 1.25f).target(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 100)
                            .ease(TweenEquations.easeNone)
                            .waypoint(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 10)
                            .waypoint(_no_more_match.getPosition().X, _no_more_match.getPosition().Y - 20)
                            .waypoint(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 40)
                            .waypoint(_no_more_match.getPosition().X, _no_more_match.getPosition().Y - 60)
                            .waypoint(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 80)
                            )
                        .push(Tween.to(_no_more_match, TweenType.Transparency, 1.25f)
                        .target(0f)
                        .ease(TweenEquations.easeNone))
                      .end()
                    .end().start(Instance.screenManager.tweenManager).setCallback(_no_match_callback);
                }
            }
        }

        /// <summary>
        /// Runs the same scan as is_Match_Available but without the flag guard or the banner, and
        /// only reports the result, which lets SwappingMatrixElements test a candidate shuffle.
        /// </summary>
        bool is_Match_Available_Check()
        {
            available_match = false;
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    _block_type_matrix[i, j] = "";
                }
            }
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_block_type_matrix[i, j] == "")
                    {
                        CheckForMatch(i, j);
                    }
                }
            }
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j].Contains("Blast"))
                    {
                        if (_matrix[i, j][0].ToString() == "M")
                        {
                            available_match = true;
                            CheckForSpecialAdjacent(i, j);
                        }
                    }
                }
            }
            return available_match;
        }

        /// <summary>
        /// Gathers into _listOfMatchedBlock every movable Blast piece joined to the start cell
        /// through direct neighbours. The list grows while it is walked, so the loop ends once no
        /// new piece is found, and the list is left filled.
        /// </summary>
        void CheckForSpecialAdjacent(int _row, int _col)
        {
            _listOfMatchedBlock.Clear();
            _listOfMatchedBlock.Add(new Block(_row, _col, ""));
            int x = 0;
            while (x < _listOfMatchedBlock.Count)
            {
                AddAdjacentSpecialBlocks(_listOfMatchedBlock[x].Row, _listOfMatchedBlock[x].Col);
                x++;
            }
        }

        /// <summary>
        /// Flood-fills the colour group at a cell and labels its cells in _block_type_matrix by
        /// size: nine or more get "Color_", seven or eight "Bomb_", five or six "Rotor_Power_", two
        /// to four "". For example, a group of 6 is labelled "Rotor_Power_". A group of two or more
        /// sets available_match. _listOfMatchedBlock is cleared on entry and exit, so this must not
        /// run while another method is using that list.
        /// </summary>
        void CheckForMatch(int _row, int _col)
        {
            _listOfMatchedBlock.Clear();
            if (!_matching_mapping.ContainsKey(_matrix[_row, _col]))
            {
                return;
            }
            _listOfMatchedBlock.Add(new Block(_row, _col, ""));
            int x = 0;
            while (x < _listOfMatchedBlock.Count)
            {
                AddAdjacentMatchedBlocks(_listOfMatchedBlock[x].Row, _listOfMatchedBlock[x].Col);
                x++;
            }
            if (_listOfMatchedBlock.Count >= 2)
            {
                if (_listOfMatchedBlock.Count >= 9)
                {
                    for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                    {
                        _block_type_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] = "Color_";
                    }
                }
                else if (_listOfMatchedBlock.Count >= 7)
                {
                    for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                    {
                        _block_type_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] = "Bomb_";
                    }
                }
                else if (_listOfMatchedBlock.Count >= 5)
                {
                    for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                    {
                        _block_type_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] = "Rotor_Power_";
                    }
                }
                else
                {
                    for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                    {
                        _block_type_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] = "";
                    }
                }
                available_match = true;
            }
            _listOfMatchedBlock.Clear();
        }

        /// <summary>
        /// Turns placeholder codes in virtualMatrix into random colours. A value ending in 1 has
        /// that digit swapped for a random entry of _initial_indexes, so 41 with index 3 becomes
        /// 43. The values 410 and 910 keep their hundreds and get a random index in the tens, so
        /// 410 with index 2 becomes 420. Columns listed in specific_colmun_element draw from that
        /// column's own names instead.
        /// </summary>
        void CreateRandomMatrix()
        {
            if (specific_colmun_element.Count > 0)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (specific_colmun_element.ContainsKey(j))
                    {
                        for (int i = 0; i < rows; i++)
                        {
                            // 11 is tested before the general ends-in-1 case and becomes 10 plus
                            // the mapped value, so "Move_Block4" gives 14. Any other value ending
                            // in 1 is replaced outright, so 21 with "Move_Jar4" becomes 84.
                            if (virtualMatrix[i, j] == 11)
                            {
                                virtualMatrix[i, j] = 10 + AssignIntegerValueCorrespondToStringValue(specific_colmun_element[j][ran.Next(0, specific_colmun_element[j].Count)]);
                            }
                            else if (virtualMatrix[i, j] % 10 == 1)
                            {
                                virtualMatrix[i, j] = AssignIntegerValueCorrespondToStringValue(specific_colmun_element[j][ran.Next(0, specific_colmun_element[j].Count)]);
                            }
                            else if (virtualMatrix[i, j] == 410 || virtualMatrix[i, j] == 910)
                            {
                                virtualMatrix[i, j] = (virtualMatrix[i, j] / 100) * 100 + 10 * _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < rows; i++)
                        {
                            if (virtualMatrix[i, j] % 10 == 1)
                            {
                                virtualMatrix[i, j] = (virtualMatrix[i, j] - virtualMatrix[i, j] % 10) + _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                            }
                            else if (virtualMatrix[i, j] == 410 || virtualMatrix[i, j] == 910)
                            {
                                virtualMatrix[i, j] = (virtualMatrix[i, j] / 100) * 100 + 10 * _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        if (virtualMatrix[i, j] % 10 == 1)
                        {
                            //Creating Random Matrix from Index
                            virtualMatrix[i, j] = (virtualMatrix[i, j] - virtualMatrix[i, j] % 10) + _initial_indexes[ran.Next(0, _initial_indexes.Count)];

                        }
                        else if (virtualMatrix[i, j] == 410 || virtualMatrix[i, j] == 910)
                        {
                            virtualMatrix[i, j] = (virtualMatrix[i, j] / 100) * 100 + 10 * _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the digit at the end of a block or jar name: "Move_Block5" gives 5 and "Move_Jar3"
        /// gives 83. Any other name gives 1.
        /// </summary>
        int AssignIntegerValueCorrespondToStringValue(string string_value)
        {
            if (string_value == "Move_Block1" || string_value == "Move_Block2" || string_value == "Move_Block3" || string_value == "Move_Block4" || string_value == "Move_Block5" || string_value == "Move_Block6")
            {
                return Convert.ToInt32(string_value[string_value.Length - 1].ToString());
            }
            if (string_value == "Move_Jar1" || string_value == "Move_Jar2" || string_value == "Move_Jar3" || string_value == "Move_Jar4" || string_value == "Move_Jar5" || string_value == "Move_Jar6")
            {
                return 80 + Convert.ToInt32(string_value[string_value.Length - 1].ToString());
            }
            return 1;
        }

        /// <summary>
        /// Polled until the banner's tween callback reports it finished. The banner's tweens are
        /// then killed and the callback flag is reset so the shuffle starts once. noMoreMatch keeps
        /// is_Match_Available idle while the blocks move.
        /// </summary>
        public void ShowScreen()
        {
            if (_no_match_callback.is_finished)
            {
                screenManager.tweenManager.killTarget(_no_more_match);
                _no_match_callback.is_finished = false;
                AudioManager.PlaySound("nomatch");

                noMoreMatchText = false;
                noMoreMatch = true;

                SwappingMatrixElements();

            }

        }

        /// <summary>
        /// The first call after the win text only clears it and lets play go on; any other call
        /// closes the moves bonus text and runs the bonus.
        /// </summary>
        public void WinText()
        {
            if (show_you_win_text)
            {
                show_you_win_text = false;
                canGoFurther = true;
            }
            else
            {
                showMovesBonusText = false;

                MovesOrTimeBonusCode();

            }
        }

        /// <summary>
        /// shuffles counts the recursive retries, and after 100 failed tries the board is left as
        /// it was. _listOfMatchedBlock serves here as the pool of free destination cells, and each
        /// Set_Target_to_move call removes one cell from it.
        /// </summary>
        void SwappingMatrixElements(int shuffles = 0)
        {
            List<Block> list_of_movable_items = new List<Block>();
            _listOfMatchedBlock.Clear();
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j].Contains("Move_Block"))
                    {
                        _listOfMatchedBlock.Add(new Block(i, j, ""));
                        list_of_movable_items.Add(new Block(i, j, ""));
                    }
                }
            }


            // Each call adds exactly one swap entry, even when it redraws, so entry i of
            // _list_of_swap_elements belongs to list_of_movable_items[i].
            for (int i = 0; i < list_of_movable_items.Count; i++)
            {
                Set_Target_to_move(list_of_movable_items[i].Row, list_of_movable_items[i].Col);
            }
            for (int i = 0; i < _list_of_swap_elements.Count; i++)
            {
                // Turns the vector from getScale back into a grid cell by undoing the centre
                // formula of Set_Target_to_move. With leftGap 20 and imageWidth 80, column 3's
                // centre of 280 gives (280 - 20) / 80 = 3, because integer division drops the half
                // cell. Writing the destinations into _matrix first lets is_Match_Available_Check
                // judge the shuffled board.
                int row = (int)(_list_of_swap_elements[i]._image.getScale().Y - upperGap) / imageHeight;
                int col = (int)(_list_of_swap_elements[i]._image.getScale().X - leftGap) / imageWidth;
                _matrix[row, col] = _list_of_swap_elements[i]._image._imageName;
                _bombMovesMatrix[row, col] = _list_of_swap_elements[i].bomb_count;
            }


            // When the shuffle gives a match, each origin cell is set to "Blank" and its image
            // tweens to the new place in 0.75 s with easeInBack, and the swap entries stay in the
            // list.
            if (is_Match_Available_Check())
            {
                for (int i = 0; i < _list_of_swap_elements.Count; i++)
                {
                    _matrix[list_of_movable_items[i].Row, list_of_movable_items[i].Col] = "Blank";
                    UpdateTween(_list_of_swap_elements[i]._image, 1, 0.75f, _list_of_swap_elements[i]._image.getScale(), TweenEquations.easeInBack);
                }
                list_of_movable_items.Clear();
            }
            else
            {
                // Without a match, every block and its bomb counter go back to the origin cell
                // before the next try.
                for (int i = 0; i < _list_of_swap_elements.Count; i++)
                {
                    int row = _list_of_swap_elements[i].row;
                    int col = _list_of_swap_elements[i].col;
                    _matrix[row, col] = _list_of_swap_elements[i]._image._imageName;
                    _bombMovesMatrix[row, col] = _list_of_swap_elements[i].bomb_count;
                }
                list_of_movable_items.Clear();
                _list_of_swap_elements.Clear();
                // A board that no shuffle can give a match keeps its blocks where they were.
                if (shuffles < 100)
                    SwappingMatrixElements(shuffles + 1);
            }
        }

        /// <summary>
        /// Picks a random free destination for the block at (i, j). If it draws its own cell while
        /// other cells remain, it draws again, so a block stays put only when its own cell is the
        /// last one free. The image starts at the origin cell's centre and carries the destination
        /// cell's centre.
        /// </summary>
        void Set_Target_to_move(int i, int j)
        {
            int random_index = ran.Next(0, _listOfMatchedBlock.Count);
            if (i == _listOfMatchedBlock[random_index].Row && j == _listOfMatchedBlock[random_index].Col && _listOfMatchedBlock.Count > 1)
            {
                Set_Target_to_move(i, j);
                return;
            }
            TweenTexture2D _target_image = new TweenTexture2D(Instance.screenManager.blank, Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), Vector2(leftGap + _listOfMatchedBlock[random_index].Col * imageWidth + imageWidth / 2, upperGap + _listOfMatchedBlock[random_index].Row * imageHeight + imageHeight / 2), 0f, Microsoft.Xna.Framework.Color.White, _matrix[i, j]);

            temp_swap.row = i;
            temp_swap.col = j;
            temp_swap._image = _target_image;
            temp_swap.bomb_count = _bombMovesMatrix[i, j];
            // The origin's bomb counter moves into the swap entry, and -1 marks the origin as
            // having none.
            _bombMovesMatrix[i, j] = -1;
            _list_of_swap_elements.Add(temp_swap);

            // Removing the drawn cell means each destination is used once, so the shuffle is a
            // permutation of the Move_Block cells.
            _listOfMatchedBlock.RemoveAt(random_index);

        }
    }
}
