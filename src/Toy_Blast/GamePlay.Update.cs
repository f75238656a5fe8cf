/*
 * Runs one frame of the board game and handles the taps that drive it. Update first advances the
 * shared animations and reads gestures. During play it then ticks every effect list, writes landed
 * pieces back into _matrix and hands off to MovementOfGems; during the goal intro it runs a
 * tweened panel slide instead. Finished effects report back through flags such as
 * canSetMoveindexMatrix, noMoreMatch and isRearrangementDone, and starting an action clears
 * canDetectTouch so board taps are refused until something sets it again. TouchDetection turns
 * taps into matches, special-piece blasts or power-tool use, with a help mode that accepts only
 * the tap the tutorial expects. UpdateBlastCode and Merge_Power_Action pick and start the effect
 * that tapped or merged special pieces set off.
 */
using System;
using Android.App;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Toy_Blast.Code_Files;
using TweenEngine;
using static Microsoft.Xna.Framework.Input.Touch.GestureType;
using static Shared.Activity1;
using static Shared.AudioManager;
using static Shared.ScreenManager.Orientation;

namespace Toy_Blast {
    sealed partial class GamePlay : Shared.GameScreen {
        #region StageLevelInitialize
        /// <summary>
        /// Loads the background image from the Android assets and selects a Device_Width ×
        /// Device_Height window centred on it and raised by 50 pixels. For example, a 600×900 image
        /// on a 480×800 device gives the source origin (60, 0). If the image is smaller than the
        /// device, these offsets become negative.
        /// </summary>
        void Load_BackGround(string path) {
            using (System.IO.Stream stream = _instance.Assets.Open(path))
                gameBackground = Texture2D.FromStream(screenManager.GraphicsDevice, stream);

            gameBackgroundSource = Rectangle((gameBackground.Width-Device_Width)/2,(gameBackground.Height-Device_Height)/2-50, Device_Width, Device_Height);
        }
        #endregion

        #region Methods

        void state_Complete(Spine.AnimationState state, int trackIndex, int loopCount) {

        }

        
        public override void UnloadContent() {
            
        }

