/*
 * Handles one hit on a board cell. A Block waits a set number of Update calls, then clears or
 * changes the element string stored at its row and column in the shared GamePlay._matrix grid.
 * Update deals with power-up cells itself and passes every other element to DeleteBlockFromList.
 * That method chooses by the element string whether the cell is ignored, blanked, moved down one
 * stage, freed from a cage, or made to start a bomb, line or color blast. Both paths look the
 * element up in the level's target list through ResourcesToCollect to queue goal progress, and the
 * per-cell _is_adjacent_touch flags keep a cell from being processed again while they stay set.
 */
using System;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    /// <summary>
    /// Holds a grid position and an optional delay. Apart from the delay counter, all state it
    /// reads and writes lives in GamePlay's shared matrices and lists.
    /// </summary>
    class Block : Shared.StaticThing 
    {
        #region Fields
        private int _Row;
        /// <summary>
        /// Only the first constructor sets this, to an empty string by default. The delay
        /// constructor leaves it null, and nothing in this class reads it.
        /// </summary>
        public string attaching_object;
        /// <summary>
        /// Number of Update calls to skip before the cell is processed. It is zero unless the delay
        /// constructor is used.
        /// </summary>
        private int max_delay;
        /// <summary>
        /// Counts the skipped Update calls, starting at 0 and stopping at max_delay.
        /// </summary>
        private int delay;
        private int _Col;

        #endregion
        #region Public Injected Properties
        public int Row
        {
            get { return _Row; }
            set { _Row = value; }
        }
        public int Col
        {
            get { return _Col; }
            set { _Col = value; }
        }
        #region Constructor

        /// <summary>
        /// Immediate block: max_delay stays 0, so the first Update call already processes the cell.
        /// </summary>
        public Block(int row, int col, string _attached_with = "")
        {
            _Row = row;
            _Col = col;
            attaching_object = _attached_with;
        }
        /// <summary>
        /// Delayed block: with delay 3, Update calls one to three only raise the counter to 3, and
        /// the fourth call processes the cell.
        /// </summary>
        public Block(int row, int col, int delay )
        {
            _Row = row;
            _Col = col;
            max_delay = delay;
        }
        #endregion
        /// <summary>
        /// Called repeatedly. Once the delay has run out it resolves the cell and then removes
        /// whatever entry sits at index remove in GamePlay._listOfMatchedBlock, so every later
        /// entry in that list shifts down by one.
        /// </summary>
        public void Update(int remove)
        {
            // Returning here leaves the matched-block list untouched, so a waiting block stays
            // queued for the next call.
            if (delay < max_delay)
            {
                delay++;
                return;
            }
            //Block run time and perform blast operation
            string element = GamePlay._matrix[_Row, _Col];
            // Receives the target slot from ResourcesToCollect and stays -1 when the element is
            // not a goal.
            int image_pos = -1;
            // Power-up cells reached through Update are only collected and blanked. Unlike the
            // same elements in DeleteBlockFromList, no bomb, line or color blast is started here.
            if (element == "Move_Bomb_Blast")
            {
                if (ResourcesToCollect(element, out image_pos)) //Check whether it is asked in target 
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_Row, _Col, image_pos));
                }
                GamePlay._matrix[_Row, _Col] = "Blank";
                // Any bubble overlay on the same cell is popped together with the power-up.
                CheckForBubble(_Row, _Col);
            }
            else if (element == "Move_Vertical_Blast")
            {
                // Vertical and horizontal blasts both count toward the single target index
                // H_V_Blast.
                if (ResourcesToCollect("H_V_Blast", out image_pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_Row, _Col, image_pos));
                }
                GamePlay._matrix[_Row, _Col] = "Blank";
                CheckForBubble(_Row, _Col);
            }
            else if (element == "Move_Horizontal_Blast")
            {
                if (ResourcesToCollect("H_V_Blast", out image_pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_Row, _Col, image_pos));
                }
                GamePlay._matrix[_Row, _Col] = "Blank";
                CheckForBubble(_Row, _Col);
            }
            else if (element.Contains("Move_Color"))
            {
                // The color is the element's last character. An element ending in 3 gives color
                // "3" and the image lookup key Move_Color_Blast_3.
                string color = element[element.Length - 1] + "";
                if (ResourcesToCollect("Collect_Color_Blast", out image_pos))
                {
                    // This Collect starts at the cell's pixel center: leftGap + col*imageWidth +
                    // imageWidth/2 across, and the same with upperGap and imageHeight down. With
                    // leftGap 20, imageWidth 60 and col 2 that is 20 + 120 + 30 = 170.
                    GamePlay.Instance._listOfCollect.Add(new Collect(new Microsoft.Xna.Framework.Vector2(GamePlay.leftGap + _Col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + GamePlay.imageHeight * _Row+GamePlay.imageHeight/2),
                        image_pos, 13, GamePlay.Instance._image_mapping_data["Move_Color_Blast_"  +color].image_name,0.5f));
                }
                GamePlay._matrix[_Row, _Col] = "Blank";
                CheckForBubble(_Row, _Col);
            }
            else
            {
                // Every other element goes through the full hit logic with power checks turned on.
                DeleteBlockFromList(_Row, _Col);
            }
            // Reached on every path that is not waiting, including when DeleteBlockFromList
            // returned early without changing the cell.
            GamePlay.Instance._listOfMatchedBlock.RemoveAt(remove);
        }
        /// <summary>
        /// Pops a bubble overlay: it counts the bubble toward a Bubble goal if one exists, plays
        /// the bubble animation and clears the flag, so a second call on the same cell does
        /// nothing.
        /// </summary>
        void CheckForBubble(int row, int col)
        {
            int pos = -1;
            if (GamePlay.Instance._Bubble_matrix[row, col])
            {
                if (ResourcesToCollect("Bubble", out pos))
                    GamePlay.Instance._listOfCollect.Add(new Collect(row, col, pos, 13, "Bubble", GamePlay.Instance._image_mapping_data["Bubble"].scale));
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(row,col, "bubble",true));
                GamePlay.Instance._Bubble_matrix[row, col] = false;
            }
        }
        /// <summary>
        /// Applies one hit to the cell. The order of the branches matters because later tests use
        /// Contains, so exact names such as Fixed_Brick, Fixed_Cage_Ice and the brick layers must
        /// be matched before the broad Cage and Fixed_Brick_Block substring tests. With
        /// notCheckPower true, line blasts skip their firing branches and fall to the default case,
        /// which only blanks them.
        /// </summary>
        public void DeleteBlockFromList(int _row, int _col, bool notCheckPower = false)
        {
            // Read before any change, so every branch and the final bubble check see the element
            // as it was when it was hit.
            string _matrix_element = GamePlay._matrix[_row, _col];
            // A cell already flagged as touched is left alone. Branches below set this flag before
            // starting chains such as BombGemDeletion, so a repeat hit on the same cell stops here
            // while the flag stays set.
            if (GamePlay.Instance._is_adjacent_touch[_row, _col])
                return;
            // The first fixed item whose CheckForAdjacentColor returns true takes the whole hit,
            // and the cell is left unchanged.
            for (int i = 0; i < GamePlay.Instance._list_of_fixed_items.Count; i++)
            {
                if (GamePlay.Instance._list_of_fixed_items[i].CheckForAdjacentColor(_row, _col, "", _matrix_element))
                    return;
            }
            int pos;
            // Toy cells never reach the later branches or the bubble check. A Fixed toy loses its
            // cage (Fixed becomes Move) and a Move toy is left as it is.
            if (_matrix_element.Contains("Toy"))
            {
                // Only the first character is tested, so any Toy element starting with F counts as
                // caged.
                if (_matrix_element[0] + "" == "F")
                {
                    // The cage explosion animation plays only when there is no Cage goal. When
                    // there is one, a Collect entry is queued instead.
                    if (ResourcesToCollect("Cage", out pos))
                    {
                        GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                    }
                    else
                        GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                    GamePlay.Instance.ice.PlaySound();
                    GamePlay._matrix[_row, _col] = _matrix_element.Replace("Fixed", "Move");
                }
                return;
            }
            // These elements ignore hits completely and also skip the bubble check at the end.
            if (_matrix_element == "None" || _matrix_element == "Fixed_Rotor" || _matrix_element=="Fixed_Igloo" || _matrix_element=="Move_Teddy_Box" || _matrix_element=="Move_Teddy") //No Changes
                return;
            if (_matrix_element == ("Move_Bomb_Blast"))
            {
                // The flag is set first, so if the bomb chain reaches this cell again it returns
                // at the guard above.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                if (ResourcesToCollect(_matrix_element, out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay._matrix[_row, _col] = "Blank";
                GamePlay.Instance.BombGemDeletion(_row, _col);

            }
            else if (_matrix_element == ("Fixed_Brick"))
            {
                if (ResourcesToCollect(_matrix_element, out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance.brick.PlaySound();
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(_matrix_element, _row, _col));
                GamePlay._matrix[_row, _col] = "Blank";

            }
            else if (ResourcesToCollect(_matrix_element, out pos))
            {
                //Check whether it is asked in target 
                GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                // Any element named directly in the target list takes this branch and skips every
                // specific branch below, so it is blanked in a single hit.
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(_matrix_element, _row, _col));
                GamePlay._matrix[_row, _col] = "Blank";
                // A collected goal element raises its _max_element_in_board count when that key
                // exists. A second-stage Move_Ufo_Two is counted under Move_Ufo_One, so a count of
                // 4 there becomes 5.
                if(GamePlay.Instance._max_element_in_board.ContainsKey(_matrix_element))
                    GamePlay.Instance._max_element_in_board[_matrix_element] += 1;
                else if (_matrix_element == "Move_Ufo_Two" && GamePlay.Instance._max_element_in_board.ContainsKey("Move_Ufo_One"))
                    GamePlay.Instance._max_element_in_board["Move_Ufo_One"] += 1;
            }
            else if (_matrix_element == "Fixed_Bowling")
            {

                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                // Every bowling object adjacent to the cell is removed. The i-- keeps the loop
                // from skipping the entry that slides into the removed slot.
                for (int i = 0; i < GamePlay.Instance._listOfBowling.Count; i++)
                {
                    if (GamePlay.Instance._listOfBowling[i].CheckForAdjacent(_row, _col))
                    {
                        GamePlay.Instance._listOfBowling.RemoveAt(i);
                        i--;
                    }
                }
            }
            else if (_matrix_element == "Fixed_Stack")
            {
                // Stacks already flagged as touched are skipped, and the cell itself gets no
                // touched flag in this branch.
                for (int i = 0; i < GamePlay.Instance._listOfStack.Count; i++)
                {
                    if (!GamePlay.Instance._listOfStack[i]._is_adjacent_touch)
                        GamePlay.Instance._listOfStack[i].CheckForAdjacent(_row, _col);
                }
            }
            else if (_matrix_element == "Move_Ufo_One")
            {
                // The first hit turns a UFO into Move_Ufo_Two and marks _ufo_matrix. The second
                // stage has no branch of its own, so unless it is a goal it ends in the default
                // case and is blanked.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay.Instance._ufo_matrix[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Move_Ufo_Two";
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect"
                    , new Microsoft.Xna.Framework.Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2)));
            }
            else if (_matrix_element == "Fixed_Brick_Layer_One")
            {
                // Each hit peels one layer (Four to Three to Two to One to plain Fixed_Brick), and
                // the touched flag stops a second peel while it stays set. The plain brick is then
                // removed by the Fixed_Brick branch.
                GamePlay.Instance.brick.PlaySound();
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 15));
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Fixed_Brick";
            }
            else if (_matrix_element == "Fixed_Brick_Layer_Two")
            {
                GamePlay.Instance.brick.PlaySound();
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 15));
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Fixed_Brick_Layer_One";
            }
            else if (_matrix_element == "Fixed_Brick_Layer_Three")
            {
                GamePlay.Instance.brick.PlaySound();
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 15));
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Fixed_Brick_Layer_Two";
            }
            else if (_matrix_element == "Fixed_Brick_Layer_Four")
            {
                GamePlay.Instance.brick.PlaySound();
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 15));
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Fixed_Brick_Layer_Three";
            }
            else if (_matrix_element == "Move_Easter_Egg")
            {
                // An Easter egg becomes a chocolate egg, which the Move_Chocolate_Egg case in the
                // switch removes on a later hit.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 48, 49, 50, 51, 50, 48, 50, 51));
                GamePlay._matrix[_row, _col] = "Move_Chocolate_Egg";
            }
            else if (_matrix_element == "Fixed_Easter_Egg")
            {
                // Freeing the cage gives Move_Easter_Egg, which the branch above turns into a
                // chocolate egg on a later hit.
                if (ResourcesToCollect("Cage", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance.ice.PlaySound();
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                GamePlay._matrix[_row, _col] = "Move_Easter_Egg";
            }
            else if (_matrix_element == "Fixed_Pig_Bank")
            {
                if (ResourcesToCollect("Cage", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                GamePlay.Instance.ice.PlaySound();
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Move_Pig_Bank";
            }
            else if (_matrix_element == "Fixed_Thief_Pig")
            {
                if (ResourcesToCollect("Cage", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance.ice.PlaySound();
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Move_Thief_Pig";
            }
            else if(_matrix_element=="Move_Thief_Pig")
            {
                // A thief pig outside its cage drops back to a plain Move_Pig_Bank. That has no
                // branch of its own and is blanked by the default case on a later hit unless it is
                // a goal.
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(_matrix_element, _row, _col));
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Move_Pig_Bank";
            }
            else if (_matrix_element == "Fixed_Cage_Ice")
            {
                // The cage becomes Fixed_Ice, which has no branch of its own and is blanked by the
                // default case on a later hit unless it is a goal.
                GamePlay._matrix[_row, _col] = "Fixed_Ice";
                if (ResourcesToCollect("Cage", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance.ice.PlaySound();
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
            }
            else if (_matrix_element == "Fixed_Beach")
            {
                if (ResourcesToCollect("Cage", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance.ice.PlaySound();
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Move_Beach";
            }
            else if (_matrix_element == "Move_Pumpkin_One")
            {
                // Pumpkins take three hits, One to Two to Three, each with a burst at the cell
                // center. The third hit, in the branch below, removes the pumpkin.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Move_Pumpkin_Two";
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect"
                    , new Microsoft.Xna.Framework.Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2)));
            }
            else if (_matrix_element == "Move_Pumpkin_Two")
            {
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Move_Pumpkin_Three";
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect"
                    , new Microsoft.Xna.Framework.Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2)));
            }
            else if (_matrix_element == "Move_Pumpkin_Three")
            {
                // The last stage counts toward a Pearl goal and is tallied under Move_Pumpkin_One,
                // the counter key used for the pumpkin.
                if (ResourcesToCollect("Pearl", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos,13,"Pearl",0.67f));
                }
                if (GamePlay.Instance._max_element_in_board.ContainsKey("Move_Pumpkin_One"))
                    GamePlay.Instance._max_element_in_board["Move_Pumpkin_One"] += 1;
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect"
                    , new Microsoft.Xna.Framework.Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2)));
                GamePlay._matrix[_row, _col] = "Blank";
            }
            else if (_matrix_element == "Move_Gum")
            {
                // Gum turns into Fixed_Gum, which the default case blanks on a later hit.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay._matrix[_row, _col] = "Fixed_Gum";
            }
            else if (_matrix_element == "Move_Soap")
            {
                // Soap is removed and counted, then Generate_Bubble is called for its cell.
                GamePlay._matrix[_row, _col] = "Blank";
                GamePlay.Instance._max_element_in_board["Move_Soap"] += 1;
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "bubble",true));
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 115, 114, 113, 114, 113));
                GamePlay.Instance.Generate_Bubble(_row, _col);
            }
            else if (_matrix_element.Contains("Cage"))
            {
                // Any other element containing Cage becomes Move_Block plus its last character, so
                // an element ending in 4 becomes Move_Block4.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                if (ResourcesToCollect("Cage", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance.ice.PlaySound();
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                GamePlay._matrix[_row, _col] = "Move_Block" + _matrix_element[_matrix_element.Length - 1];
            }
            else if (_matrix_element.Contains("Fixed_Brick_Block"))
            {
                GamePlay.Instance.colored_brick.PlaySound();
                if (ResourcesToCollect("Colored_Brick", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos,13, GamePlay.Instance._image_mapping_data[_matrix_element].image_name, GamePlay.Instance._image_mapping_data[_matrix_element].scale));
                }
                // Picks the first of five particle frames from the brick's last digit: value = 60
                // + (d - 1) * 5, so d = 3 gives 70 and frames 70 to 74. A last character that is
                // not a digit makes Convert.ToInt32 throw FormatException.
                int value = 60 + (System.Convert.ToInt32(_matrix_element[_matrix_element.Length-1]+"")-1)*5;
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(3, _row, _col, value, value + 4, value + 2, value + 3, value + 4, value + 1, value + 4, value + 4)) ;
                GamePlay._matrix[_row, _col] = "Blank";
            }
            else if (_matrix_element.Contains("Bmb"))
            {
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "move_bomb_small", true));
                // The cell's entry in _bombMovesMatrix is reset to -1 as the bomb is blanked.
                GamePlay.Instance._bombMovesMatrix[_row, _col] = -1;
                GamePlay._matrix[_row, _col] = "Blank";
            }
            else if (_matrix_element.Contains("Move_Hat"))
            {
                // The hat cell is not set to Blank. AssignRandomValue is called for the cell
                // instead.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(_matrix_element, _row, _col));
                if (ResourcesToCollect("Hat", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos, 0,true));
                }
                GamePlay.Instance.AssignRandomValue(_row, _col);
            }
            else if (_matrix_element.Contains("Jar"))
            {
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                // Jars starting with M are collected and blanked. Any other jar is treated as
                // caged and becomes its Move form.
                if (_matrix_element[0] + "" == "M")
                {
                    if (ResourcesToCollect("Jar", out pos))
                    {
                        GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos,13,GamePlay.Instance._image_mapping_data[_matrix_element].image_name,GamePlay.Instance._image_mapping_data[_matrix_element].scale));
                    }
                    GamePlay._matrix[_row, _col] = "Blank";
                }
                else
                {
                    if (ResourcesToCollect("Cage", out pos))
                    {
                        GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                    }
                    GamePlay.Instance.ice.PlaySound();
                    GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                    GamePlay._matrix[_row, _col] = _matrix_element.Replace("Fixed", "Move");
                }
               
            }
            else if (_matrix_element.Contains("Fixed_Color"))
            {
                if (ResourcesToCollect("Cage", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                GamePlay.Instance.ice.PlaySound();
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                // A freed color power-up takes its Move_Color form, which the Move_Color branch
                // below fires on a later hit.
                GamePlay._matrix[_row, _col] = _matrix_element.Replace("Fixed", "Move");
            }
            else if (!notCheckPower && _matrix_element == "Move_Vertical_Blast")
            {
                // Reached only when notCheckPower is false. The cell is flagged and blanked before
                // VerticalGemColumnBlast runs, so a hit that comes back to this cell returns at
                // the guard.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                if (ResourcesToCollect("H_V_Blast", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay._matrix[_row, _col] = "Blank";
                GamePlay.Instance.VerticalGemColumnBlast(_row, _col);
            }
            else if (!notCheckPower && _matrix_element == "Move_Horizontal_Blast")
            {
                // Same as the vertical case, but the row is cleared through HorizontalGemRowBlast.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                if (ResourcesToCollect("H_V_Blast", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                }
                GamePlay._matrix[_row, _col] = "Blank";
                GamePlay.Instance.HorizontalGemRowBlast(_row, _col);
            }
            else if (_matrix_element.Contains("Move_Color"))
            {
                // The color power-up is not blanked here. ColorBlastCode receives the color taken
                // from the element's last character.
                GamePlay.Instance._is_adjacent_touch[_row, _col] = true;
                GamePlay.Instance.ColorBlastCode(_row, _col, _matrix_element[_matrix_element.Length - 1] + "");
            }

            else if (_matrix_element.Contains("Fly"))
            {
                // Any capital L in the name is taken as a lock: the first hit strips _Lock, and a
                // later hit collects and blanks the cell.
                if (_matrix_element.Contains("L"))
                    GamePlay._matrix[_row, _col] = _matrix_element.Replace("_Lock", "");
                else
                {
                    if (ResourcesToCollect("ButterFly", out pos))
                    {
                        GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos,13,GamePlay.Instance._image_mapping_data[_matrix_element].image_name,GamePlay.Instance._image_mapping_data[_matrix_element].scale));
                    }
                    GamePlay._matrix[_row, _col] = "Blank";
                }

            }
            else if (_matrix_element.Contains("Shell"))
            {
                // A plain Move_Shell is not removed. It gets a suffix picked at random from
                // _initial_indexes, and the suffixed shell is collected and blanked on a later
                // hit.
                if (_matrix_element == "Move_Shell")
                {
                    GamePlay._matrix[_row, _col] = "Move_Shell" + GamePlay.Instance._initial_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._initial_indexes.Count)];
                }
                else
                {
                    if (ResourcesToCollect("Shell", out pos))
                    {
                        GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos, 13, GamePlay.Instance._image_mapping_data[_matrix_element].image_name, GamePlay.Instance._image_mapping_data[_matrix_element].scale));
                    }
                    GamePlay._matrix[_row, _col] = "Blank";
                }
            }
            else
            {
                switch(_matrix_element)
                {
                    case "Blank":
                        break;
                    // Caged power-ups, crabs and first-stage pumpkins lose the Fixed prefix, so
                    // Fixed_Crab becomes Move_Crab.
                    case ("Fixed_Horizontal_Blast"):
                    case ("Fixed_Vertical_Blast"):
                    case ("Fixed_Bomb_Blast"):
                    case ("Fixed_Crab"):
                    case ("Fixed_Pumpkin_One"):
                        if (ResourcesToCollect("Cage", out pos))
                        {
                            GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos));
                        }
                        GamePlay.Instance.ice.PlaySound();
                        GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "iron_cage_explode_animation_", true));
                        GamePlay._matrix[_row, _col] = _matrix_element.Replace("Fixed", "Move");

                        break;
                    // A beach freed by the Fixed_Beach branch is removed here and counted under
                    // Move_Beach when that key exists.
                    case "Move_Beach":
                        GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 11, 12, 13, 14, 11));
                        if (GamePlay.Instance._max_element_in_board.ContainsKey("Move_Beach"))
                            GamePlay.Instance._max_element_in_board["Move_Beach"] += 1;
                        GamePlay._matrix[_row, _col] = "Blank";
                        break;
                    case "Move_Chocolate_Egg":
                        int position = -1;
                        // Uses GamePlay's own ResourcesToCollect rather than the private one
                        // below. The chicken is collected from the cell's pixel center, and the
                        // removal counts under Move_Easter_Egg.
                        if (GamePlay.Instance.ResourcesToCollect("Chicken", out position))
                        {
                            GamePlay.Instance._listOfCollect.Add(new Collect(new Microsoft.Xna.Framework.Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2),
                            position, 13, "Chicken", GamePlay.Instance._image_mapping_data["Move_Chocolate_Egg"].scale));
                        }
                        GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, _row, _col, 52, 53, 54, 52, 54, 54, 52, 54));
                        GamePlay._matrix[_row, _col] = "Blank";
                        if (GamePlay.Instance._max_element_in_board.ContainsKey("Move_Easter_Egg"))
                        {
                            GamePlay.Instance._max_element_in_board["Move_Easter_Egg"] += 1;
                        }
                        break;
                    // Every element without its own rule is blanked with a particle burst,
                    // including second-stage forms such as Move_Ufo_Two, Fixed_Gum and Fixed_Ice.
                    default:
                        GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(_matrix_element, _row, _col));
                        GamePlay._matrix[_row, _col] = "Blank";
                        break;
                }
            }
            // Tests the element as it was before this call, so a Move_Block cell pops its bubble
            // even though the cell may now be Blank. The early returns above skip this step.
            if (GamePlay.Instance._Bubble_matrix[_row, _col] && _matrix_element.Contains("Move_Block"))
            {
                if (ResourcesToCollect("Bubble", out pos))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, pos,13,"Bubble",GamePlay.Instance._image_mapping_data["Bubble"].scale));
                }
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "bubble", true));
                GamePlay.Instance._Bubble_matrix[_row, _col] = false;
                Shared.AudioManager.PlaySound("BubbleCrush");
            }
        }
        /// <summary>
        /// Searches the level's target list in order and returns the first slot whose Index equals
        /// the name exactly. It returns false with _pos -1 when no target asks for the name or the
        /// list is empty.
        /// </summary>
        private bool ResourcesToCollect(string index, out int _pos)
        {
            _pos = -1;
            for (int i = 0; i < GamePlay.Instance._list_of_target.Count; i++)
                if (index == GamePlay.Instance._list_of_target[i].Index)
                {
                    _pos = i;
                    return true;
                }
            return false;
        }


        #endregion
    }
}
