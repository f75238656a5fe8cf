/*
 * Loads a level's layout from text assets, turns its numeric cell codes into the string item names
 * the board works with, and works out how many target items still have to be spawned during play.
 * ReadLevel and ReadBorder parse "Levels.txt" and "Border.txt", and Create_String_Matrix maps
 * virtualMatrix codes into _matrix, builds the lists of ice, rotors, bowling boards, stacks,
 * statues and other fixed items, and then resets every virtualMatrix cell to 98.
 * CalculateTargetCounting and Add_Random_Indexes read _list_of_target, _matrix and
 * _random_indexes, so they count the board only after _matrix has been filled. The rest sets the
 * ad rectangle, loads textures and background, and caches Spine skeleton data by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Security.Cryptography;
using static System.Net.Mime.MediaTypeNames;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Shared;
using Toy_Blast.Code_Files;
using Point = Microsoft.Xna.Framework.Point;
using Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items;
using Android.App;
using System.Collections.Generic;
using Android.Content.Res;
using Toy_Blast.Code_Files.Fixed_Items;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using MonoGame.Extended;
using Microsoft.AppCenter.Analytics;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// For each level target, calls AddtoDictionary with a result key and the cell names that
        /// count toward that target, so _remaining_new_resource_count gets one entry per recognised
        /// target. A target whose Index matches no case adds nothing.
        /// </summary>
        private void CalculateTargetCounting()
        {
            for (int i = 0; i < _list_of_target.Count; i++)
            {

                // The case label is not always the name counted on the board: "Chicken" counts
                // Easter eggs, "Pearl" counts "Move_Pumpkin_One" and "Move_Ufo_Two" counts
                // "Move_Ufo_One", each stored under the second argument.
                switch (_list_of_target[i].Index)
                {

                    case ("Move_Beach"):
                        // The Index itself is the key here; the case has already fixed it to
                        // "Move_Beach", so moving and fixed beach balls both count.
                        AddtoDictionary(_list_of_target[i].Target_count, _list_of_target[i].Index, "Move_Beach", "Move_Beach", "Fixed_Beach");
                        break;

                    case ("Chicken"):
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Easter_Egg", "Move_Easter_Egg", "Fixed_Easter_Egg");
                        break;

                    case ("Jar"):
                        // Jars of all six colours count toward one "Move_Jar1" total, because only
                        // the first string is the key and the rest are the names matched.
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Jar1", "Move_Jar1", "Move_Jar2", "Move_Jar3", "Move_Jar4", "Move_Jar5", "Move_Jar6");
                        break;

                    case ("Pearl"):
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Pumpkin_One", "Move_Pumpkin_One");
                        break;

                    case ("Move_Pig_Bank"):
                        // Fixed and moving pig banks and thief pigs all count toward the same
                        // total; AddtoDictionary then picks "Move_Pig_Bank" or "Move_Thief_Pig" as
                        // the stored key.
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Pig_Bank", "Move_Pig_Bank", "Fixed_Pig_Bank", "Move_Thief_Pig", "Fixed_Thief_Pig");
                        break;

                    case ("Move_Ufo_Two"):
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Ufo_One", "Move_Ufo_One");
                        break;

                    case ("Move_Toy_Two"):
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Toy_Two", "Move_Toy_Two");
                        break;

                    case ("ButterFly"):
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Fly_Lock1", "Move_Fly_Lock1", "Move_Fly_Lock2", "Move_Fly_Lock3", "Move_Fly_Lock4", "Move_Fly_Lock5", "Move_Fly_Lock6");
                        break;
                }
            }
        }
        /// <summary>
        /// The first params entry is the dictionary key and the remaining entries are the cell
        /// names to count. The result is the target minus the matching cells already on the board,
        /// and it can be negative when the board already holds more than the target. Dictionary.Add
        /// throws if the key is already present, so two targets that resolve to the same key in one
        /// pass fail.
        /// </summary>
        private void AddtoDictionary(int total_target_count, params string[] indeces)
        {

            string target_key = indeces[0];
            List<string> matching_indexes = new List<string>();

            // Starting at 1 keeps the key out of the match list unless the caller repeats it, as
            // every caller here does; a repeated name adds no extra count because Contains is
            // used.
            for (int i = 1; i < indeces.Length; i++)
            {
                matching_indexes.Add(indeces[i]);
            }

            int totalNumber = 0;
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Cells are matched on their exact name, so a cell whose "_Bubble" suffix was
                    // stripped by Create_String_Matrix is counted under its plain name.
                    if (matching_indexes.Contains(_matrix[i, j]))
                    {
                        totalNumber++;
                    }
                }
            }

            // Example: a target of 20 beach balls with 6 "Move_Beach" and 2 "Fixed_Beach" on the
            // board gives 20 - 8 = 12 still to be spawned.
            int remaining_count = total_target_count - totalNumber;

            if (target_key == "Move_Pig_Bank")
            {
                // The total is stored under "Move_Thief_Pig" only when thief pigs are in the
                // random spawn pool and pig banks are not; every other case stores it under
                // "Move_Pig_Bank".
                if (_random_indexes.Contains("Move_Thief_Pig") && !_random_indexes.Contains("Move_Pig_Bank"))
                {
                    _remaining_new_resource_count.Add("Move_Thief_Pig", remaining_count);
                }
                else
                {
                    _remaining_new_resource_count.Add(target_key, remaining_count);
                }
            }
            else
            {
                _remaining_new_resource_count.Add(target_key, remaining_count);
            }
        }
        /// <summary>
        /// Loads levels 663 through 1065 in turn through LevelMatrix.Instance.Level and joins each
        /// virtualMatrix into one string, with cells separated by commas and rows by '~'.
        /// </summary>
        private void Print_Levels()
        {
            for (int i = 663; i <= 1065; i++)
            {
                // Cleared before each level load so column data from the previous level is not
                // carried into the next.
                specific_colmun_element.Clear();
                LevelMatrix.Instance.Level(i);
                string data = "";

                for (int j = 0; j < rows; j++)
                {
                    for (int k = 0; k < cols; k++)
                    {
                        // A comma goes between cells but not after the last column. Example: a 2x2
                        // grid of 1,2 / 3,4 becomes "1,2~3,4".
                        if (k == cols - 1)
                        {
                            data += virtualMatrix[j, k];
                        }
                        else
                        {
                            data += virtualMatrix[j, k] + ",";
                        }

                    }
                    if (j != rows - 1)
                    {

                        data += "~";
                    }
                }

            }

        }
        /// <summary>
        /// Scans "Border.txt" line by line for the line whose first '~' field equals levelNumber,
        /// and writes each of its border entries into borderMatrix_above. The first empty line or
        /// the end of the file stops the scan, so a level listed after a blank line is never found
        /// and leaves the borders unchanged.
        /// </summary>
        private void ReadBorder(int levelNumber)
        {
            string line;
            using (Stream stream = Activity1._instance.Assets.Open("Border.txt"))
            using (StreamReader reader = new StreamReader(stream))
                while ((line = reader.ReadLine()) != "")
                {
                    // ReadLine returns null at end of stream, and null is not equal to "", so the
                    // loop condition alone would let it through to Split; this break ends the scan
                    // first.
                    if (line == null) break;
                    if (line == "") break;

                    string[] lineParts = line.Split(new char[] { '~' });
                    // The level number must be an integer, or Convert.ToInt32 throws and the whole
                    // load fails.
                    int levelnum = Convert.ToInt32(lineParts[0]);
                    if (levelnum == levelNumber)
                    {
                        // Entries are '#'-separated "row,col,value" triples, for example
                        // "3,4,x#5,0,y". Empty entries, such as the one left by a trailing '#',
                        // are skipped.
                        string[] borderEntries = lineParts[1].Split(new char[] { '#' });
                        for (var i = 0; i < borderEntries.Length; i++)
                        {
                            if (borderEntries[i] != "")
                                AssignBorder(borderEntries[i]);
                        }
                        // Only the first matching line is used, even if the same level number
                        // appears again later.
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
        }

        /// <summary>
        /// Returns the grid of integer cell codes for levelNumber from "Levels.txt", where each
        /// line is the level number followed by '~'-separated rows of comma-separated codes.
        /// Example: "12~1,2,3~4,5,6" gives a 2x3 grid for level 12. If no line matches before an
        /// empty line or the end of the file, a 1x1 grid holding 0 is returned.
        /// </summary>
        private int[,] ReadLevel(int levelNumber)
        {
            string line;
            using (Stream stream = Activity1._instance.Assets.Open("Levels.txt"))
            using (StreamReader reader = new StreamReader(stream))
                while ((line = reader.ReadLine()) != "")
                {
                    if (line == null) break;
                    if (line == "") break;

                    string[] lineParts = line.Split(new char[] { '~' });
                    int levelnum = Convert.ToInt32(lineParts[0]);
                    if (levelnum == levelNumber)
                    {
                        // Rows are counted from the '~' fields and the column count is taken from
                        // the first row only, so each later row must have no more cells than the
                        // first, or the index goes out of range.
                        int[,] levelGrid = new int[lineParts.Length - 1, lineParts[1].Split(new char[] { ',' }).Length];
                        for (var i = 1; i < lineParts.Length; i++)
                        {
                            // An empty row field keeps that grid row at its default of all zeros.
                            if (lineParts[i] != "")
                            {
                                string[] cells = lineParts[i].Split(new char[] { ',' });
                                for (var j = 0; j < cells.Length; j++)
                                {
                                    levelGrid[i - 1, j] = Convert.ToInt32(cells[j]);
                                }
                            }
                        }
                        return levelGrid;
                    }
                }
            return new int[1, 1];
        }

        /// <summary>
        /// Expects "row,col,value". The row and column must fall inside borderMatrix_above, and the
        /// value is stored as the raw string.
        /// </summary>
        private void AssignBorder(string borderEntry)
        {
            string[] parts = borderEntry.Split(new char[] { ',' });
            borderMatrix_above[Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1])] = parts[2];
        }


        /// <summary>
        /// Places matrix_value on one randomly chosen plain block by calling itself until
        /// _generated_ball reaches 1 or FixedGrid.SimpleBlocks(1) reports none left. A pick that
        /// fails CheckSimpleBlock just recurses with a new random cell, so each miss adds another
        /// call to the stack. With _generated_ball already at 1 or more on entry, nothing is
        /// placed.
        /// </summary>
        public void Generate_Matrix_Values_On_Random_Block(string matrix_value)
        {

            // Only while the board still has a plain block to take the value.
            if (_generated_ball < 1 && Code_Files.Fixed_Items.FixedGrid.SimpleBlocks(1) > 0)
            {
                // Random.Next has an exclusive upper bound, so these picks cover rows 0..rows-1
                // and columns 0..cols-1.
                int rowIndex = ran.Next(0, rows);
                int colIndex = ran.Next(0, cols);

                if (CheckSimpleBlock(rowIndex, colIndex))
                {
                    if (matrix_value == "Move_Color_Blast")
                    {
                        // The colour blast keeps the colour of the block it replaces by taking its
                        // last character. Example: "Move_Block3" becomes "Move_Color_Blast_3".
                        _matrix[rowIndex, colIndex] = "Move_Color_Blast_" + _matrix[rowIndex, colIndex][_matrix[rowIndex, colIndex].Length - 1];
                        // -1 is written to this cell on both branches, so the new item never keeps
                        // the cell's earlier bomb move count.
                        _bombMovesMatrix[rowIndex, colIndex] = -1;
                    }
                    else
                    {
                        _matrix[rowIndex, colIndex] = matrix_value;
                        _bombMovesMatrix[rowIndex, colIndex] = -1;

                    }


                    // The count that ends the recursion; the recursive call below sees it and
                    // stops.
                    _generated_ball++;
                }
                Generate_Matrix_Values_On_Random_Block(matrix_value);
            }



        }
        /// <summary>
        /// Clears the targets so a level page starts with none; _list_of_target is read by the
        /// target counting and spawn pool code in this file.
        /// </summary>
        public void InitializeForLevelPage()
        {
            _list_of_target.Clear();
        }
        /// <summary>
        /// Builds the set of block colours for the level. It first adds any plain block targets to
        /// _random_indexes without duplicates, then turns every "Move_BlockN" there into the number
        /// N in block_indexes, adds _initial_indexes values from 1 to 6, and copies the result into
        /// _crystal_indexes only when that list is still empty.
        /// </summary>
        private void Add_Random_Indexes()
        {
            for (int i = 0; i < _list_of_target.Count; i++)
            {
                string index = _list_of_target[i].Index;

                if (index == "Move_Block1" || index == "Move_Block2" || index == "Move_Block3" || index == "Move_Block4" || index == "Move_Block5" || index == "Move_Block6")
                {
                    if (!_random_indexes.Contains(_list_of_target[i].Index))
                    {
                        _random_indexes.Add(_list_of_target[i].Index);
                    }

                }


            }
            for (int i = 0; i < _random_indexes.Count; i++)
            {
                string index = _random_indexes[i];

                if (index == "Move_Block1" || index == "Move_Block2" || index == "Move_Block3" || index == "Move_Block4" || index == "Move_Block5" || index == "Move_Block6")
                {
                    // Takes the last character of the name as the colour number. Example:
                    // "Move_Block4" gives "4" and then 4. This relies on the six names ending in a
                    // single digit, which the check above guarantees.
                    int currentIndex = Convert.ToInt32(_random_indexes[i][_random_indexes[i].Length - 1] + "");

                    if (!block_indexes.Contains(currentIndex))
                    {
                        block_indexes.Add(currentIndex);
                    }
                }

            }

            for (int i = 0; i < _initial_indexes.Count; i++)
            {

                // Only colour values 1 to 6 are merged; any other value in _initial_indexes is
                // ignored.
                if (_initial_indexes[i] >= 1 && _initial_indexes[i] <= 6)
                {
                    int currentIndex = _initial_indexes[i];

                    if (!block_indexes.Contains(currentIndex))
                    {
                        block_indexes.Add(currentIndex);
                    }

                }
            }

            // A non-empty _crystal_indexes is left as it is, so crystal colours already set
            // elsewhere are not overwritten or extended.
            if (_crystal_indexes.Count == 0)
            {
                for (int i = 0; i < block_indexes.Count; i++)
                {

                    _crystal_indexes.Add(block_indexes[i]);

                }
            }

        }
        /// <summary>
        /// Turns colour numbers into spawn pool names: 1 to 6 become "Move_Block1" to
        /// "Move_Block6", 7 becomes "Move_Beach", and every other value is skipped. Unlike
        /// Add_Random_Indexes, this adds duplicates if a number is passed twice.
        /// </summary>
        public void Addindex_to_list(params int[] list)
        {
            for (var i = 0; i < list.Length; i++)
            {
                if (list[i] >= 1 && list[i] <= 6)
                {
                    _random_indexes.Add("Move_Block" + list[i]);
                }
                else if (list[i] == 7)
                {
                    _random_indexes.Add("Move_Beach");
                }
            }
        }
        /// <summary>
        /// Converts each virtualMatrix code into its item name in _matrix, registers items that
        /// need their own objects, moves bubble overlays into _Bubble_matrix, and then counts toys
        /// against their targets to fill the toy spawn queue. A code not found in the table leaves
        /// that _matrix cell as it was. After a cell is handled, its virtualMatrix value is set to
        /// 98.
        /// </summary>
        private void Create_String_Matrix()
        {
            // Codes for bubble variants are mostly the plain code times ten (41 to 410, 79 to
            // 790), but the map is explicit and also holds exceptions such as 17 for
            // "Move_Beach_Bubble" and 570 for "Move_Pig_Bank_Bubble", so new codes must be added
            // here by value.
            Dictionary<int, string> _dict = new Dictionary<int, string>();

            _dict.Add(01, "Move_Block1");
            _dict.Add(02, "Move_Block2");
            _dict.Add(03, "Move_Block3");
            _dict.Add(04, "Move_Block4");
            _dict.Add(05, "Move_Block5");
            _dict.Add(06, "Move_Block6");

            _dict.Add(21, "Move_Block_Bmb1");
            _dict.Add(22, "Move_Block_Bmb2");
            _dict.Add(23, "Move_Block_Bmb3");
            _dict.Add(24, "Move_Block_Bmb4");
            _dict.Add(25, "Move_Block_Bmb5");
            _dict.Add(26, "Move_Block_Bmb6");

            _dict.Add(31, "Move_Hat1");
            _dict.Add(32, "Move_Hat2");
            _dict.Add(33, "Move_Hat3");
            _dict.Add(34, "Move_Hat4");
            _dict.Add(35, "Move_Hat5");
            _dict.Add(36, "Move_Hat6");
            _dict.Add(41, "Move_Block_Crystal1");
            _dict.Add(42, "Move_Block_Crystal2");
            _dict.Add(43, "Move_Block_Crystal3");
            _dict.Add(44, "Move_Block_Crystal4");
            _dict.Add(45, "Move_Block_Crystal5");
            _dict.Add(46, "Move_Block_Crystal6");
            _dict.Add(410, "Move_Block_Crystal_Bubble1");
            _dict.Add(420, "Move_Block_Crystal_Bubble2");
            _dict.Add(430, "Move_Block_Crystal_Bubble3");
            _dict.Add(440, "Move_Block_Crystal_Bubble4");
            _dict.Add(450, "Move_Block_Crystal_Bubble5");
            _dict.Add(460, "Move_Block_Crystal_Bubble6");

            _dict.Add(210, "Move_Block_Bmb_Bubble1");
            _dict.Add(220, "Move_Block_Bmb_Bubble2");
            _dict.Add(230, "Move_Block_Bmb_Bubble3");
            _dict.Add(240, "Move_Block_Bmb_Bubble4");
            _dict.Add(250, "Move_Block_Bmb_Bubble5");
            _dict.Add(260, "Move_Block_Bmb_Bubble6");

            _dict.Add(51, "Fixed_Cage1_Block1");
            _dict.Add(52, "Fixed_Cage1_Block2");
            _dict.Add(53, "Fixed_Cage1_Block3");
            _dict.Add(54, "Fixed_Cage1_Block4");
            _dict.Add(55, "Fixed_Cage1_Block5");
            _dict.Add(56, "Fixed_Cage1_Block6");

            _dict.Add(99, "None");
            _dict.Add(98, "Blank");

            _dict.Add(8, "Move_Toy_One");
            _dict.Add(18, "Move_Toy_Two");
            _dict.Add(28, "Move_Toy_Three");
            _dict.Add(38, "Move_Toy_Four");
            //for cat 
            _dict.Add(48, "Move_Cat_Close");
            _dict.Add(58, "Move_Cat_Open");
            _dict.Add(480, "Move_Cat_Close_Bubble");
            _dict.Add(580, "Move_Cat_Open_Bubble");

            //for fixed toys 
            _dict.Add(508, "Fixed_Toy_One");
            _dict.Add(518, "Fixed_Toy_Two");
            _dict.Add(528, "Fixed_Toy_Three");
            _dict.Add(538, "Fixed_Toy_Four");

            _dict.Add(80, "Move_Toy_One_Bubble");
            _dict.Add(180, "Move_Toy_Two_Bubble");
            _dict.Add(280, "Move_Toy_Three_Bubble");
            _dict.Add(380, "Move_Toy_Four_Bubble");

            _dict.Add(7, "Move_Beach");
            _dict.Add(507, "Fixed_Beach");
            _dict.Add(17, "Move_Beach_Bubble");

            _dict.Add(11, "Move_Block_Bubble1");
            _dict.Add(12, "Move_Block_Bubble2");
            _dict.Add(13, "Move_Block_Bubble3");
            _dict.Add(14, "Move_Block_Bubble4");
            _dict.Add(15, "Move_Block_Bubble5");
            _dict.Add(16, "Move_Block_Bubble6");

            _dict.Add(9, "Fixed_Brick");
            _dict.Add(19, "Fixed_Brick_Bubble");
            _dict.Add(29, "Fixed_Brick_Layer_One");
            _dict.Add(39, "Fixed_Brick_Layer_Two");
            _dict.Add(49, "Fixed_Brick_Layer_Three");
            _dict.Add(59, "Fixed_Brick_Layer_Four");
            _dict.Add(290, "Fixed_Brick_Layer_One_Bubble");
            _dict.Add(390, "Fixed_Brick_Layer_Two_Bubble");
            _dict.Add(490, "Fixed_Brick_Layer_Three_Bubble");
            _dict.Add(590, "Fixed_Brick_Layer_Four_Bubble");

            _dict.Add(79, "Fixed_Ice");
            _dict.Add(179, "Fixed_Igloo");


            _dict.Add(790, "Fixed_Ice_Bubble");
            _dict.Add(579, "Fixed_Cage_Ice");

            _dict.Add(109, "Fixed_Brick_Block1");
            _dict.Add(119, "Fixed_Brick_Block2");
            _dict.Add(129, "Fixed_Brick_Block3");
            _dict.Add(139, "Fixed_Brick_Block4");
            _dict.Add(149, "Fixed_Brick_Block5");
            _dict.Add(159, "Fixed_Brick_Block6");

            _dict.Add(1090, "Fixed_Brick_Block_Bubble1");
            _dict.Add(1190, "Fixed_Brick_Block_Bubble2");
            _dict.Add(1290, "Fixed_Brick_Block_Bubble3");
            _dict.Add(1390, "Fixed_Brick_Block_Bubble4");
            _dict.Add(1490, "Fixed_Brick_Block_Bubble5");
            _dict.Add(1590, "Fixed_Brick_Block_Bubble6");

            _dict.Add(100, "Move_Horizontal_Blast");
            _dict.Add(200, "Move_Vertical_Blast");
            _dict.Add(300, "Move_Bomb_Blast");
            _dict.Add(5100, "Fixed_Horizontal_Blast");
            _dict.Add(5200, "Fixed_Vertical_Blast");
            _dict.Add(5300, "Fixed_Bomb_Blast");

            _dict.Add(57, "Move_Pig_Bank");
            _dict.Add(557, "Fixed_Pig_Bank");
            _dict.Add(570, "Move_Pig_Bank_Bubble");

            //for thief pig
            _dict.Add(47, "Move_Thief_Pig");
            _dict.Add(547, "Fixed_Thief_Pig");
            _dict.Add(470, "Move_Thief_Pig_Bubble");

            _dict.Add(69, "Fixed_Rotor");
            _dict.Add(690, "Fixed_Rotor_Bubble");

            _dict.Add(67, "Move_Easter_Egg");
            _dict.Add(567, "Fixed_Easter_Egg");
            _dict.Add(77, "Move_Chocolate_Egg");


            _dict.Add(670, "Move_Easter_Egg_Bubble");
            _dict.Add(770, "Move_Chocolate_Egg_Bubble");

            //for bowling
            _dict.Add(89, "Fixed_Bowling");
            _dict.Add(309, "Fixed_Bowling");
            _dict.Add(319, "Fixed_Bowling");
            _dict.Add(329, "Fixed_Bowling");
            _dict.Add(339, "Fixed_Bowling");
            _dict.Add(349, "Fixed_Bowling");
            _dict.Add(359, "Fixed_Bowling");
            _dict.Add(169, "Fixed_Bowling");

            _dict.Add(10, "Bubble");

            _dict.Add(65, "Move_Color_Blast_5");
            _dict.Add(61, "Move_Color_Blast_1");
            _dict.Add(62, "Move_Color_Blast_2");
            _dict.Add(63, "Move_Color_Blast_3");
            _dict.Add(64, "Move_Color_Blast_4");
            _dict.Add(66, "Move_Color_Blast_6");
            _dict.Add(610, "Move_Color_Blast__Bubble1");
            _dict.Add(620, "Move_Color_Blast__Bubble2");
            _dict.Add(630, "Move_Color_Blast__Bubble3");
            _dict.Add(640, "Move_Color_Blast__Bubble4");
            _dict.Add(650, "Move_Color_Blast__Bubble5");
            _dict.Add(660, "Move_Color_Blast__Bubble6");

            _dict.Add(71, "Fixed_Color_Blast_1");
            _dict.Add(72, "Fixed_Color_Blast_2");
            _dict.Add(73, "Fixed_Color_Blast_3");
            _dict.Add(74, "Fixed_Color_Blast_4");
            _dict.Add(75, "Fixed_Color_Blast_5");
            _dict.Add(76, "Fixed_Color_Blast_6");

            _dict.Add(189, "Fixed_Toaster");
            _dict.Add(81, "Move_Jar1");
            _dict.Add(82, "Move_Jar2");
            _dict.Add(83, "Move_Jar3");
            _dict.Add(84, "Move_Jar4");
            _dict.Add(85, "Move_Jar5");
            _dict.Add(86, "Move_Jar6");

            _dict.Add(581, "Fixed_Jar1");
            _dict.Add(582, "Fixed_Jar2");
            _dict.Add(583, "Fixed_Jar3");
            _dict.Add(584, "Fixed_Jar4");
            _dict.Add(585, "Fixed_Jar5");
            _dict.Add(586, "Fixed_Jar6");

            _dict.Add(810, "Move_Jar_Bubble1");
            _dict.Add(820, "Move_Jar_Bubble2");
            _dict.Add(830, "Move_Jar_Bubble3");
            _dict.Add(840, "Move_Jar_Bubble4");
            _dict.Add(850, "Move_Jar_Bubble5");
            _dict.Add(860, "Move_Jar_Bubble6");

            _dict.Add(209, "Fixed_Canon_One");
            _dict.Add(87, "Move_Pumpkin_One");
            _dict.Add(587, "Fixed_Pumpkin_One");
            _dict.Add(870, "Move_Pumpkin_One_Bubble");

            _dict.Add(239, "Fixed_Washer_One");
            _dict.Add(219, "Fixed_Metal");
            _dict.Add(2190, "Fixed_Metal_Bubble");

            _dict.Add(97, "Move_Ufo_One");
            _dict.Add(970, "Move_Ufo_One_Bubble");

            _dict.Add(409, "Fixed_Carton_One");
            _dict.Add(419, "Fixed_Toaster1");
            _dict.Add(429, "Fixed_Toaster2");
            _dict.Add(439, "Fixed_Toaster3");
            _dict.Add(449, "Fixed_Toaster4");
            _dict.Add(459, "Fixed_Toaster5");
            _dict.Add(469, "Fixed_Toaster6");

            _dict.Add(479, "Fixed_Stack");
            _dict.Add(489, "Fixed_Stack");
            _dict.Add(107, "Move_Soap");


            _dict.Add(91, "Move_Fly_Lock1");
            _dict.Add(92, "Move_Fly_Lock2");
            _dict.Add(93, "Move_Fly_Lock3");
            _dict.Add(94, "Move_Fly_Lock4");
            _dict.Add(95, "Move_Fly_Lock5");
            _dict.Add(96, "Move_Fly_Lock6");
            _dict.Add(910, "Move_Fly_Lock_Bubble1");
            _dict.Add(920, "Move_Fly_Lock_Bubble2");
            _dict.Add(930, "Move_Fly_Lock_Bubble3");
            _dict.Add(940, "Move_Fly_Lock_Bubble4");
            _dict.Add(950, "Move_Fly_Lock_Bubble5");
            _dict.Add(960, "Move_Fly_Lock_Bubble6");
            _dict.Add(709, "Fixed_Coin_One");
            _dict.Add(7090, "Fixed_Coin_One_Bubble");
            _dict.Add(729, "Fixed_Ring");
            _dict.Add(739, "Fixed_Ring");
            _dict.Add(117, "Move_Gum");
            _dict.Add(1170, "Move_Gum_Bubble");


            _dict.Add(127, "Move_Ginger");

            _dict.Add(137, "Move_Shell");
            _dict.Add(1370, "Move_Shell_Bubble");

            _dict.Add(147, "Move_Duck_Yes");
            _dict.Add(157, "Move_Duck_No");
            _dict.Add(177, "Move_Crab");
            _dict.Add(5177, "Fixed_Crab");
            _dict.Add(1770, "Move_Crab_Bubble");

            _dict.Add(187, "Move_Teddy");
            _dict.Add(1870, "Move_Teddy_Bubble");
            _dict.Add(197, "Move_Teddy_Box");
            _dict.Add(1970, "Move_Teddy_Box_Bubble");

            _dict.Add(749, "Fixed_LaunchPad_One");
            
            for (int j = 0; j < rows; j++)
            {
                for (int k = 0; k < cols; k++)
                {
                    if (_dict.ContainsKey(virtualMatrix[j, k]))
                    {
                        _matrix[j, k] = _dict[virtualMatrix[j, k]];
                    }
                    // The branches are checked in order and each cell takes only the first that
                    // matches. The ice, rotor and plain "Bubble" cases must stay ahead of the
                    // general "_Bubble" strip at the end, because they need their own objects or
                    // different renaming.
                    if (_matrix[j, k] == "Fixed_Ice" || _matrix[j, k] == "Fixed_Cage_Ice" || _matrix[j, k] == "Fixed_Igloo")
                    {
                        _listOfIce.Add(new Point(j, k));
                        if (_matrix[j, k] == "Fixed_Igloo")
                        {
                            // Igloo cells are recorded both as ice and as a Virus_Generator fixed
                            // item.
                            _list_of_fixed_items.Add(new Virus_Generator(j, k));

                        }
                    }
                    else if (_matrix[j, k] == "Bubble")
                    {
                        // A bare bubble code leaves an empty cell with only the bubble overlay
                        // flagged.
                        _matrix[j, k] = "Blank";
                        _Bubble_matrix[j, k] = true;
                    }
                    else if (_matrix[j, k] == "Fixed_Ice_Bubble")
                    {
                        _listOfIce.Add(new Point(j, k));
                        _matrix[j, k] = "Fixed_Ice";
                        _Bubble_matrix[j, k] = true;
                    }
                    else if (_matrix[j, k] == "Fixed_Rotor")
                    {
                        _listOfRotor.Add(new Rotor(j, k, rotor_leaf));
                    }
                    else if (_matrix[j, k] == "Fixed_Rotor_Bubble")
                    {
                        _listOfRotor.Add(new Rotor(j, k, rotor_leaf));
                        _matrix[j, k] = "Fixed_Rotor";
                        _Bubble_matrix[j, k] = true;
                    }
                    else if (_matrix[j, k] == "Fixed_LaunchPad_One")
                    {
                        _list_of_fixed_items.Add(new LaunchPad(j, k, _matrix[j, k]));
                    }
                    else if (_matrix[j, k] == "Fixed_Washer_One")
                    {
                        _list_of_fixed_items.Add(new Washer(j, k, _matrix[j, k]));
                    }
                    else if (_matrix[j, k].Contains("Fixed_Toaster"))
                    {
                        _list_of_fixed_items.Add(new Toaster(j, k, _matrix[j, k]));
                    }
                    else if (_matrix[j, k] == "Fixed_Canon_One")
                    {
                        _list_of_fixed_items.Add(new Canon(j, k, _matrix[j, k]));
                    }
                    else if (_matrix[j, k] == "Fixed_Carton_One")
                    {
                        _list_of_fixed_items.Add(new Egg_Carton(j, k, _matrix[j, k]));
                    }
                    else if (virtualMatrix[j, k] == 89)
                    {
                        // Raw code 89 gives an unlabelled board and 309 to 359 give labels "1" to
                        // "6"; code 169 also maps to "Fixed_Bowling" but gets no Bowling_Board
                        // here.
                        _listOfBowling.Add(new Bowling_Board(j, k, ""));
                    }
                    else if (virtualMatrix[j, k] == 309)
                    {
                        _listOfBowling.Add(new Bowling_Board(j, k, "1"));
                    }
                    else if (virtualMatrix[j, k] == 319)
                    {
                        _listOfBowling.Add(new Bowling_Board(j, k, "2"));
                    }
                    else if (virtualMatrix[j, k] == 329)
                    {
                        _listOfBowling.Add(new Bowling_Board(j, k, "3"));
                    }
                    else if (virtualMatrix[j, k] == 339)
                    {
                        _listOfBowling.Add(new Bowling_Board(j, k, "4"));
                    }
                    else if (virtualMatrix[j, k] == 349)
                    {
                        _listOfBowling.Add(new Bowling_Board(j, k, "5"));
                    }
                    else if (virtualMatrix[j, k] == 359)
                    {
                        _listOfBowling.Add(new Bowling_Board(j, k, "6"));
                    }
                    else if (virtualMatrix[j, k] == 479)
                    {
                        // Only code 479 creates a StackerRing and only 729 creates a Statue; 489
                        // and 739 keep their names in _matrix with no object.
                        _listOfStack.Add(new StackerRing(j, k, stack_ring_count));
                    }
                    else if (virtualMatrix[j, k] == 729)
                    {
                        _listOfStatue.Add(new Statue(j, k));
                    }
                    else
                    {
                        // Removes the suffix and flags the overlay. Example:
                        // "Move_Color_Blast__Bubble2" becomes "Move_Color_Blast_2", and
                        // "Move_Block_Crystal_Bubble1" becomes "Move_Block_Crystal1".
                        if (_matrix[j, k].Contains("_Bubble"))
                        {
                            _matrix[j, k] = _matrix[j, k].Replace("_Bubble", "");
                            _Bubble_matrix[j, k] = true;
                        }
                    }



                    // Runs after the bubble strip, so bubbled bomb blocks such as
                    // "Move_Block_Bmb_Bubble3" also get the starting move count.
                    if (_matrix[j, k].Contains("_Bmb"))
                    {
                        _bombMovesMatrix[j, k] = _bombMovesCount;
                    }
                    // Overwrites the code once it has been read, so later passes and later calls
                    // see the same value in every cell that was handled.
                    virtualMatrix[j, k] = 98;
                }
            }
            // Coins are registered in a separate pass that runs after the whole grid has been
            // named.
            for (int j = 0; j < rows; j++)
            {
                for (int k = 0; k < cols; k++)
                {
                    if (_matrix[j, k] == "Fixed_Coin_One")
                    {
                        _list_of_fixed_items.Add(new FixedCoin(j, k, "Fixed_Coin_One"));
                    }
                }
            }
            int _toy_one = 0;
            int _toy_two = 0;
            int _toy_three = 0;
            int _toy_four = 0;
            // Counts toys already on the board by kind, moving and fixed together, and flags their
            // cells in _is_toy_matrix.
            for (int j = 0; j < rows; j++)
            {
                for (int k = 0; k < cols; k++)
                {
                    // Any name containing "Toy" gets a treasure border under its column, including
                    // bubble toys whose suffix was already stripped. Ginger gets one too, but is
                    // not counted.
                    if (_matrix[j, k].Contains("Toy"))
                    {
                        if (_matrix[j, k] == "Move_Toy_One" || _matrix[j, k] == "Fixed_Toy_One")
                        {
                            _is_toy_matrix[j, k] = true;
                            _toy_one++;
                        }
                        else if (_matrix[j, k] == "Move_Toy_Two" || _matrix[j, k] == "Fixed_Toy_Two")
                        {
                            _is_toy_matrix[j, k] = true;
                            _toy_two++;

                        }
                        else if (_matrix[j, k] == "Move_Toy_Three" || _matrix[j, k] == "Fixed_Toy_Three")
                        {
                            _is_toy_matrix[j, k] = true;
                            _toy_three++;

                        }
                        else if (_matrix[j, k] == "Move_Toy_Four" || _matrix[j, k] == "Fixed_Toy_Four")
                        {
                            _is_toy_matrix[j, k] = true;
                            _toy_four++;
                        }
                        Add_Border(j, k);
                    }
                    else if (_matrix[j, k] == "Move_Ginger")
                    {
                        Add_Border(j, k);
                    }
                }
            }
            // Turns each on-board count into the number still needed for a toy target. A kind with
            // no target keeps its on-board count, so it is still queued below.
            for (int i = 0; i < _list_of_target.Count; i++)
            {
                if (_list_of_target[i].Index == "Move_Toy_One")
                {
                    // Example: a target of 5 "Move_Toy_One" with 2 on the board leaves 3, which
                    // queues three spawns; a result of zero or less queues none.
                    _toy_one = _list_of_target[i].Target_count - _toy_one;
                }
                else if (_list_of_target[i].Index == "Move_Toy_Two")
                {
                    _toy_two = _list_of_target[i].Target_count - _toy_two;
                }
                else if (_list_of_target[i].Index == "Move_Toy_Three")
                {
                    _toy_three = _list_of_target[i].Target_count - _toy_three;
                }
                else if (_list_of_target[i].Index == "Move_Toy_Four")
                {
                    _toy_four = _list_of_target[i].Target_count - _toy_four;
                }
            }
            for (; _toy_one > 0; _toy_one--)
            {
                _pet_generate_indexes.Add("Move_Toy_One");
            }
            for (; _toy_two > 0; _toy_two--)
            {
                _pet_generate_indexes.Add("Move_Toy_Two");
            }
            for (; _toy_three > 0; _toy_three--)
            {
                _pet_generate_indexes.Add("Move_Toy_Three");
            }
            for (; _toy_four > 0; _toy_four--)
            {
                _pet_generate_indexes.Add("Move_Toy_Four");
            }
            // Toy generation is switched on only when something is queued and "Move_Toy_Two" is
            // not already a normal random spawn.
            if (_pet_generate_indexes.Count > 0 && !_random_indexes.Contains("Move_Toy_Two"))
            {
                is_generate_toys = true;
            }
        }

        /// <summary>
        /// Records the lowest playable cell of a column in treasureBorder, without duplicates. If
        /// the bottom cell is not "None", the border is the bottom row. Otherwise the scan climbs
        /// from the bottom while cells are "None" and stops at the first real cell.
        /// </summary>
        public void Add_Border(int current_row, int current_col)
        {
            int _row = -1;
            int _col = -1;
            if (_matrix[rows - 1, current_col] != "None")
            {
                _row = rows - 1;
                _col = current_col;
            }
            else
            {
                // Example with rows = 9: rows 8 and 7 are "None" and row 6 is not, so i = 8 sets
                // _row 7, i = 7 sets _row 6 and i = 6 breaks, giving (6, col). If every cell below
                // current_row is "None", the result is current_row itself.
                for (int i = rows - 1; i >= (current_row + 1); i--)
                {
                    if (_matrix[i, current_col] == "None")
                    {
                        _row = i - 1;
                        _col = current_col;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (!treasureBorder.Contains(new Point(_row, _col)))
            {
                treasureBorder.Add(new Point(_row, _col));
            }

        }

        public override void SetAdRectangle()
        {
            // Centres a 300x50 banner horizontally at y = 750. Example: Device_Width 720 gives x =
            // (720 - 300) / 2 = 210.
            screenManager.adProviderRectangle = Rectangle((Device_Width-300)/2, 750, 300, 50);
            base.SetAdRectangle();
        }
        public override void LoadContent()
        {
        }
        /// <summary>
        /// Decodes an image asset into a texture on the screen manager's graphics device; the using
        /// block disposes the asset stream once FromStream returns.
        /// </summary>
        Microsoft.Xna.Framework.Graphics.Texture2D LoadImage(string path, AssetManager _assets)
        {
            using (Stream stream = _assets.Open(path))
            {
                return Texture2D.FromStream(screenManager.GraphicsDevice, stream);
            }

        }
        /// <summary>
        /// Adds up the table entries until the running total reaches levelNumber, then loads
        /// "portrait.jpg" once. Example: levelNumber 30 passes 0 and 25 and loads at a total of 55.
        /// A levelNumber beyond the sum of the table loads no background.
        /// </summary>
        private void UpdateBackground()
        {
            int[] levels = new int[] { 25, 30, 14, 22, 23, 24,24, 24, 18, 18, 13, 20, 12, 24, 11,23, 25, 30, 14, 22, 23, 24,24, 24, 18, 18, 13, 20, 12, 24, 11,23, 25, 30, 14, 22, 23, 24,24, 24, 18, 18, 13, 20, 12, 24, 11,23, 25, 30, 14, 22, 23, 24,24, 24, 18, 18, 13, 20, 12, 24, 11, 23 };
            int toplam = 0;
            for (int i = 0; i < levels.Length; i++)
            {
                if (levelNumber <= toplam)
                {
                    Load_BackGround("portrait.jpg");
                    break;
                }
                else
                {
                    toplam += levels[i];
                }
            }
            // Converts the level number into its position within the world, at 48 levels per
            // world. Example: worldNumber 2 and levelNumber 60 give 60 - 48 = 12.
            calCulateLevel = levelNumber-((worldNumber-1)*48);
        }
        /// <summary>
        /// Picks the atlas file and scale for a Spine skeleton name, loads "&lt;atlas&gt;.atlas"
        /// and "&lt;atlas&gt;.json", and caches the data under the name that was requested. Several
        /// names can share one atlas at different sizes, such as "tnt_small_effect" reading
        /// "tnt_big_effect" at 0.35. A name with no branch keeps scale 1 and its own file name.
        /// Dictionary.Add throws if the same name is loaded twice.
        /// </summary>
        private void LoadSpine(string _toy_name)
        {
            string atlas_name = _toy_name;
            float scale = 1f;
            if (_toy_name == "panda")
            {
                scale = 0.65f;
            }
            else if (_toy_name == "ui_tuto_hand")
            {
                atlas_name = "hand";
                scale = 1.5f;
            }
            else if (_toy_name == "bao_lan" || _toy_name == "sky_gift_effect")
            {
                scale = 0.55f;
            }
            else if (_toy_name == "star_effect")
            {
                atlas_name = "danxiao_remove_1";
                scale = 0.75f;

            }
            else if (_toy_name == "tnt")
            {
                scale = 0.5f;
            }
            else if (_toy_name == "logo")
            {
                scale = 0.75f;
            }
            else if (_toy_name == "tnt_big_effect")
            {
                scale = 0.7f;
            }
            else if (_toy_name == "tnt_small_effect")
            {
                scale = 0.35f;
                atlas_name = "tnt_big_effect";
            }
            else if (_toy_name == "shuffling")
            {
                scale = 0.7f;
            }
            else if (_toy_name == "lihe")
            {
                scale = 0.4f;
            }
            else if (_toy_name == "lihe2")
            {
                scale = 0.2f;
                atlas_name = "lihe";
            }
            else if (_toy_name == "double_rubik_effect")
            {
                scale = 0.8f;
            }
            else if (_toy_name == "board_girl2" || _toy_name == "board_girl")
            {
                scale = 0.82f;
                atlas_name = "board_girl";
            }
            else if (_toy_name == "missile_up" || _toy_name == "missile_down" || _toy_name == "missile_left" || _toy_name == "missile_right")
            {
                atlas_name = "missile";
            }
            else if (_toy_name == "missile_big_up" || _toy_name == "missile_big_down" || _toy_name == "missile_big_left" || _toy_name == "missile_big_right")
            {
                scale = 1f;
                atlas_name = "missile_big";
            }
            else if (_toy_name == "ui_tuto_hand")
            {
                scale = 1.5f;
            }


            string dir = "";
            // Textures for the atlas pages are created on the shared screen manager's graphics
            // device, reached through Instance.
            Spine.Atlas atlas = new Spine.Atlas(dir + atlas_name + ".atlas", new Spine.XnaTextureLoader(Instance.screenManager.GraphicsDevice));
            Spine.SkeletonJson skeletonJson = new Spine.SkeletonJson(atlas);
            // The scale must be set before ReadSkeletonData, because SkeletonJson applies it to
            // positions and sizes as it reads the data.
            skeletonJson.Scale = scale;
            Spine.SkeletonData skeletonData = skeletonJson.ReadSkeletonData(dir + atlas_name + ".json");
            _skeletonData.Add(_toy_name, skeletonData);
        }
    }

}