        /// <summary>
        /// Each frame runs in this order: shared animations and touch input; then either the board
        /// step (normal play) or the goal-intro slide; then the jumping objects, crystal change,
        /// rearrangement check, game status and rocket bullets, which run in both modes.
        /// </summary>
        public override void Update(GameTime gameTime) {

            // Milliseconds is the 0–999 component of the elapsed TimeSpan, not its total length.
            panda_game.Update(gameTime.ElapsedGameTime.Milliseconds);
            
            // Kept so the rope burn below can read this frame's time, as can other methods of the
            // class.
            _gametime = gameTime;
            _butter_fly.Update();
            _ice_shine.Update();
            for (int i = 0; i < _star_anim.Count; i++) { 
                _star_anim[i].Update(); 
            }
            // The rope burn animates only while isBomb_available is set.
            if(isBomb_available)
                _rope_burn.ContinuousUpdate(_gametime);

            // While ice is being created, its animation runs until Update returns true, and then
            // IceCreationComplete ends the step. isCreateIce also blocks board taps and the
            // Rearrange_finish call in the swap loop below.
            if (isCreateIce) {
                if (_ice_create.Update()) {
                    Instance.IceCreationComplete();
                }
            }
            TouchDetection();
            // Normal play. The else branch runs the goal-intro slide instead, and none of the
            // board lists in this branch are updated during it.
            if (!isGoalScreen) {
                // virtualMoves drifts down to moves by one per frame rather than jumping; for
                // example, going from 20 to 17 takes three frames.
                if (virtualMoves > moves) {
                    virtualMoves -= 1;
                }

                // index cycles through 0..23 and wraps, one step per frame.
                if (index < 23) {
                    index += 1;
                }
                else {
                    index = 0;
                }

                // The bomb pulse changes only every third frame: delay counts 0, 1, 2 and the
                // scale step runs on the frame it wraps.
                if (delay < 2) {
                    delay += 1;
                }
                else {
                    delay = 0;
                    // scal_bomb_effect ping-pongs between 1.0 and 1.2 in steps of 0.08. A step
                    // that would pass a limit clamps to that limit and reverses direction. For
                    // example, 1.0, 1.08, 1.16, then 1.24 would pass 1.2, so the value becomes 1.2
                    // and starts shrinking through 1.12 and 1.04 back to 1.
                    if (canGrow) {
                        if (scal_bomb_effect + 0.08f < 1.2f) {
                            scal_bomb_effect += 0.08f;
                        }
                        else {
                            scal_bomb_effect = 1.2f;
                            canGrow = false;
                        }
                    }
                    else {
                        if (scal_bomb_effect - 0.08f > 1.0f) {
                            scal_bomb_effect -= 0.08f;
                        }
                        else {
                            scal_bomb_effect = 1;
                            canGrow = true;
                        }

                    }
                }

                // While noMoreMatch is set, each swap element that is in place is written back
                // into _matrix and _bombMovesMatrix, and then dropped from the list.
                if (noMoreMatch) {//fill square hole
                    for (int j = 0; j < _list_of_swap_elements.Count; j++) {
                        if (_list_of_swap_elements[j]._image.getPosition() == _list_of_swap_elements[j]._image.getScale()) {
                            // The grid cell comes from the image's pixel position. For example,
                            // with upperGap 200 and imageHeight 45, a y of 290 gives row (290 -
                            // 200) / 45 = 2.
                            int row = (int)((_list_of_swap_elements[j]._image.getPosition().Y - upperGap) / (imageHeight));
                            int col = (int)((_list_of_swap_elements[j]._image.getPosition().X - leftGap) / (imageWidth));
                            _matrix[row, col] = _list_of_swap_elements[j]._image._imageName;
                            _bombMovesMatrix[row, col] = _list_of_swap_elements[j].bomb_count;
                            // Removing in place and stepping j back keeps the element that moves
                            // into slot j from being skipped.
                            _list_of_swap_elements.RemoveAt(j);
                            j--;
                        }
                    }
                    // Once every element has landed, touch is re-enabled and is_Match_Available
                    // runs on the refilled board.
                    if (_list_of_swap_elements.Count == 0) {
                        noMoreMatch = false;
                        canDetectTouch = true;
                        is_Match_Available();
                    }
                }

                for (int i = 0; i < listOfProjectileStone.Count; i++) {
                    listOfProjectileStone[i].Update();
                }
                // An entry leaves the list when its Update returns true. When the list has emptied
                // and neither ice creation nor a crystal change is running, Rearrange_finish runs
                // once and the loop stops. Because the check sits inside the loop, it only fires
                // on a frame that began with at least one entry.
                for (int i = 0; i < _listofSwapObjects.Count; i++) {
                    if (_listofSwapObjects[i].Update()) {
                        _listofSwapObjects.RemoveAt(i);
                        i--;
                    }
                    if (_listofSwapObjects.Count == 0 && !isCreateIce && !isCrystalChange) {
                        Rearrange_finish();
                        break;
                    }
                }

                // A rotor whose Update returns true is removed and sets canSetMoveindexMatrix, as
                // finished stacks, color blasts and all-blast blocks do further down.
                for (int i = 0; i < _listOfRotor.Count; i++) {
                    if (_listOfRotor[i].Update(screenManager.tweenManager)) {
                        _listOfRotor.RemoveAt(i);
                        i--;
                        canSetMoveindexMatrix = true;
                    }
                }

                // Stacks report completion through can_remove after their Update rather than
                // through a return value.
                for (int i = 0; i < _listOfStack.Count; i++) {
                    _listOfStack[i].Update();
                    if (_listOfStack[i].can_remove) {
                        _listOfStack.RemoveAt(i);
                        i--;
                        canSetMoveindexMatrix = true;
                    }
                }

                // Lists whose Update takes i pass each item its current index. The Count checks in
                // some loops below can only change during such a call.
                for (int i = 0; i < listOfMovingScore.Count; i++) {
                    listOfMovingScore[i].Update();
                }
                for (int i = 0; i < _list_of_tick.Count; i++) {
                    _list_of_tick[i].Update(i);
                }
                for (int i = 0; i < _listOfSpineAnimations.Count; i++) {
                    _listOfSpineAnimations[i].UpdateForList(gameTime);
                }
                for (int i = 0; i < _list_Of_Merge_Power.Count; i++) {
                    _list_Of_Merge_Power[i].Update(i);
                }
                for (int i = 0; i < _list_of_fixed_items.Count; i++) {
                    _list_of_fixed_items[i].Update(i);
                }
                for (int i = 0; i < teddy_animations.Count; i++) {
                    teddy_animations[i].Update(i);
                }
                // When the list of new blocks empties during an item's Update, every column gap in
                // NewBlock._gap is reset to 0, ReArrangeMatrix runs and isUpdateTween is cleared.
                // Because the check is inside the loop, it fires only on the frame the last block
                // finishes.
                for (int i = 0; i < _list_of_new_created_blocks.Count; i++) {
                    _list_of_new_created_blocks[i].Update(i);
                    if (_list_of_new_created_blocks.Count == 0) {
                        for (int j = 0; j < NewBlock._gap.Length; j++) {
                            NewBlock._gap[j] = 0;
                        }
                        ReArrangeMatrix(gameTime);
                        isUpdateTween = false;
                    }
                }

                // For a shot item whose completion is finished, killTarget stops any tween still
                // driving its position. Its cell is then marked true in _Bubble_matrix and the
                // item is removed, with i stepped back so the next item is not skipped.
                for (int i = 0; i < items_to_shoot.Count; i++) {
                    if (items_to_shoot[i].comlpete.is_finished) {
                        screenManager.tweenManager.killTarget(items_to_shoot[i]._position);
                        _Bubble_matrix[items_to_shoot[i].row, items_to_shoot[i].col] = true;
                        items_to_shoot.RemoveAt(i);
                        i--;
                    }
                }

                for (int i = 0; i < _listOfSpecialCreate.Count; i++) {
                    _listOfSpecialCreate[i].Update(i);
                }

                // The check runs after each tick, so it fires on the frame the last color blast
                // leaves the list, provided no line bullet is still in line_Bullets.
                for (int i = 0; i < _list_of_color_blast.Count; i++) {
                    _list_of_color_blast[i].Update(i);
                    // As after a bomb, the pieces fall only once the rockets a blast set off have flown.
                    if (_list_of_color_blast.Count == 0 && line_Bullets.Count == 0) {
                        canSetMoveindexMatrix = true;
                    }
                }

                for (int i = 0; i < _listOfCollect.Count; i++) {
                    _listOfCollect[i].Update(i);
                }

                for (int i = 0; i < _list_of_target.Count; i++) {
                    _list_of_target[i].Update();
                }

                for (int i = 0; i < _xml_animations.Count; i++) {
                    _xml_animations[i].Update(i);
                }

                // Animations in this list are advanced with UpdateForComplete instead of Update,
                // and also receive their index.
                for (int i = 0; i < _xml_animations_to_complete.Count; i++) {
                    _xml_animations_to_complete[i].UpdateForComplete(i);
                }

                for (int i = 0; i < _supernova_particle_effects.Count; i++) {
                    _supernova_particle_effects[i].Update(gameTime, i);
                }
                // is_all_blast is set by All_Blast_Action. While it holds, the matched blocks
                // tick; when the list empties, the flag drops and canSetMoveindexMatrix is set.
                if (is_all_blast)
                    for (int i = 0; i < _listOfMatchedBlock.Count; i++) {
                        _listOfMatchedBlock[i].Update(i);

                        if (_listOfMatchedBlock.Count == 0) {
                            is_all_blast = false;
                            canSetMoveindexMatrix = true;
                        }
                    }
                // MovementOfGems runs after every effect list has ticked, so it sees this frame's
                // removals and flag changes.
                MovementOfGems(gameTime);
                // rotation grows by 0.01 every frame, but only during normal play.
                rotation += 0.01f;
            }
            else {
                // The goal intro has two phases. While canMove is false, the panel waits at X 0
                // for 80 frames; a tap sets delayForGoal to 80 to skip the wait. Then a parallel
                // timeline tweens type 0 to 600 with an elastic ease and type 1 to 0.1, each with
                // duration 1.
                if (!canMove) {
                    if (_tweenObject.Location.X == 0) {
                        if (delayForGoal < 80) {
                            delayForGoal++;
                        }
                        else {
                            canMove = true;
                            Timeline.createParallel()
                                .beginParallel()
                                .push(Tween.to(_tweenObject, 0, 1f).ease(TweenEquations.easeInOutElastic).target(600))
                                .push(Tween.to(_tweenObject, 1, 1).ease(TweenEquations.easeNone).target(0.1f))
                            .end()
                            .start(screenManager.tweenManager);
                        }
                    }
                }
                else {

                    // The second phase ends when X equals 600, the slide's target. With isDrawHelp
                    // set, help mode starts and UpdateHelpVariables prepares it; otherwise play
                    // resumes with touch enabled. Both branches stop the tweens on _tweenObject.
                    if (_tweenObject.Location.X == 600) {
                        if (isDrawHelp) {
                            screenManager.tweenManager.killTarget(_tweenObject);
                            _DrawHelp = true;
                            isGoalScreen = false;
                            UpdateHelpVariables();
                        }
                        else {
                            isGoalScreen = false;
                            canMove = false;
                            canDetectTouch = true;
                            screenManager.tweenManager.killTarget(_tweenObject);
                        }
                    }
                }
            }

            // This runs in both modes. When the last jumping object leaves the list,
            // isRearrangementDone is set, and canFinalTry additionally clears canGoFurther.
            for (int i = 0; i < _listOfJumping.Count; i++) {
                _listOfJumping[i].Update();
                if (_listOfJumping.Count == 0) {
                    if (canFinalTry) {
                        isRearrangementDone = true;
                        canGoFurther = false;
                    }
                    else {
                        isRearrangementDone = true;
                    }
                }
            }
            
            // A crystal change ends when _tweenObject's X reaches 1. Both tween targets are
            // stopped, each cell holding a non-empty name in _crystal_animation is copied into
            // _matrix, and every _crystal_animation cell is then reset.
            if (isCrystalChange && _tweenObject.Location.X == 1) {
                screenManager.tweenManager.killTarget(_crystal_star);
                screenManager.tweenManager.killTarget(_tweenObject);
                isCrystalChange = false;
                for (int i = 0; i < rows; i++) {
                    for (int j = 0; j < cols; j++) {
                        if (_crystal_animation[i, j] != "") {
                            _matrix[i, j] = _crystal_animation[i, j];
                        }
                        _crystal_animation[i, j] = "";
                    }
                }

                // Rearrange_finish runs here only when nothing else still changes the board: no
                // ice creation, no pending matrix updates and no swap objects.
                if (!isCreateIce && _listOfMatrixUpdation.Count == 0 && _listofSwapObjects.Count == 0) {
                    Rearrange_finish();
                }
            }

            // These run every frame in both modes: the rearrangement check, then the game status,
            // then the rocket bullets move.
            ReArrangeMentDone();
            GameStatus();
            for (int i = 0; i < line_Bullets.Count; i++) { line_Bullets[i].Shooting(gameTime); }
            // The bonus-time animation advances only while the moves-bonus or win text is shown.
            if (showMovesBonusText || show_you_win_text) {
                _bonus_time.Update(gameTime);
            }
            // The tutorial hand animation advances only in help mode.
            if (isDrawHelp) {
                _hand_spine.Update(gameTime.ElapsedGameTime.Milliseconds);
            }
            

            base.Update(gameTime);
        }

