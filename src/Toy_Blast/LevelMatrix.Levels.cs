/*
 * The levels of the map's first chapter: player levels 1 to 46, level ids GamePlay.valid_levels[0..45].
 * The boards are in Assets/Levels.txt (read by GamePlay.ReadLevel); the switch below holds the rest
 * of each level, one case per level id:
 *   line 1: moves, then the goals as AddCollectiable(goal code, count[, rotor leaves or stacker rings]);
 *   line 2: the pieces that may come in (Addindex_to_list), the colours of the random cells
 *           (AddInitial_index_to_list), and where the level has them the crystal colours, the spawn
 *           caps (AddMaxElement) and the moves of the timer bombs.
 * With a board (GamePlay.ReInitialize) the board is copied first, which zeroes the moves. Without a
 * board (the level preview) only the goals and moves matter; the lists it also fills are cleared by
 * ReInitialize before the level is played, and the caps are cleared here so a second preview can add
 * them again.
 */
namespace Toy_Blast
{
    public partial class LevelMatrix
    {
        /// <summary>
        /// Picks the level's data by matching levelNumber against the case labels. An id with no
        /// case, such as 0 or 46 to 50, adds no goals or lists. Moves then stay at 0 if a board was
        /// copied, or keep their earlier value if not.
        /// </summary>
        public void Level(int levelNumber, int[,] matrix = null)
        {
            // Resetting here makes the first goal of every level get number 0. Without it, a
            // second call would continue from the previous level's count, giving 2 and 3 instead
            // of 0 and 1 in a two-goal level.
            elementNo = 0;
            // The clear runs before any case. A level that adds no cap, like case 1, therefore
            // leaves the collection empty even after loading a level that had one.
            GamePlay.Instance._max_element_in_board.Clear();
            // copyArray sets GamePlay.moves to 0, so it has to run before the switch. If it ran
            // after, the moves each case assigns would be overwritten with 0.
            if (matrix != null)
            {
                copyArray(matrix);
            }
            switch (levelNumber)
            {
                // The two goals are numbered 0 and 1 by elementNo. Codes 2 to 5 reach the spawn
                // list as "Move_Block2" to "Move_Block5" and the initial list as the raw numbers 2
                // to 5.
                case 1:
                    GamePlay.moves = 20; AddCollectiable(2, 10); AddCollectiable(4, 10);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 2:
                    // 900 has no branch in AddCollectiable, so the Target gets index 900 and count
                    // 1 unchanged.
                    GamePlay.moves = 20; AddCollectiable(4, 12); AddCollectiable(900, 1);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 3:
                    GamePlay.moves = 20; AddCollectiable(2, 15); AddCollectiable(3, 12);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 4:
                    GamePlay.moves = 25; AddCollectiable(2, 25); AddCollectiable(800, 1);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 5:
                    GamePlay.moves = 25; AddCollectiable(3, 20); AddCollectiable(4, 20);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 6:
                    GamePlay.moves = 30; AddCollectiable(8, 2); AddCollectiable(18, 2);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 7:
                    // Three goals here, numbered 0, 1 and 2 in this order.
                    GamePlay.moves = 25; AddCollectiable(1, 12); AddCollectiable(3, 12); AddCollectiable(5, 12);
                    Addindex_to_list(1, 2, 3, 4, 5); AddInitial_index_to_list(1, 2, 3, 4, 5);
                    break;
                case 8:
                    GamePlay.moves = 25; AddCollectiable(2, 16); AddCollectiable(4, 16);
                    Addindex_to_list(1, 2, 3, 4, 5); AddInitial_index_to_list(1, 2, 3, 4, 5);
                    break;
                case 9:
                    GamePlay.moves = 25; AddCollectiable(7, 8);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 10:
                    GamePlay.moves = 28; AddCollectiable(8, 2); AddCollectiable(28, 2);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 11:
                    GamePlay.moves = 25; AddCollectiable(7, 10); AddCollectiable(1, 15);
                    // Code 7 becomes "Move_Beach" in the spawn list, the same string used as the
                    // cap key. The initial list stops at 4, so 7 appears only among the pieces
                    // that may come in.
                    Addindex_to_list(1, 2, 3, 4, 7); AddInitial_index_to_list(1, 2, 3, 4); AddMaxElement("Move_Beach", 2);
                    break;
                case 12:
                    GamePlay.moves = 30; AddCollectiable(900, 2); AddCollectiable(2, 20);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 13:
                    GamePlay.moves = 32; AddCollectiable(18, 2); AddCollectiable(38, 2);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 14:
                    GamePlay.moves = 30; AddCollectiable(300, 1); AddCollectiable(900, 3);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 15:
                    GamePlay.moves = 32; AddCollectiable(57, 3);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 16:
                    GamePlay.moves = 30; AddCollectiable(10, 12);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 17:
                    GamePlay.moves = 30; AddCollectiable(77, 6);
                    // Code 67 becomes "Move_Easter_Egg", matching the cap key, while the initial
                    // list keeps only 1 to 4.
                    Addindex_to_list(1, 2, 3, 4, 67); AddInitial_index_to_list(1, 2, 3, 4); AddMaxElement("Move_Easter_Egg", 1);
                    break;
                case 18:
                    GamePlay.moves = 30; AddCollectiable(97, 3);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 19:
                    GamePlay.moves = 30; AddCollectiable(89, 9); AddCollectiable(3, 12);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 20:
                    GamePlay.moves = 35; AddCollectiable(219, 3); AddCollectiable(3, 15);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 21:
                    GamePlay.moves = 25; AddCollectiable(42, 10);
                    // Codes 42 to 44 fall in the 41 to 46 range and map through % 10 to
                    // "Move_Block_Crystal2" to "Move_Block_Crystal4". Codes 1 to 4 still add
                    // "Move_Block1" to "Move_Block4". The crystal list receives the raw 2, 3, 4.
                    Addindex_to_list(1, 2, 3, 4, 42, 43, 44); AddInitial_index_to_list(2, 3, 4); AddCrystalIndex(2, 3, 4);
                    break;
                case 22:
                    GamePlay.moves = 25; AddCollectiable(30, 5);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 23:
                    GamePlay.moves = 25; AddCollectiable(9, 11);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 24:
                    GamePlay.moves = 25; AddCollectiable(80, 5);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 25:
                    GamePlay.moves = 30; AddCollectiable(9, 10);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 26:
                    GamePlay.moves = 30; AddCollectiable(90, 5);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 27:
                    GamePlay.moves = 28; AddCollectiable(10, 12);
                    // Code 107 maps to "Move_Soap", and its cap is set to 0 rather than left out.
                    Addindex_to_list(1, 2, 3, 4, 107); AddInitial_index_to_list(1, 2, 3, 4); AddMaxElement("Move_Soap", 0);
                    break;
                case 28:
                    GamePlay.moves = 25; AddCollectiable(2, 18); AddCollectiable(3, 18);
                    // This is the only case that assigns _bombMovesCount. Level does not reset it
                    // for other cases, so a later call keeps 18 unless other code changes it.
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4); GamePlay.Instance._bombMovesCount = 18;
                    break;
                case 29:
                    GamePlay.moves = 30; AddCollectiable(107, 4);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 30:
                    // Goal 69 takes the third argument, so GamePlay.rotor_leaf becomes 5 and the
                    // Target also carries 5.
                    GamePlay.moves = 35; AddCollectiable(69, 1, 5);
                    Addindex_to_list(1, 2, 3, 4, 5); AddInitial_index_to_list(1, 2, 3, 4, 5);
                    break;
                case 31:
                    GamePlay.moves = 30; AddCollectiable(50, 8);
                    Addindex_to_list(2, 3, 4, 5); AddInitial_index_to_list(2, 3, 4, 5);
                    break;
                case 32:
                    // 269 matches none of AddCollectiable's special branches, so its count of 12
                    // is kept whole, unlike goal 169 below.
                    GamePlay.moves = 35; AddCollectiable(269, 12);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 33:
                    GamePlay.moves = 30; AddCollectiable(137, 5);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 34:
                    // For goal 169, AddCollectiable divides the count by 10, so this Target is
                    // built with 10 / 10 = 1.
                    GamePlay.moves = 28; AddCollectiable(169, 10);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 35:
                    GamePlay.moves = 30; AddCollectiable(207, 3);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 36:
                    // Goal 479 stores its third argument in GamePlay.stack_ring_count, which
                    // becomes 3, while the Target gets count 6 and 3 as its extra value.
                    GamePlay.moves = 30; AddCollectiable(479, 6, 3);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 37:
                    GamePlay.moves = 28; AddCollectiable(719, 6);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 38:
                    GamePlay.moves = 35; AddCollectiable(177, 3);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 39:
                    GamePlay.moves = 30; AddCollectiable(709, 4);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 40:
                    GamePlay.moves = 35; AddCollectiable(50, 4); AddCollectiable(2, 15);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 41:
                    GamePlay.moves = 30; AddCollectiable(189, 10); AddCollectiable(4, 15);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 42:
                    GamePlay.moves = 30; AddCollectiable(289, 8);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                case 43:
                    GamePlay.moves = 32; AddCollectiable(7, 6); AddCollectiable(10, 5);
                    // Same cap key as level 11, but with 0 instead of 2.
                    Addindex_to_list(1, 2, 3, 4, 7); AddInitial_index_to_list(1, 2, 3, 4); AddMaxElement("Move_Beach", 0);
                    break;
                case 44:
                    GamePlay.moves = 30; AddCollectiable(77, 4); AddCollectiable(128, 2);
                    // Same spawn code and cap as case 17, with a second goal added after the
                    // first, so the goals are numbered 0 and 1.
                    Addindex_to_list(1, 2, 3, 4, 67); AddInitial_index_to_list(1, 2, 3, 4); AddMaxElement("Move_Easter_Egg", 1);
                    break;
                case 45:
                    GamePlay.moves = 28; AddCollectiable(729, 2); AddCollectiable(3, 15);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
                // The labels jump from 45 to 51. Ids 46 to 50 match nothing and leave the level
                // with no goals.
                case 51:
                    GamePlay.moves = 40; AddCollectiable(68, 1); AddCollectiable(57, 2);
                    Addindex_to_list(1, 2, 3, 4); AddInitial_index_to_list(1, 2, 3, 4);
                    break;
            }
        }
    }
}
