/*
 * Builds a level's starting state inside the shared GamePlay instance: copyArray loads the board
 * layout and clears every per-cell side matrix, AddCollectiable appends goals to the target list,
 * and the list helpers fill the spawnable piece names, the initial indexes and the crystal
 * indexes. None of the list methods clear anything first, so whatever is already in those GamePlay
 * collections stays and new values are appended after it. elementNo numbers targets in the order
 * they are added. CreateRandomList draws distinct random positions from GamePlay.ran.
 */
using MonoGame.Extended;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TweenEngine;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    public partial class LevelMatrix
    {
        /// <summary>
        /// Starts at 0 by default and goes up by one for each AddCollectiable call, so every Target
        /// carries its position in the order of addition.
        /// </summary>
        private int elementNo;

        private void AddMaxElement(string matrix_index, int max_element_in_board) {

            GamePlay.Instance._max_element_in_board.Add(matrix_index, max_element_in_board);
        }
        /// <summary>
        /// Takes the board size from the array itself, rows from dimension 0 and columns from
        /// dimension 1, so a 9 by 8 array sets rows 9 and cols 8. Each cell is copied into
        /// virtualMatrix and the parallel matrices are reset: bomb moves to -1, the bubble, ufo and
        /// toy flags to false and the block type to an empty string. The GamePlay matrices must be
        /// at least that size or the indexing throws. GamePlay.moves is also reset to 0 on every
        /// load.
        /// </summary>
        private static void copyArray(int[,] realArray)
        {
            int r = realArray.GetLength(0);
            int c = realArray.GetLength(1);

            GamePlay.rows = r;
            GamePlay.cols = c;
            GamePlay.moves = 0;

            for (int i = 0; i < GamePlay.rows; i++)
            {
                for (int j = 0; j < GamePlay.cols; j++)
                {
                    GamePlay.virtualMatrix[i, j] = realArray[i, j];
                    GamePlay.Instance._bombMovesMatrix[i, j] = -1;
                    GamePlay.Instance._Bubble_matrix[i, j] = false;
                    GamePlay.Instance._ufo_matrix[i, j] = false;
                    GamePlay.Instance._is_toy_matrix[i, j] = false;
                    GamePlay._block_type_matrix[i, j] = "";
                }
            }
        }

        /// <summary>
        /// Two special indexes also store _rotor_leaf in a GamePlay field: 69 sets rotor_leaf and
        /// 479 sets stack_ring_count. _rotor_leaf is passed to the Target in every case and
        /// defaults to 0.
        /// </summary>
        private void AddCollectiable(int index, int count,int _rotor_leaf = 0)
        {
            if (index == 69)  //   69 means rotor in _initial_index_List
            {
                GamePlay.rotor_leaf = _rotor_leaf;
            }
            else if (index == 479) {
                GamePlay.stack_ring_count = _rotor_leaf;
            }
            else if(index == 169)
            {
                // Integer division: a count of 25 becomes a target of 2, and anything under 10
                // becomes 0.
                count /= 10;
            }

            GamePlay.Instance._list_of_target.Add(new Target(index, count, elementNo,_rotor_leaf));
            elementNo++;
        }

        /// <summary>
        /// Turns numeric piece codes into the sprite names the board may spawn, appending one name
        /// per recognised code in argument order. Codes that match no branch are skipped silently,
        /// and a repeated code appends its name again.
        /// </summary>
        public void Addindex_to_list(params int[] list)
        {
            for (int line = 0; line < list.Length; line++)
            {
                if (list[line] >= 1 && list[line] <= 6)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Block" + list[line]);
                }
                else if (list[line] == 7)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Beach");
                }
                else if (list[line] == 47)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Thief_Pig");
                }
                else if (list[line] == 57)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Pig_Bank");
                }
                else if (list[line] == 67)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Easter_Egg");
                }
                else if (list[line] == 87)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Pumpkin_One");
                }
                else if (list[line] == 97)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Ufo_One");
                }
                else if (list[line] == 107)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Soap");
                }
                else if (list[line] == 137)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Shell");
                }
                else if (list[line] == 48)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Cat_Close");
                }
                else if (list[line] == 58)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Cat_Open");
                }
                else if (list[line] == 100)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Horizontal_Blast");
                }
                else if (list[line] == 200)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Vertical_Blast");
                }
                else if (list[line] == 300)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Bomb_Blast");
                }
                else if (list[line] >= 41 && list[line] <= 46)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Block_Crystal" + (list[line] % 10));
                }
                else if (list[line] >= 31 && list[line] <= 36)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Hat" + (list[line] % 10));
                }
                else if(list[line] >= 21 && list[line] <= 26)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Block_Bmb" + (list[line] % 10));
                }
                else if (list[line] >= 81 && list[line] <= 86)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Jar" + (list[line] % 10));
                }
                else if (list[line] >= 91 && list[line] <= 96)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Fly_Lock" + (list[line] % 10));
                }
                else if(list[line] == 18)
                {
                    GamePlay.Instance._random_indexes.Add("Move_Toy_Two");
                }
            }
        }
        /// <summary>
        /// Unlike Addindex_to_list, these codes are stored as raw numbers with no mapping or
        /// filtering.
        /// </summary>
        public void AddInitial_index_to_list(params int[] list)
        {
            for (int line = 0; line < list.Length; line++)
            {
                GamePlay.Instance._initial_indexes.Add(list[line]);
            }
        }

        /// <summary>
        /// Same raw append as AddInitial_index_to_list, into _crystal_indexes.
        /// </summary>
        public void AddCrystalIndex(params int[] list)
        {
            for (int line = 0; line < list.Length; line++)
            {
                GamePlay.Instance._crystal_indexes.Add(list[line]);
            }
        }
        /// <summary>
        /// Fills array with distinct values from 0 to maxNum - 1 by rejection sampling. maxNum must
        /// be at least array.Length, otherwise the last slots can never get an unused value and the
        /// loop does not end.
        /// </summary>
        private static void CreateRandomList(int[] array, int maxNum)
        {
            // Creates a set of random numbers of 
            // length with values between 0 and 
            // maxNum

            int index = 0;
            bool notUnique = false;
            int i = 0;
            for (i = 0; i < array.Length; i++)
            {
                // -1 marks an empty slot; Next(0, maxNum) never returns a negative number, so the
                // marker can't clash with a drawn value.
                array[i] = -1;
            }

            for (i = 0; i < array.Length; i++)
            {
                // Redraws until the value is not already in array[0..i-1]. For example, with
                // maxNum 3 and length 3, once 2 and 0 are placed the third slot keeps drawing
                // until it gets 1.
                do
                {
                    index = GamePlay.ran.Next(0, maxNum);
                    for (int j = 0; j < i; j++)
                    {
                        if (index == array[j])
                        {
                            notUnique = true;
                            break;
                        }
                    }
                    if (notUnique)
                    {
                        // The flag is cleared so the next draw is judged on its own.
                        notUnique = false;
                    }
                    else
                    {
                        array[i] = index;
                    }
                } while (array[i] == -1);
            }
        }
    }
}