        /// <summary>
        /// Lays out the board from fixed pixel sizes. Cells are 45 pixels; the board is centred
        /// horizontally in a 480-pixel width, and centred vertically in Device_Height then shifted
        /// down 100. For example, 8 columns give leftGap (480 - 360) / 2 = 60, and 8 rows on an
        /// 800-high device give upperGap (800 - 360) / 2 + 100 = 320.
        /// </summary>
        public override void UpdateConfiguration() {
            bar_total_width = _assets[24].Width;
            bar_start_x = 7;
            imageWidth = 45;
            imageHeight = 45;
            leftGap = (480 - cols * (imageWidth)) / 2;
            upperGap = (Device_Height - (imageHeight) * rows) / 2 + 35 + 65;
            scale_for_orientation = (float)0.9;
            JumpingMatrixObjects.shoot_position = Vector2(60, 188);
            moves_bonus_position = Vector2(Device_Width / 2,Device_Height / 2);
            // The centring counts 46 pixels per target, while the targets are placed 55 apart at y
            // 230. For example, 3 targets with Device_Width 480 start at (480 - 138) / 2 = 171 and
            // sit at 171, 226 and 281. Only the first four targets get a position.
            float x_offset = (Device_Width - (_list_of_target.Count) * (46)) / 2;
            for (int i = 0; i < _list_of_target.Count; i++) {
                if (i == 0) {
                    _list_of_target[i].position = Vector2(x_offset, 230);
                } else if (i == 1) {
                    _list_of_target[i].position = Vector2(x_offset + 55, 230);
                } else if (i == 2) {
                    _list_of_target[i].position = Vector2(x_offset + 110, 230);
                } else if (i == 3) {
                    _list_of_target[i].position = Vector2(x_offset + 165, 230);
                }
            }
            // Only the top ad slot is marked available.
            isTopAddAvailable = true;
            isBottomAddAvailable = false;
            isServerAddAvailable = false;
            
            // '#' in these descriptions is a line break, as in the rocket help text. Slot 4 is
            // also restored to this text after every color change in TouchDetection.
            _power_description[0] = "Tap any item to remove it!";
            _power_description[1] = "Tap any item to remove all#items in that row!";
            _power_description[2] = "Tap any item to remove all#items in that column!";
            _power_description[3] = "Tap any cube to remove all#the same colored cubes!";
            _power_description[4] = "Tap any cube to change#it's color!";

            // The ice animation is rebuilt only when no ice creation is running, so a
            // reconfiguration during creation keeps the running animation.
            if (!isCreateIce)
                _ice_create = new Xml_Animation(0, 0, "ice_create", true, false);
            
            // _intersect_xy holds the same x values as _star_xy (50, 80 and 110), so the two are
            // kept in step.
            _star_xy[0] = new Point(50, 250);
            _star_xy[1] = new Point(80, 250);
            _star_xy[2] = new Point(110, 250);
            _intersect_xy[0] = 50;
            _intersect_xy[1] = 80;
            _intersect_xy[2] = 110;

            SetPets();
            // The whole grid as one rectangle. TouchDetection uses it to decide whether a tap
            // lands on the board.
            _boardRectangle = Rectangle(leftGap, upperGap, imageWidth * cols, imageHeight * rows);


            // Child objects are reconfigured only after leftGap, upperGap and the cell size are
            // set, so they can read the new geometry.
            for (int i = 0; i < _listOfBowling.Count; i++) {
                _listOfBowling[i].UpdateConfiguration();
            }

            for (int i = 0; i < _list_of_fixed_items.Count; i++) {
                _list_of_fixed_items[i].UpdateConfiguration();
            }

            for (int i = 0; i < _listOfStack.Count; i++) {
                _listOfStack[i].UpdateConfiguration();
            }
            
            base.UpdateConfiguration();
        }

