/*
 * Runs the board's work between moves for this game screen. Each frame, MatrixUpdate first
 * collects toys that reach border cells and pairs of teddies with boxes. Once no teddy animation,
 * ice, crystal or move-index step is pending and update_matrix is set, it grows ice, counts down
 * timed bombs, advances crystal frames, flips line blasts and chooses crab moves. It then steps
 * and prunes the pending matrix-update objects. When swaps, updates, ice and crystal work are all
 * clear, Rearrange_finish closes the move and raises isRearrangementDone, which ReArrangeMentDone
 * turns into a retry screen, the moves bonus or the win. GameStatus opens the summary screen once
 * moves are zero and every effect list is empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Panda_Farm_Rescue.Toy_Blast_Mode;
using Shared;
using System;
using System.Linq;
using TweenEngine;

namespace Toy_Blast{
    sealed partial class GamePlay:GameScreen {

        public void Rearrange_finish()
        {
			//this method is called at the end of a move

            is_Match_Available();
			if(moves == 0 || AllResources_collected() || is_bomb_explode)
			{
				canDetectTouch = false;
				isRearrangementDone = true;
			}
			else
			{
				canDetectTouch = true;
				// Copies each cell so _matrix_previous_state holds the board exactly as it stands
				// after this move.
				for (int i =0; i < rows;i++)
				{
					for (int j =0; j < cols; j++)
					{
						_matrix_previous_state[i, j] = _matrix[i, j];
					}
				}
			}
			// Moves the help on one step per finished move while below max_help_number; for
			// example 3 becomes 4, and UpdateHelpAfterRearrange then looks for a line blast.
			if(isDrawHelp && helpTextNumber < max_help_number)
			{
				//help texts
				helpTextNumber += 1;
				_DrawHelp = true;
				UpdateHelpAfterRearrange();
			}

			isRearrangementDone = true;
		}

		/// <summary>
		/// Maps the just-increased helpTextNumber to the next help target. Step 2 sets
		/// continue_screen, the listed even steps set help_block_value_string, and any other number
		/// changes nothing.
		/// </summary>
		private void UpdateHelpAfterRearrange()
		{
			//this method is for updates things to be done after the rearrangement of blocks are done in a help background

			int help_row = -1, help_col = -1;
            switch (helpTextNumber)
            {
				//The condition can be changed 
				case 2:
					continue_screen = true;	
					break;
					case 4:
					// A help_row still at -1 after the search counts as no horizontal blast found,
					// so the vertical blast is searched for and named instead.
					Get_Help_element_Available("Move_Horizontal_Blast", out help_row, out help_col);
					if (help_row == -1)
					{
						Get_Help_element_Available("Move_Vertical_Blast", out help_row, out help_col);
						help_block_value_string = "Move_Vertical_Blast";
					}
					else
					{
						help_block_value_string = "Move_Horizontal_Blast";
					}

					break;
					case 6:
					help_block_value_string = ("Move_Bomb_Blast");
					break;
					case 8:
					help_block_value_string = ("Move_Color_Blast_2");
					break;
					case 12:
					// Step 12 names whatever string is in cell (4, 4), so the help board must have
					// at least five rows and five columns.
					help_block_value_string = (_matrix[4, 4]);
					break;
					case 36:
					help_block_value_string = "Move_Cat_Open";
					break;

					default:
					break;
            }
		}
		/// <summary>
		/// Returns false at the first target whose Target_count is not 0; an empty target list
		/// counts as all collected.
		/// </summary>
		private bool AllResources_collected()//there is no resource present to collect by a power up
		{
			for (int i = 0; i < _list_of_target.Count; i++)
			{
				if (_list_of_target[i].Target_count != 0)
					return false;

			}
			return true;
		}

		/// <summary>
		/// Runs every frame. TreasureTouchBorder runs before the gate, and when it sets
		/// canSetMoveindexMatrix or queues a teddy animation, the rest of this update is skipped
		/// that frame.
		/// </summary>
		private void MatrixUpdate(GameTime gameTime)
		{
			TreasureTouchBorder();
			if (!canSetMoveindexMatrix && !isCreateIce && !isCrystalChange && teddy_animations.Count == 0)
			{
				// checks if any block which hold certain attributes in the matrix

				//1.blocks of which the state of block should change when a match is made in a row or a column (considering the blocks in the path) CRYSTAL

				//2.any other custom agorithm for matrix blocks should be undergone while updating the matrix

				if (update_matrix)
				{
					// Read once before the bomb loop: once every target is collected, bomb
					// counters stop counting down.
					bool allCollected = AllResources_collected();
					isCreateIce = false;
					// Ice growth is seen by comparing the list size before and after CreateIce.
					// Growth locks touch and sets isCreateIce, which blocks later frames and makes
					// the crystal and crab checks treat the newest ice cell as taken.
					int previous_ice_count = _listOfIce.Count;
					CreateIce();
					if (previous_ice_count < _listOfIce.Count)
					{
						canDetectTouch = false;
						isCreateIce = true;
						AudioManager.PlaySound("web_create");
					}



					isCrystalChange = false;
					for (int index_traverse_row = 0; index_traverse_row < rows; index_traverse_row++)
					{
						for (int index_traverse_col = 0; index_traverse_col < cols; index_traverse_col++)
						{

							//checks for restriction the block in a cell can be moved - a ckeck for bomb block

							//1.check bomb

							if (_bombMovesMatrix[index_traverse_row, index_traverse_col] > 0 && !allCollected)
							{
								// A positive counter is the number of passes left before the bomb
								// goes off. For example 2 becomes 1, then 0; at 0 a
								// "move_bomb_explode" action is queued, the cell is blanked and
								// the counter is set to -1 so it never counts again.
								_bombMovesMatrix[index_traverse_row, index_traverse_col]--;
								if (_bombMovesMatrix[index_traverse_row, index_traverse_col] == 0 && !is_bomb_explode)
								{
									// The last character of the cell string must be a digit here,
									// or Convert.ToInt32 throws.
									_list_Of_Merge_Power.Add(new Code_Files.Merge_Power_Action(index_traverse_row, index_traverse_col, "move_bomb_explode", "Timer_" + _image_mapping_data[_matrix[index_traverse_row, index_traverse_col]].image_name, Convert.ToInt32(_matrix[index_traverse_row, index_traverse_col][_matrix[index_traverse_row, index_traverse_col].Length - 1].ToString()), false));
									_bombMovesMatrix[index_traverse_row, index_traverse_col] = -1;
									_matrix[index_traverse_row, index_traverse_col] = "Blank";
									is_bomb_explode = true;
									break;
								}

							}
							// If a bomb exploded on an earlier pass, the scan stops after the
							// first cell's counter check.
							if (is_bomb_explode)
								break;



							// a check for CRYSTAL block state change when a same colour match is made

							//"Move_Block_Crystal1" --denotes crystal
							if (_matrix[index_traverse_row, index_traverse_col].Contains("Crystal"))
							{
								// Skips a crystal only when it is the cell where ice was just
								// created. The sound plays once per pass, and only
								// _crystal_animation gets the new frame name; the matrix string
								// stays as it is.
								if (!isCreateIce || index_traverse_row != _listOfIce[_listOfIce.Count - 1].X || index_traverse_col != _listOfIce[_listOfIce.Count - 1].Y)
								{
									if (!isCrystalChange)
									{
										AudioManager.PlaySound("crystal");
										isCrystalChange = true;
									}
									int _state = Convert.ToInt32(_matrix[index_traverse_row, index_traverse_col][_matrix[index_traverse_row, index_traverse_col].Length - 1].ToString());

									//update the frame according to the state called in the array using the return_index_crystal method

									_crystal_animation[index_traverse_row, index_traverse_col] = "Move_Block_Crystal" + Return_Index_For_Crystal(_state);
								}
							}
							else if (_matrix[index_traverse_row, index_traverse_col] == "Move_Horizontal_Blast")
							{
								// Else-if makes each line blast flip orientation exactly once per
								// pass.
								_matrix[index_traverse_row, index_traverse_col] = "Move_Vertical_Blast";
							}
							else if (_matrix[index_traverse_row, index_traverse_col] == "Move_Vertical_Blast")
							{
								_matrix[index_traverse_row, index_traverse_col] = "Move_Horizontal_Blast";
							}
						}
						if (is_bomb_explode)
							break;
					}
					//start crystal animation
					if (isCrystalChange)
					{
						// Touch stays off during the crystal effect. killTarget clears any running
						// tween on _tweenObject before it is reset to zero and driven to 1 over
						// 0.75 s. The star fades in and spins for 0.5 s, then fades out for 0.25
						// s, so the two timings match.
						canDetectTouch = false;
						screenManager.tweenManager.killTarget(_tweenObject);
						_tweenObject.Location = Vector2(0f, 0f);
						Tween.to(_tweenObject, 0, 0.75f).target(1f).ease(TweenEquations.easeNone).start(screenManager.tweenManager);
						_crystal_star.setScale(0.5f, 0.5f);
						_crystal_star.setRotation(0f);
						Tween fadeIn = Tween.to(_crystal_star, TweenAccesors.TweenType.Transparency, 0.5f).target(1f).ease(TweenEquations.easeNone);
						Tween spin = Tween.to(_crystal_star, 4, 0.5f).target(75f).ease(TweenEquations.easeNone);
						Tween fadeOut = Tween.to(_crystal_star, TweenAccesors.TweenType.Transparency, 0.25f).target(0f).ease(TweenEquations.easeNone);
						Timeline.createParallel().beginSequence().beginParallel().push(fadeIn).push(spin).end().push(fadeOut).end().start(screenManager.tweenManager);
					}


					//Matrix Updation Code for CRAB BLOCK
					_listofSwapObjects.Clear();
					// The swap list is cleared before crabs are scanned, so each crab with a free
					// neighbour adds exactly one swap. isMovement_Available must pass first,
					// because CheckForCrabMovement retries until some direction succeeds.
					for (int index_traverse_row = 0; index_traverse_row < rows; index_traverse_row++)
					{
						for (int index_traverse_col = 0; index_traverse_col < cols; index_traverse_col++)
						{
							if (_matrix[index_traverse_row, index_traverse_col] == "Move_Crab" && isMovement_Available(index_traverse_row, index_traverse_col))
							{
								//updates the swap direction to the crab
								CheckForCrabMovement(index_traverse_row, index_traverse_col);
							}
						}
					}
				}


				//update list of matrix updation logic

				if (!is_bomb_explode)
				{
					// While a bomb explosion is pending, the updaters are neither stepped nor
					// pruned. Otherwise every updater is stepped, then every statue is reset, then
					// finished updaters are removed.
					for (int index_of_matrix_updation = 0; index_of_matrix_updation < _listOfMatrixUpdation.Count; index_of_matrix_updation++)
					{
						_listOfMatrixUpdation[index_of_matrix_updation].Update();
					}

					for (int index_of_statue = 0; index_of_statue < _listOfStatue.Count; index_of_statue++)
					{
						_listOfStatue[index_of_statue].Reset();
					}

					for (int index_of_matrix_updation = 0; index_of_matrix_updation < _listOfMatrixUpdation.Count; index_of_matrix_updation++)
					{
						//removed the item in the list for updation which is completed;
						if (_listOfMatrixUpdation[index_of_matrix_updation].can_remove)
						{
							_listOfMatrixUpdation.RemoveAt(index_of_matrix_updation);
							// Steps the index back after RemoveAt so the item that moves into this
							// slot is not skipped.
							index_of_matrix_updation--;
						}
					}
				}
				// Checked even when update_matrix is false; the move ends only when no swap,
				// updater, crystal effect or ice growth is left.
				if (_listofSwapObjects.Count <= 0 && _listOfMatrixUpdation.Count == 0 && !isCrystalChange && !isCreateIce)
				{
					//re arrange method when all block matrix updation and swapping is done
					Rearrange_finish();

				}
			}
		}
		/// <summary>
		/// Queues a plain, non-crab swap for the cell when the cell above starts with "M"; a cell
		/// in row 0 never queues one.
		/// </summary>
		private void CheckForMovement(int _row, int _col)
		{
			if(_row - 1 >= 0)
			{
				if(_matrix[_row - 1, _col][0].ToString()== "M")
				{
					_listofSwapObjects.Add(new Code_Files.SwapObjects(_row, _col, false, ""));
				}
			}
		}
		/// <summary>
		/// Draws random directions 0 to 3 until CrabMovement accepts one. The recursion ends only
		/// because the caller has already checked, with the same four tests, that some direction is
		/// open; each failed draw nests one more call.
		/// </summary>
		private void CheckForCrabMovement(int _row,int _col)
		{
			if (CrabMovement(ran.Next(0, 4), _row, _col))
				return;
			else
				CheckForCrabMovement(_row, _col);
		}

		/// <summary>
		/// Direction 0 is down, 1 up, 2 left and 3 right. The target cell must be on the board,
		/// start with "M", not be another crab, not contain "Toy", and not be the ice cell just
		/// created. On success the swap is queued with "D", "U", "L" or "R".
		/// </summary>
		private bool CrabMovement(int direction , int _row,int _col)
		{
			//this function checks if the crab can be swapped in which ever direction as called

			switch (direction)
			{

				//D coding means the swap direction for the crab. it can be dwon, up , left and right.
				//down
				case 0:
					if (_row +1 < rows)
					{
						if (_matrix[_row + 1, _col][0].ToString() == "M" && _matrix[_row + 1, _col] != "Move_Crab" && !_matrix[_row + 1, _col].Contains("Toy") && !is_ice_present(_row + 1, _col))
						{
							_listofSwapObjects.Add(new Code_Files.SwapObjects(_row, _col, true, "D"));
							return true;
						}
					}
					break;
				//up
				case 1:
					if (_row - 1 >= 0)
					{
						if (_matrix[_row - 1, _col][0].ToString() == "M" && _matrix[_row - 1, _col] != "Move_Crab" && !_matrix[_row - 1, _col].Contains("Toy") && !is_ice_present(_row - 1, _col))
						{
							_listofSwapObjects.Add(new Code_Files.SwapObjects(_row, _col, true, "U"));
							return true;
						}
					}
					break;
				//left
				case 2:
					if (_col -1 >= 0)
					{
						if (_matrix[_row, _col-1][0].ToString() == "M" && _matrix[_row, _col-1] != "Move_Crab" && !_matrix[_row, _col-1].Contains("Toy") && !is_ice_present(_row, _col - 1))
						{
							_listofSwapObjects.Add(new Code_Files.SwapObjects(_row, _col, true, "L"));
							return true;
						}
					}
					break;
				//right
				case 3:
					if (_col + 1 < cols)
					{
						if (_matrix[_row, _col+1][0].ToString() == "M" && _matrix[_row, _col+1] != "Move_Crab" && !_matrix[_row, _col+1].Contains("Toy") && !is_ice_present(_row, _col + 1))
						{
							_listofSwapObjects.Add(new Code_Files.SwapObjects(_row, _col, true, "R"));
							return true;
						}
					}
					break;
				default:
					break;
			}

			return false;
		}

		/// <summary>
		/// Runs the same four neighbour tests as CrabMovement, in the order down, up, left, right,
		/// and returns at the first open one. The two methods must keep matching tests, or the crab
		/// retry never ends.
		/// </summary>
		private bool isMovement_Available(int _row, int _col)
		{
			if (_row + 1 < rows)
			{
				if (_matrix[_row + 1, _col][0].ToString() == "M" && _matrix[_row + 1, _col] != "Move_Crab" && !_matrix[_row + 1, _col].Contains("Toy") && !is_ice_present(_row + 1, _col))
					return true;
			}
			if (_row - 1 >= 0)
			{
				if (_matrix[_row - 1, _col][0].ToString() == "M" && _matrix[_row - 1, _col] != "Move_Crab" && !_matrix[_row - 1, _col].Contains("Toy") && !is_ice_present(_row - 1, _col))
					return true;
			}
			if (_col - 1 >= 0)
			{
				if (_matrix[_row, _col - 1][0].ToString() == "M" && _matrix[_row, _col - 1] != "Move_Crab" && !_matrix[_row, _col - 1].Contains("Toy") && !is_ice_present(_row, _col - 1))
					return true;
			}
			if (_col + 1 < cols)
			{
				if (_matrix[_row, _col + 1][0].ToString() == "M" && _matrix[_row, _col + 1] != "Move_Crab" && !_matrix[_row, _col + 1].Contains("Toy") && !is_ice_present(_row, _col + 1))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Only the most recently added ice cell counts, and only while isCreateIce is set; older
		/// ice cells are not checked here.
		/// </summary>
		private bool is_ice_present(int row,int col)
		{
			if (isCreateIce && row == _listOfIce[_listOfIce.Count -1].X &&  col == _listOfIce[_listOfIce.Count - 1].Y)
				return true;
			return false;
		}

		#region Ice Creation
		/// <summary>
		/// Adds at most one ice cell per call. It needs isIceDeleted to be false, at least one
		/// existing ice cell, and an ice cell that can still grow.
		/// </summary>
		private void CreateIce()
		{
			if (!isIceDeleted && _listOfIce.Count > 0 && checkForAvailability())
			{
				CreateRandomIce();
			}
		}

		private bool checkForAvailability()
		{
			for (int index_of_ice = 0; index_of_ice < _listOfIce.Count; index_of_ice++)
			{
				// Character 6 of the cell string must not be "C"; the string must be at least
				// seven characters long, or indexing throws.
				if (_matrix[_listOfIce[index_of_ice].X, _listOfIce[index_of_ice].Y][(6)].ToString() != "C" && CheckAdjacentIce(_listOfIce[index_of_ice].X, _listOfIce[index_of_ice].Y))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks neighbours in the order down, up, right, left and is true if any of them is
		/// "Blank" or passes CheckIndex.
		/// </summary>
		private bool CheckAdjacentIce(int row, int col)
		{
			//checks for availability of ice creation in the sorrounding of the ice block
			if (row + 1 < rows)
			{
				if (CheckIceCreation(row + 1, col))
					return true;

			}
			if (row - 1 >= 0)
			{
				if (CheckIceCreation(row - 1, col))
					return true;
			}
			if (col + 1 < cols)
			{
				if (CheckIceCreation(row, col + 1))
					return true;
			}
			if (col - 1 >= 0)
			{
				if (CheckIceCreation(row, col - 1))
					return true;
			}
			return false;
		}

		private bool CheckIceCreation(int rowIndex, int colIndex)
		{
			//rowIndex = row position
			//colIndex = col position

			if (_matrix[rowIndex, colIndex] == "Blank" || CheckIndex(rowIndex, colIndex))
				return true;

			return false;
		}

		/// <summary>
		/// Picks random ice cells until one grows. The recursion ends because checkForAvailability
		/// has already confirmed, with the same tests, that at least one cell qualifies.
		/// </summary>
		private void CreateRandomIce()
		{
			//create a random ice block on the board 
			int random_no = ran.Next(0, _listOfIce.Count);
			if (_matrix[_listOfIce[random_no].X, _listOfIce[random_no].Y][(6)].ToString() != "C" && CreateAdjacentIce(_listOfIce[random_no].X, _listOfIce[random_no].Y))
				return;
			else
				CreateRandomIce();
		}

		/// <summary>
		/// Grows into the first qualifying neighbour in the order down, up, right, left, and resets
		/// _ice_create only when a cell is added.
		/// </summary>
		private bool CreateAdjacentIce(int row, int col)
		{
			//checks for the availability of creation of new ice block around the prebuilt ice block row and col 
			if (row + 1 < rows)
			{
				if (IceCreation(row + 1, col))
				{
					_ice_create.Reset();
					return true;
				}

			}
			if (row - 1 >= 0)
			{
				if (IceCreation(row - 1, col))
				{
					_ice_create.Reset();
					return true;
				}
			}
			if (col + 1 < cols)
			{
				if (IceCreation(row, col + 1))
				{
					_ice_create.Reset();
					return true;
				}
			}
			if (col - 1 >= 0)
			{
				if (IceCreation(row, col - 1))
				{
					_ice_create.Reset();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Appends the cell to _listOfIce and sets index_to_update to "Fixed_Ice"; the matrix cell
		/// itself is not written here. The larger list is what MatrixUpdate compares to detect
		/// growth.
		/// </summary>
		private bool IceCreation(int rowIndex, int colIndex)
		{
			//creation of ice method

			if (_matrix[rowIndex, colIndex] == "Blank" || CheckIndex(rowIndex, colIndex))
			{
				_listOfIce.Add(new Point(rowIndex, colIndex));
				index_to_update = "Fixed_Ice";
				return true;
			}
			return false;
		}
		#endregion


		/// <summary>
		/// Both overloads pass their arguments straight to screenManager.UpdateTween.
		/// </summary>
		public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, Vector2 _targetPosition)
		{
			screenManager.UpdateTween(_tweenObject, _accessor, duration, _targetPosition);
		}
		public void UpdateTween(TweenAccesors.TweenTexture2D _tweenObject, int _accessor, float duration, Vector2 _targetPosition, TweenEngine.TweenEquation _equation)
		{
			screenManager.UpdateTween(_tweenObject, _accessor, duration, _targetPosition, _equation);
		}

		/// <summary>
		/// Acts only after Rearrange_finish has raised isRearrangementDone. A cell flagged in
		/// _ufo_matrix loses its flag, while an unflagged "Move_Ufo_Two" drops to "Move_Ufo_One".
		/// </summary>
		private void ReArrangeMentDone()
        {
			if(isRearrangementDone){

				for (int j = 0; j < rows; j++)
				{
					for (int k = 0; k < cols; k++)
					{
						if (_ufo_matrix[j, k])
						{
							_ufo_matrix[j, k] = false;
						}
						else if (_matrix[j, k] == "Move_Ufo_Two")
						{
							_matrix[j, k] = "Move_Ufo_One";
						}
					}
				}
				// The fail path when moves are out without a win. After more than 2 retries with a
				// video ad available and no reward yet, it opens the reward video; otherwise, with
				// at least 50 coins, it opens the buy screen; otherwise canGoFurther lets
				// GameStatus show the loss.
				if (!movesBonus && moves == 0 && !AllResources_collected())
				{

					if (retry_count > 2 && screenManager.Is_Any_Vidoe_Ad_Available() && !is_user_rewarded)
					{
						//classic code for retry when levels fails
						retry_count = 0;
						// Clearing the flag stops the popup from being opened again on the next
						// call.
						isRearrangementDone = false;
						screenManager.setCurrentScreen(RewardVideoPopUp.Instance, true, false);
					}
					else if (!is_user_rewarded && MainPage.TotalCoins >= 50 )
					{
						//classic code for pay to buy screen retry
						isRearrangementDone = false;
						screenManager.setCurrentScreen(BuyScreen.Instance, true, false);
					}
					else
					{
						canGoFurther = true;
					}
				}
				else
				{
					// On the first call after the moves bonus starts, touch locks and canFinalTry
					// is set. On a later call, once no jump animation runs, the final try
					// animation plays and canGoFurther is raised.
					if (!canFinalTry && movesBonus)
					{
						canFinalTry = true;
						canDetectTouch = false;
					}
					else if (canFinalTry && !canGoFurther && _listOfJumping.Count == 0)
					{
						canGoFurther = true;
						FinalTryAnimation(false);
						isRearrangementDone = false;
					}
					else if (_listOfJumping.Count == 0)
					{
						isRearrangementDone = false;

						// A win with zero moves left either ends the bonus through canGoFurther
						// or, with no bonus running, shows the win text and stops board updates.
						if(AllResources_collected() && moves == 0)
						{
							if (movesBonus)
							{
								canGoFurther = true;
							}
							else
							{

								AudioManager.PlaySound("win");
								show_you_win_text = true;
								update_matrix = false;
								power_selected = -1;
								_bonus_time.Initialize(true, true);
							}
						}
					}
					// Runs after the chain above on the same call. A win with moves left enters
					// bonus mode only once, because movesBonus guards it.
					if (AllResources_collected() && moves > 0 && !showMovesBonusText && !canTypeChange && !movesBonus)
					{
						AudioManager.PlaySound("win");
						movesBonus = true;
						showMovesBonusText = true;
						isRearrangementDone = false;
						update_matrix = false;
						power_selected = -1;
						_bonus_time.Initialize(true, true);
						//remove toys from list when level is complete

						for (int i = 0; i < _random_indexes.Count; i++)
						{
							// Keeps only the six plain blocks and the six crystal blocks; for
							// example [Move_Block1, Move_Crab, Move_Block2] becomes [Move_Block1,
							// Move_Block2]. The i-- keeps the next entry from being skipped after
							// RemoveAt.
							if (_random_indexes[i] != "Move_Block1" && _random_indexes[i] != "Move_Block2" && _random_indexes[i] != "Move_Block3" && _random_indexes[i] != "Move_Block4" && _random_indexes[i] != "Move_Block5" && _random_indexes[i] != "Move_Block6" && _random_indexes[i] != "Move_Block_Crystal1" && _random_indexes[i] != "Move_Block_Crystal2" && _random_indexes[i] != "Move_Block_Crystal3" && _random_indexes[i] != "Move_Block_Crystal4" && _random_indexes[i] != "Move_Block_Crystal5" && _random_indexes[i] != "Move_Block_Crystal6")
							{
								_random_indexes.RemoveAt(i);
								i--;
							}
						}
						//erase block type matrix
						for (int j = 0; j < rows; j++)
						{
							for (int k = 0; k < cols; k++)
							{
								// Sets every cell to an empty string, wiping the block types for
								// the bonus phase.
								_block_type_matrix[j, k] = "";
							}
						}
					}
				}
            }
        }
		private void TreasureTouchBorder()
		{

			//this method is for updating if a toy block is present in the white borders of the matrix 
			for (int i = 0; i < treasureBorder.Count; i++)
			{
				// A border cell counts as a rescue only if its string contains "Toy" and starts
				// with "M". Deleting the block and setting canSetMoveindexMatrix makes
				// MatrixUpdate skip its gated work this frame.
				if (_matrix[treasureBorder[i].X, treasureBorder[i].Y].Contains("Toy"))
				{
					if (_matrix[treasureBorder[i].X, treasureBorder[i].Y][0].ToString() == "M")
					{
						pet_rescued_count+=1;
						pet.PlaySound();
						delayCollect = 0f;
						if(_matrix[treasureBorder[i].X, treasureBorder[i].Y] == "Move_Toy_Two" && Instance._max_element_in_board.ContainsKey("Move_Toy_Two"))
                        {
							Instance._max_element_in_board["Move_Toy_Two"]++;
                        }
						DeleteBlockFromList(treasureBorder[i].X, treasureBorder[i].Y, -1, false, false);
						canSetMoveindexMatrix = true;
						counter_for_generate_toys = 0;
					}
				}
			}

			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					// A teddy directly above a box blanks both cells and queues an animation at
					// the teddy's cell; a box in the top row never pairs. While that list is not
					// empty, MatrixUpdate does no gated work.
					if (_matrix[i, j] == "Move_Teddy_Box")
					{
						if (i - 1 >= 0 && _matrix[i - 1, j] == "Move_Teddy")
						{
							teddy_animations.Add(new Teddy_Animation(i - 1, j));
							_matrix[i, j] = "Blank";
							_matrix[i - 1, j] = "Blank";
						}
					}
				}
			}
		}

		//the task to check if the game is over either winning or loosing
		private void GameStatus()
		{
			//conditions to check for win or loose
			if (moves == 0 && canGoFurther && _listOfCollect.Count == 0 && _listOfSpecialCreate.Count == 0 && listOfMovingScore.Count == 0 && _listOfJumping.Count == 0 && _xml_animations.Count == 0 && _listOfCollect.Count == 0 && _supernova_particle_effects.Count == 0)
			{
				// Reached only when moves are zero, canGoFurther is set and every effect list is
				// empty.
				if (AllResources_collected())
				{
					//win the game
					canDetectTouch = false;
					starCount = 0;
					// Counts the stars shown as the entries of starImage equal to 0.
					for (int starImageIndex = 0; starImageIndex < starImage.Length; starImageIndex++)
					{
						if (starImage[starImageIndex] == 0)
						{
							// result shows star image - star count
							starCount++;
						}
					}
					if (starCount == 0)
					{
						// With no star earned, the first one is forced. The bar is sized from the
						// first star's X; for example X = 300 gives 300 - 158 + 2 = 144. A win
						// therefore always scores at least one star.
						starImage[0] = 0;
						_supernova_particle_effects.Add(new Code_Files.SuperNova_Particle_Effect("game_star",Vector2(_star_xy[0].X, _star_xy[0].Y)));
						bar_length = (float)(_star_xy[0].X - 158) + 2;
						starCount = 1;
						levelStar = 1;
					}
					else
					{
						levelStar = starCount;
					}



					// Coins are paid only for improving the best score; for example a best of 1
					// and a new score of 3 pays 2 coins, and otherwise coin_given is 0. Levels are
					// indexed from 1, hence levelNumber - 1.
					if (MainPage.Instance.adventure_starList_[levelNumber - 1] < levelStar)
					{
						MainPage.TotalCoins += levelStar - MainPage.Instance.adventure_starList_[levelNumber - 1];
						GameSummary.coin_given = levelStar - MainPage.Instance.adventure_starList_[levelNumber - 1];
					}
					else
					{
						GameSummary.coin_given = 0;
					}
					MainPage.storeCoinForLevel();

					// The next level unlocks only when the level just won is the latest one
					// unlocked.
					if (levelNumber == MainPage.LevelNumber)
					{
						MainPage.LevelNumber++;
					}
					MainPage.storeLevelAndTotalScore(1,MainPage.TotalCoins);
					
					isGameSummaryPage = true;
					GameSummary.isLevelComplete = true;
					screenManager.setCurrentScreen(GameSummary.Instance, true, false);
				}
				else if (!isGameSummaryPage)
				{
					//game summary screen and retry 
					AudioManager.PlaySound("failed");
					// The isGameSummaryPage check above keeps the fail sound and screen change
					// from repeating on later frames.
					isGameSummaryPage = true;
					canDetectTouch = false;
					GameSummary.isLevelComplete = false;
					screenManager.setCurrentScreen(GameSummary.Instance, true, false);
				}
			}
		}
	}
}
