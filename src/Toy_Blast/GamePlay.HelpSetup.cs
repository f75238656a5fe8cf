/*
 * Classifies board cells by the tag string stored in _matrix and sets up the tutorial state for
 * the level being played. CheckForCage and CheckForFixed each compare one cell's tag against a
 * fixed list, using exact, case-sensitive string equality. UpdateHelpVariables looks up the
 * current level through valid_levels and sets the help text range, the touch and continue-screen
 * flags and a block tag. For the five power-up levels, it either turns help off or grants that
 * power and saves the grant through MainPage. DrawHelp only forwards to the portrait drawing
 * routine.
 */
using Shared;
using Android.Gms.Ads;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TweenEngine;
using System.Timers;
using Microsoft.AppCenter.Analytics;


namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Returns true when the cell's tag is one of the listed cage, toy, blast, jar and creature
        /// tags, all prefixed "Fixed_". Any other tag returns false, including a null cell, because
        /// == on strings tolerates null. The indices are used directly, so i and j must lie inside
        /// _matrix or an IndexOutOfRangeException is thrown.
        /// </summary>
        bool CheckForCage(int i, int j)
        {
            // Each comparison is exact, so a tag that differs only in case or has a numeric suffix
            // not listed here (for example "Fixed_Jar7") counts as not caged.
            if (_matrix[i, j] == "Fixed_Cage1_Block1" || _matrix[i, j] == "Fixed_Cage1_Block2" || _matrix[i, j] == "Fixed_Cage1_Block3" || _matrix[i, j] == "Fixed_Cage1_Block4" || _matrix[i, j] == "Fixed_Cage1_Block5" || _matrix[i, j] == "Fixed_Cage1_Block6" || _matrix[i, j] == "Fixed_Toy_One" || _matrix[i, j] == "Fixed_Toy_Two" || _matrix[i, j] == "Fixed_Toy_Three" || _matrix[i, j] == "Fixed_Toy_Four" || _matrix[i, j] == "Fixed_Bomb_Blast" || _matrix[i, j] == "Fixed_Horizontal_Blast" || _matrix[i, j] == "Fixed_Vertical_Blast" || _matrix[i, j] == "Fixed_Beach" || _matrix[i, j] == "Fixed_Easter_Egg" || _matrix[i, j] == "Fixed_Pig_Bank" || _matrix[i, j] == "Fixed_Color_Blast_1" || _matrix[i, j] == "Fixed_Color_Blast_2" || _matrix[i, j] == "Fixed_Color_Blast_3" || _matrix[i, j] == "Fixed_Color_Blast_4" || _matrix[i, j] == "Fixed_Color_Blast_5" || _matrix[i, j] == "Fixed_Color_Blast_6" || _matrix[i, j] == "Fixed_Jar1" || _matrix[i, j] == "Fixed_Jar2" || _matrix[i, j] == "Fixed_Jar3" || _matrix[i, j] == "Fixed_Jar4" || _matrix[i, j] == "Fixed_Jar5" || _matrix[i, j] == "Fixed_Jar6" || _matrix[i, j] == "Fixed_Thief_Pig" || _matrix[i, j] == "Fixed_Crab" || _matrix[i, j] == "Fixed_Pumpkin_One")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for the brick, metal and gum tags listed below and false for everything
        /// else, null included. None of these tags appears in CheckForCage's list, so a cell can
        /// pass at most one of the two checks.
        /// </summary>
        bool CheckForFixed(int i, int j)
        {
            if (_matrix[i, j] == "Fixed_Brick" || _matrix[i, j] == "Fixed_Metal" || _matrix[i,j] == "Fixed_Brick_Layer_One" || _matrix[i, j] == "Fixed_Brick_Layer_Two" || _matrix[i, j] == "Fixed_Brick_Layer_Three" || _matrix[i,j] == "Fixed_Brick_Block1" || _matrix[i,j] == "Fixed_Brick_Layer_Four" || _matrix[i, j] == "Fixed_Brick_Block2" || _matrix[i, j] == "Fixed_Brick_Block3" || _matrix[i, j] == "Fixed_Brick_Block4" || _matrix[i, j] == "Fixed_Brick_Block5" || _matrix[i, j] == "Fixed_Brick_Block6" || _matrix[i, j] == "Fixed_Gum")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Configures tutorial fields for the current level. levelNumber is treated as 1-based, so
        /// level 1 reads valid_levels[0], and a levelNumber of 0 or below would index out of range.
        /// A mapped level with no matching case only gets the two resets below, so every other help
        /// field keeps whatever value it had before this call.
        /// </summary>
        void UpdateHelpVariables()
        {
            // The -1 sentinel means "grant no power". Resetting it first keeps a grant chosen for
            // an earlier level from being applied again by the check at the end.
            help_block_value = -1;
            help_block_value_string = "";
            // The switch is on the mapped value from valid_levels, not on levelNumber, so the case
            // labels are entries of that table.
            switch (valid_levels[levelNumber - 1])
            {
                // helpTextNumber is the first help text and max_help_number is the last one for
                // the level. For example, level 1 shows texts 1 through 2, and case 5 shows only
                // text 9 because both values are 9.
                case 1:
                    helpTextNumber = 1;
                    max_help_number = 2;
                    canDetectTouch = true;
                    // Only some cases assign continue_screen. Cases 2 through 5 leave it
                    // unchanged, so they inherit the value from the previous call.
                    continue_screen = false;
                    // Stores a block tag string for the help display. It stays empty for cases
                    // that do not assign it, because of the reset above.
                    help_block_value_string = "Move_Block2";
                    break;
                case 2:
                    helpTextNumber = 3;
                    max_help_number = 4;
                    canDetectTouch = true;
                    help_block_value_string = "Move_Block4";
                    break;
                case 3:
                    helpTextNumber = 5;
                    max_help_number = 6;
                    canDetectTouch = true;
                    help_block_value_string = "Move_Block2";
                    break;
                case 4:
                    helpTextNumber = 7;
                    max_help_number = 8;
                    canDetectTouch = true;
                    help_block_value_string = "Move_Block2";
                    break;
                case 5:
                    helpTextNumber = 9;
                    max_help_number = 9;
                    canDetectTouch = true;
                    break;
                // This case uses touch detection off and continue_screen on. Every single-text
                // case from 46 onward except 181 repeats the same pair of settings, with one help
                // text each.
                case 6:
                    helpTextNumber = 10;
                    max_help_number = 10;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                // This is the first of five power tutorials (cases 8, 12, 19, 25 and 33), which
                // use power indices 0 to 4. If that power is already active, help drawing is
                // switched off and no text range is set.
                case 8:
                    if (is_power_active[0])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    } else
                    {
                        // When the power is not yet active, two help texts are shown, and
                        // help_block_value is set so the grant block at the end runs for index 0.
                        helpTextNumber = 11;
                        max_help_number = 12;
                        canDetectTouch = true;
                        help_block_value = 0;
                    }
                    break;
                case 9:
                    helpTextNumber = 13;
                    max_help_number = 13;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;
                case 12:
                    // Same pattern as case 8, using power index 1 and help texts 14 to 15.
                    if (is_power_active[1])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    } else
                    {
                        helpTextNumber = 14;
                        max_help_number = 15;
                        canDetectTouch = true;
                        help_block_value = 1;
                    }
                    break;
                case 16:
                    helpTextNumber = 16;
                    max_help_number = 16;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;
                case 19:
                    // Same pattern, using power index 2 and help texts 17 to 18.
                    if (is_power_active[2])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    } else
                    {
                        helpTextNumber = 17;
                        max_help_number = 18;
                        canDetectTouch = true;
                        help_block_value = 2;
                    }
                    break;
                case 23:
                    helpTextNumber = 19;
                    max_help_number = 19;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;
                case 25:
                    // Same pattern, using power index 3 and help texts 20 to 21.
                    if (is_power_active[3])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    } else
                    {
                        helpTextNumber = 20;
                        max_help_number = 21;
                        canDetectTouch = true;
                        help_block_value = 3;
                    }
                    break;
                case 31:
                    helpTextNumber = 22;
                    max_help_number = 22;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;
                case 33:
                    // Same pattern, using power index 4 and help texts 23 to 24.
                    if (is_power_active[4])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    } else
                    {
                        helpTextNumber = 23;
                        max_help_number = 24;
                        canDetectTouch = true;
                        help_block_value = 4;
                    }
                    break;
                case 46:
                    helpTextNumber = 26;
                    max_help_number = 26;
                    // This is the only case after 31 that keeps touch detection on and spans two
                    // texts, 35 and 36, and it uses its own tag, "Move_Cat_Close".
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 61:
                    helpTextNumber = 27;
                    max_help_number = 27;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 76:
                    helpTextNumber = 28;
                    max_help_number = 28;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 91:
                    helpTextNumber = 29;
                    max_help_number = 29;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 106:
                    helpTextNumber = 30;
                    max_help_number = 30;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 121:
                    helpTextNumber = 31;
                    max_help_number = 31;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 136:
                    helpTextNumber = 32;
                    max_help_number = 32;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 151:
                    helpTextNumber = 33;
                    max_help_number = 33;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 166:
                    helpTextNumber = 34;
                    max_help_number = 34;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 181:
                    helpTextNumber = 35;
                    max_help_number = 36;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Cat_Close";
                    break;
                case 221:
                    helpTextNumber = 37;
                    max_help_number = 37;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 261:
                    helpTextNumber = 38;
                    max_help_number = 38;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 341:
                    helpTextNumber = 39;
                    max_help_number = 39;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 381:
                    helpTextNumber = 40;
                    max_help_number = 40;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 418:
                    helpTextNumber = 41;
                    max_help_number = 41;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 453:
                    helpTextNumber = 42;
                    max_help_number = 42;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 490:
                    helpTextNumber = 43;
                    max_help_number = 43;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 526:
                    helpTextNumber = 44;
                    max_help_number = 44;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 563:
                    helpTextNumber = 45;
                    max_help_number = 45;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 599:
                    helpTextNumber = 46;
                    max_help_number = 46;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 635:
                    helpTextNumber = 47;
                    max_help_number = 47;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 671:
                    helpTextNumber = 48;
                    max_help_number = 48;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 709:
                    helpTextNumber = 49;
                    max_help_number = 49;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 749:
                    helpTextNumber = 50;
                    max_help_number = 50;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 788:
                    helpTextNumber = 51;
                    max_help_number = 51;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 826:
                    helpTextNumber = 52;
                    max_help_number = 52;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 866:
                    helpTextNumber = 53;
                    max_help_number = 53;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 906:
                    helpTextNumber = 54;
                    max_help_number = 54;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
                case 946:
                    helpTextNumber = 55;
                    max_help_number = 55;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
            }
            // Runs only after one of the five power cases took its not-yet-active branch, so
            // help_block_value is between 0 and 4 here. MainPage._power_count and is_power_active
            // therefore need at least five entries.
            if (help_block_value != -1)
            {
                // Sets the power's count to 2 and marks it active. A later call for the same level
                // then takes the help-off branch for as long as that flag stays true.
                MainPage._power_count[help_block_value] = 2;
                is_power_active[help_block_value] = true;

                // Saves the grant through two MainPage.UpdateDatabaseInfo calls with different
                // argument sets. Both calls pass the same power index and run after the in-memory
                // values are updated.
                MainPage.UpdateDatabaseInfo(help_block_value, 2, 2, MainPage.TotalCoins);
                MainPage.UpdateDatabaseInfo(help_block_value, 1, 4, 0);
            }
        }

        /// <summary>
        /// Has no orientation branch. Every help draw goes through DrawHelpPortrait.
        /// </summary>
        void DrawHelp()
        {
            DrawHelpPortrait();
        }
    }
}