        public void SetPets()
        {
        }

        /// <summary>
        /// Reads every pending gesture but acts only on taps. A handled tap breaks out of the while
        /// loop, so any gestures still queued are read on the next frame; non-tap gestures are
        /// consumed with no effect.
        /// </summary>
        void TouchDetection() {
            while (TouchPanel.IsGestureAvailable) {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == Tap) {
                    // A tap on the ad area is swallowed.
                    if (screenManager.isClickOnAdd()) {
                        break;
                    }

                    // A tap during the goal intro's wait sets delayForGoal to 80, so the next
                    // Update starts the slide.
                    if (isGoalScreen && !canMove) {
                        delayForGoal = 80;
                        break;
                    }
                    if (isDrawHelp) {
                        // The help box is SpriteArray[5] scaled by help_box_scale. Its close
                        // button sits at the box's right edge, half a button above its bottom.
                        // Tapping it leaves help mode and resets the power and help-selection
                        // fields.
                        int help_width = (int)(SpriteArray[5].Width * help_box_scale);
                        int help_height = (int)(SpriteArray[5].Height * help_box_scale);
                        if (screenManager.checkPoints(Vector2(xHelp + help_width-_assets[25].Width, yHelp + help_height-_assets[25].Height/2), _assets[25].Width, _assets[25].Height)){
                            _DrawHelp = false;
                            isDrawHelp = false;
                            continue_screen = false;
                            canDetectTouch = true;
                            power_selected = -1;
                            help_block_value = -1;
                            help_block_value_string = "";
                            break;
                        }
                    }
                    // While continue_screen is set, taps do nothing here.
                    if (continue_screen) {
                        break;
                    }
                    // Board play needs all of these: no power selected, no crystal change or ice
                    // creation, touch enabled, and the tap inside _boardRectangle.
                    if (power_selected == -1 && !isCrystalChange && !isCreateIce && canDetectTouch && screenManager.checkPoints(_boardRectangle)) {//======if no power is selected => player is playing 
                        // Finds the tapped cell. The break only leaves the column loop, but no
                        // later row can contain the same point.
                        for (int i = 0; i < rows; i++) {
                            for (int j = 0; j < cols; j++) {
                                if (screenManager.checkPoints(Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight))) {
                                    previousRow = i;
                                    previousCol = j;
                                    break;
                                }

                            }
                        }
                        // In help mode only the tap the tutorial expects gets through. Step 7
                        // needs help_block_value_string inside rows 2–4, columns 3–5; steps 35 and
                        // 36 need cell (1, 3); step 9 needs any Blast piece; every other step
                        // needs a cell equal to help_block_value_string. Any other tap breaks out
                        // and is ignored.
                        if (_DrawHelp) {
                            if (helpTextNumber == 7) {
                                if (_matrix[previousRow, previousCol] == help_block_value_string && ((previousRow == 4 && previousCol == 3) || (previousRow == 4 && previousCol == 4) || (previousRow == 4 && previousCol == 5) || (previousRow == 3 && previousCol == 3) || (previousRow == 3 && previousCol == 4) || (previousRow == 3 && previousCol == 5) || (previousRow == 2 && previousCol == 3) || (previousRow == 2 && previousCol == 4) || (previousRow == 2 && previousCol == 5))) {
                                    _DrawHelp = false;
                                }
                                else {
                                    break;  //Do nothing
                                }
                            }
                            else if (helpTextNumber == 35 || helpTextNumber == 36) {
                                if (previousRow == 1 && previousCol == 3) {
                                    _DrawHelp = false;
                                }
                                else {
                                    break;  //Do nothing  
                                }
                            }
                            else if (helpTextNumber == 9) {
                                if (_matrix[previousRow, previousCol].Contains("Blast")) {
                                    _DrawHelp = false;
                                }
                                else {
                                    break; //Do nothing
                                }
                            }
                            else if (_matrix[previousRow, previousCol] == help_block_value_string) {
                                _DrawHelp = false;
                            }
                            else {
                                break; //Do nothing
                            }
                           
                        }
                        // Cells for which CheckIndex is true match as "Block", and Move_Cat pieces
                        // match under their own name. A Blast piece fires only if its name starts
                        // with 'M'.
                        if (CheckIndex(previousRow, previousCol)) {
                            GemsMatching(previousRow, previousCol,"Block");
                        }
                        else if(_matrix[previousRow, previousCol].Contains("Move_Cat")){
                            GemsMatching(previousRow, previousCol,_matrix[previousRow, previousCol]);
                        }else if (_matrix[previousRow, previousCol].Contains("Blast")) {
                            // For example, "Move_Bomb_Blast" passes. Firing costs one move when
                            // any remain, and raises the toy counter until it reaches
                            // max_counter_for_toys.
                            if (_matrix[previousRow, previousCol][0].ToString() == "M") {
                                PlaySound("power_select");
                                canDetectTouch = false;
                                isIceDeleted = false;
                                if (moves > 0) {
                                    moves--;
                                    if (counter_for_generate_toys < max_counter_for_toys) {
                                        counter_for_generate_toys++;
                                    }
                                }
                                UpdateBlastCode(previousRow, previousCol);
                            }
                            else {
                                PlaySound("wrong_piece");
                            }
                        }
                        else {
                            PlaySound("wrong_piece");
                        }
                    }
                    else if (canDetectTouch) {
                        // The free-coins button and the five power buttons share this size:
                        // SpriteArray[18] at 0.6 scale.
                        int help_width = (int)(SpriteArray[18].Width * 0.6f);
                        int help_height = (int)(SpriteArray[18].Height * 0.6f);

                        if (screenManager.checkPoints(Vector2(458- help_width / 2 - 30, 705 - help_height / 2 + 65), help_width, help_height)) {
                            // free_coins is set before the rewarded video is requested.
                            Shared.Activity1.free_coins = true;
                            screenManager._activiy.RunOnUiThread(screenManager.ShowRewardedVideo);
                            break;
                        }
                        else if (power_selected == -1){//=====================================if player isn't using any power for the game play.
                            // Power bar layout: in landscape the five buttons stack at x 705, 77
                            // pixels apart; in portrait they line up at y 705 + 65, 74 pixels
                            // apart, starting from x 88. Color_Blast in Power_Action uses the same
                            // slot spacing.
                            if (screenManager.screen_orientation == Shared.ScreenManager.Orientation.Landscape) {//--------On Landscape
                                for (int i = 0; i < 5; i++) {
                                    if (screenManager.checkPoints(Vector2(705 - help_width / 2, 88 + i * 77 - help_height / 2 - 30), help_width, help_height)){//On right side(Power bar)
                                        // In help mode only the slot equal to help_block_value
                                        // selects, and it advances helpTextNumber while that is
                                        // below max_help_number. Outside help mode, an active
                                        // power with a count above zero is selected, and one with
                                        // none left opens PowerAddScreen for that slot. Any hit on
                                        // a slot ends the loop.
                                        if (_DrawHelp) {//Player is in help zone.
                                            if (i == help_block_value) {
                                                power_selected = i;
                                                help_block_value = -1;
                                                if (helpTextNumber < max_help_number) {
                                                    helpTextNumber++;
                                                    _DrawHelp = true;
                                                    UpdateHelpAfterRearrange();
                                                }
                                                break;
                                            }
                                           
                                        }
                                        else if (is_power_active[i]) {
                                            if (Shared.MainPage._power_count[i] > 0) {
                                                power_selected = i;
                                                break;
                                            }
                                            else {
                                                PowerAddScreen.Instance._selected_power = i;
                                                screenManager.setCurrentScreen(PowerAddScreen.Instance, true, false);
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                            else {//-------------On portrait
                                for (int i = 0; i < 5; i++) {
                                    if (screenManager.checkPoints(Vector2(88 + i * 74 - help_width / 2 - 30, 705 - help_height / 2 + 65), help_width, help_height)) {
                                        if (_DrawHelp) {//Player is in help zone.
                                            if (i == help_block_value) {
                                                PlaySound("power_select");
                                                power_selected = i;
                                                help_block_value = -1;
                                                if (helpTextNumber < max_help_number) {
                                                    helpTextNumber++;
                                                    _DrawHelp = true;
                                                    UpdateHelpAfterRearrange();
                                                }
                                                break;
                                            }

                                        }
                                        else if (is_power_active[i]) {
                                            if (Shared.MainPage._power_count[i] > 0) {
                                                PlaySound("power_select");
                                                power_selected = i;
                                                break;
                                            }
                                            else {
                                                PowerAddScreen.Instance._selected_power = i;
                                                screenManager.setCurrentScreen(PowerAddScreen.Instance,true,false);
                                                break;
                                            }
                                        }
                                        break;
                                    }

                                }
                            }
                            // Whether or not a button was hit, this break ends gesture reading for
                            // the frame.
                            break;
                            
                        }
                        else {//======= if player has selected any power to use.
                            // Color-change choice: after Power_Action case 4, the alternative
                            // colors occupy the bar's slot positions, and tapping slot i picks
                            // color_cube_change[i].
                            if (is_cube_color_change) {
                                for (int i = 0; i < color_cube_change.Count; i++) {
                                    if (screenManager.checkPoints(Vector2(88 + i * 74 - help_width / 2 - 30, 705 - help_height / 2 + 65), help_width, help_height)) {
                                        string cube_value = _matrix[color_cube_row, color_cube_col];
                                        // The cube's color is the last character of its name.
                                        // Replace removes every occurrence of that character
                                        // before the new index is appended; for example,
                                        // "Move_Block_3" with choice 5 becomes "Move_Block_5".
                                        string color = cube_value[cube_value.Length - 1].ToString();
                                        PlaySound("ring");
                                        _matrix[color_cube_row, color_cube_col] = cube_value.Replace(color, "") + color_cube_change[i];
                                        power_selected = -1;
                                        is_cube_color_change = false;
                                        color_cube_change.Clear();
                                        _power_description[4] = "Tap any cube to change#it's color!";
                                        // The charge is used only once a color is actually picked,
                                        // and only if the count is above zero. UpdateDatabaseInfo
                                        // stores the new count.
                                        if (Shared.MainPage._power_count[4] > 0) {
                                            Shared.MainPage._power_count[4]--;
                                            Shared.MainPage.UpdateDatabaseInfo(4, Shared.MainPage._power_count[4], 2, Shared.MainPage.TotalCoins);
                                        }
                                        is_Match_Available();
                                        break;
                                    }
                                }
                                
                            }
                            else {
                                // Power use on the board: the tapped cell runs Power_Action. In
                                // help mode only the tutorial's cell fires: row 4, column 4 for
                                // most tools, any cell in row 4 for the horizontal rocket, and row
                                // 3, column 4 for the color blast.
                                for (int i = 0; i < rows; i++) {
                                    for (int j = 0; j < cols; j++) {
                                        if (screenManager.checkPoints(Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight))) {
                                            if (_DrawHelp) {//Player is in help zone.
                                                if (power_selected == 0 && i == 4 && j == 4) {
                                                    _DrawHelp = false;
                                                    Power_Action(i, j);
                                                    break;
                                                }
                                                else if (power_selected == 1 && i == 4) {
                                                    _DrawHelp = false;
                                                    Power_Action(i, j);
                                                    break;
                                                }
                                                else if (power_selected == 2 && i == 4 && j == 4) {
                                                    _DrawHelp = false;
                                                    Power_Action(i, j);
                                                    break;
                                                }
                                                else if (power_selected == 3 && i == 3 && j == 4) {
                                                    _DrawHelp = false;
                                                    Power_Action(i, j);
                                                    break;
                                                }
                                                else if (power_selected == 4 && i == 4 && j == 4) {
                                                    _DrawHelp = false;
                                                    Power_Action(i, j);
                                                    break;
                                                }
                                            }
                                            else {
                                                Power_Action(i, j);
                                                break;
                                            }
                                        }
                                    }
                                }
                                // power_selected is cleared unless help mode is still on or a
                                // color change is waiting for its color choice. This means a tap
                                // outside every cell cancels the selected tool, while a pending
                                // color choice keeps power 4 selected so the next tap reaches the
                                // choice branch above.
                                if (!_DrawHelp && !is_cube_color_change){
                                    power_selected = -1;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        void Print_Border() {
            string borderText = "";
            for (int i = 0; i < rows; i++) {
                for (int j = 0; j < cols; j++) {
                    if (borderMatrix_above[i, j] != "None") {
                        borderText = borderText + i + "," + j + "," + borderMatrix_above[i, j] + "#";
                    }
                }
            }
            
        }

        /// <summary>
        /// Runs the selected tool on cell (i, j). Each rocket case clears touch and sets
        /// is_rocket_tool only for the duration of its blast call. Rockets and the color blast
        /// spend one charge here; the color change spends its charge later, when a color is picked,
        /// and case 0 does not change any count here.
        /// </summary>
        void Power_Action(int i, int j) {

            switch (power_selected) {
                case 0://remove power
                    CheckForUseHammer(i, j);
                    break;
                case 1://Horisontal Rocket
                    PlaySound("rocket");
                    canDetectTouch = false;
                    is_rocket_tool = true;
                    HorizontalGemRowBlast(i, 0, false, true, true, 15, false, false);
                    is_rocket_tool = false;
                    if (Shared.MainPage._power_count[1] > 0) {
                        Shared.MainPage._power_count[1]--;
                        Shared.MainPage.UpdateDatabaseInfo(1, Shared.MainPage._power_count[1], 2, Shared.MainPage.TotalCoins);
                    }
                    break;
                case 2://Vertical Rocket
                    PlaySound("rocket");
                    canDetectTouch = false;
                    is_rocket_tool = true;
                    VerticalGemColumnBlast(rows, j, false, true, true, 15, false, false);
                    is_rocket_tool = false;
                    if (Shared.MainPage._power_count[2] > 0) {
                        Shared.MainPage._power_count[2]--;
                        Shared.MainPage.UpdateDatabaseInfo(2, Shared.MainPage._power_count[2], 2, Shared.MainPage.TotalCoins);
                    }
                    break;
                case 3://Color Blast
                    // Both color tools accept only Move_Block cells and read the color from the
                    // name's last character. The color blast is created at the power button's slot
                    // position for the current orientation.
                    if (_matrix[i, j].Contains("Move_Block")) {
                        canDetectTouch = false;
                        if (screenManager.screen_orientation == Landscape) {
                            _list_of_color_blast.Add(new Color_Blast(Vector2(705, 88 + power_selected * 77),i,j, _matrix[i, j][_matrix[i, j].Length - 1].ToString(), 0, false));
                        }
                        else {
                            _list_of_color_blast.Add(new Color_Blast(Vector2(88 + power_selected * 74-30, 770),i,j, _matrix[i, j][_matrix[i, j].Length - 1].ToString(), 0, false));
                        }
                        if (Shared.MainPage._power_count[3] > 0) {
                            Shared.MainPage._power_count[3]--;
                            Shared.MainPage.UpdateDatabaseInfo(3, Shared.MainPage._power_count[3], 2, Shared.MainPage.TotalCoins);
                        }
                    }
                    else {
                        PlaySound("wrong_piece");
                    }
                    break;
                case 4://Change Color
                    if (_matrix[i, j].Contains("Move_Block")) {
                        color_cube_row = i;
                        color_cube_col = j;
                        color_cube_change.Clear();
                        // Builds the choices from every color in block_indexes except the cube's
                        // current one. For example, indexes {1, 2, 3, 4} on a color-2 cube give
                        // {1, 3, 4}.
                        int color_num = Convert.ToInt32(_matrix[i, j][_matrix[i, j].Length - 1].ToString());
                        for(int k = 0; k < block_indexes.Count; k++) {
                            if (block_indexes[k] != color_num) {
                                color_cube_change.Add(block_indexes[k]);
                            }
                        }
                        is_cube_color_change = true;
                    }
                    else {
                        PlaySound("wrong_piece");
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Decides what a tapped special piece does. Starting from the tapped cell, the loop
        /// re-reads Count, so anything AddAdjacentSpecialBlocks appends is expanded in turn,
        /// reaching pieces several cells away.
        /// </summary>
        private void UpdateBlastCode(int _row, int _col) {
           
             _listOfMatchedBlock.Clear();
                    _listOfMatchedBlock.Add(new Block(_row, _col,""));
                    for (int i = 0; i < _listOfMatchedBlock.Count; i++) {
                        AddAdjacentSpecialBlocks(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col);
                    }
                    // Two or more pieces merge, and color pieces decide first. Two or more color
                    // pieces give All_Blast. One color piece with rockets and/or bombs gives a
                    // color combo carrying its digit. Otherwise rocket plus bomb gives
                    // Big_Cross_Blast, rockets alone Move_Cross_Blast, and bombs alone
                    // Big_Bomb_Blast. For example, a rocket next to a bomb counts 1 and 1 and
                    // becomes Big_Cross_Blast.
                    if (_listOfMatchedBlock.Count >= 2) {
                        int rocketBlasts = 0, bombBlasts = 0, colorBlasts = 0;
                        string color_str = "";
                        for (int i = 0; i < _listOfMatchedBlock.Count; i++) {
                            if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Horizontal_Blast") {
                                rocketBlasts++;
                            }
                            else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Vertical_Blast") {
                                rocketBlasts++;
                            }
                            else if(_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Bomb_Blast") {
                                bombBlasts++;
                            }
                            else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_1") {
                                colorBlasts++;
                                color_str = "1";
                            }
                            else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_2") {
                                colorBlasts++;
                                color_str = "2";
                            }
                            else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_3") {
                                colorBlasts++;
                                color_str = "3";
                            }
                            else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_4") {
                                colorBlasts++;
                                color_str = "4";
                            }
                            else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_5") {
                                colorBlasts++;
                                color_str = "5";
                            }
                            else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_6") {
                                colorBlasts++;
                                color_str = "6";
                            }
                        }
                        if (colorBlasts >= 2) {
                            _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "All_Blast",true,""));
                        }
                        else if (colorBlasts == 1){
                            if (rocketBlasts > 0 && bombBlasts > 0)
                                _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Color_to_bomb_rotor_Blast",true, color_str));
                            else if(rocketBlasts > 0)
                                _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Color_to_rotor_Blast", true, color_str));
                            else if (bombBlasts > 0)
                                _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Color_to_bomb_Blast", true, color_str));
                        }
                        else {
                            if (rocketBlasts > 0 && bombBlasts > 0)
                                _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Big_Cross_Blast", true));
                            else if (rocketBlasts > 0)
                                _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Move_Cross_Blast", true));
                            else if (bombBlasts > 0)
                                _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Big_Bomb_Blast", true));
                        }
                        // isRearrangementDone is cleared before the merged pieces are deleted. The
                        // deletion happens even when the counts match no combo.
                        isRearrangementDone = false;
                        if (moves > 0 && counter_for_generate_toys < max_counter_for_toys) {
                            counter_for_generate_toys++;
                        }
                        for (int i = 0; i < _listOfMatchedBlock.Count; i++) {
                            DeleteBlockFromList(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col);
                        }
                    }
                    else {
                        // A lone piece fires by itself. A color piece uses its last character as
                        // the color, rockets use argument 8, and the cross piece runs the column
                        // blast and then the row blast.
                        _listOfMatchedBlock.Clear();
                        if (_matrix[_row, _col].Contains("Move_Color")) {
                            ColorBlastCode(_row, _col, _matrix[_row, _col][_matrix[_row, _col].Length - 1].ToString(), false);
                        }
                        else if (_matrix[_row, _col] == "Move_Horizontal_Blast") {
                            HorizontalGemRowBlast(_row, _col, false, true, true, 8);
                        }
                        else if (_matrix[_row, _col] == "Move_Vertical_Blast") {
                            VerticalGemColumnBlast(_row, _col, false, true, true, 8);
                        }
                        else if (_matrix[_row, _col] == "Move_Bomb_Blast") {
                            BombGemDeletion(_row, _col, true);
                        }
                        else if (_matrix[_row, _col] == "Move_Cross_Blast") {
                            VerticalGemColumnBlast(_row, _col, false, true, true, 8);
                            HorizontalGemRowBlast(_row, _col, false, true, true, 8, true);
                        }
                    }
        }

        /// <summary>
        /// Starts the effect for a combo name produced in UpdateBlastCode; a name that matches none
        /// of these does nothing. Cross combos go to the merge-power list, the big bomb plays a TNT
        /// spine animation, the color combos run Color_TO_Change_Code with their kind and color,
        /// and All_Blast starts its animations.
        /// </summary>
        public void Merge_Power_Action(string _action_name, int _row, int _col, string _color) {
            
            if (_action_name == "Move_Cross_Blast") {
                _list_Of_Merge_Power.Add(new Merge_Power_Action(_row, _col, _action_name));
            }
            else if (_action_name == "Big_Bomb_Blast") {
                PlayEffect("TNTBig");
                // The position is the cell's pixel centre: the same cell-to-pixel mapping
                // TouchDetection uses, plus half a cell in each direction.
                _listOfSpineAnimations.Add(new SpineAnimation(Vector2(leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight + imageHeight / 2), "tnt", "tnt_big"));
                _listOfSpineAnimations[_listOfSpineAnimations.Count - 1].row = _row;
                _listOfSpineAnimations[_listOfSpineAnimations.Count - 1].col = _col;
                _listOfSpineAnimations[_listOfSpineAnimations.Count - 1].SetAnimation(0, 1, false, 0 , 4);
            }
            else if (_action_name == "Big_Cross_Blast") {
                _list_Of_Merge_Power.Add(new Merge_Power_Action(_row, _col, _action_name));
               
            }
            else if (_action_name == "Color_to_bomb_Blast") {
                Color_TO_Change_Code(_row, _col, "Bomb", _color);
            }
            else if (_action_name == "Color_to_rotor_Blast") {
                Color_TO_Change_Code(_row, _col, "Rotor", _color);
            }
            else if (_action_name == "Color_to_bomb_rotor_Blast") {
                Color_TO_Change_Code(_row, _col, "Rotor_Bomb", _color);
            }
            else if (_action_name == "All_Blast") {
                PlaySound("all_blast_start");
                _listOfSpineAnimations.Add(new SpineAnimation(Vector2(leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight + imageHeight / 2), "double_rubik_effect", "all_blast", true));
                _xml_animations.Add(new Xml_Animation(_row, _col, "citiexi_", true, false));
                // The centre cell is kept in previousRow and previousCol for All_Blast_Action.
                // Board taps also write these fields.
                previousRow = _row;
                previousCol = _col;
            }
        }

        /// <summary>
        /// Uses the cell stored by Merge_Power_Action's All_Blast branch. It records achievement
        /// 28, runs AllBlast from that cell and sets is_all_blast, so Update ticks the matched
        /// blocks until the list is empty.
        /// </summary>
        public void All_Blast_Action() {
            Initialize_Achievement(28);
            AllBlast(previousRow, previousCol);
            is_all_blast = true;
        }
        #endregion
    }
}
