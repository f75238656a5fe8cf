/*
 * Carries out what a tap sets off on the board held in _matrix. GemsMatching flood-fills the
 * tapped colour group with AddAdjacentMatchedBlocks, scores it, and queues a special piece for
 * large groups. It then hits each group cell's neighbours through CheckForAdjacent and
 * BurstAdjacent, and blanks the group with DeleteBlockFromList. Merge_Power_Action_Start maps a
 * combined power's name to row, column, bomb or colour blasts. _is_adjacent_touch keeps a cell
 * from being hit twice in one move, until MovementOfGems clears it and runs SetMoveIndexMatrix.
 */
using System;
using Microsoft.Xna.Framework;
using Shared;
using Toy_Blast.Code_Files;
using TweenAccesors;
using TweenEngine;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
		//#Merging_Actions

		public void Merge_Power_Action_Start(string _action_name, int _row, int _col, string _color = "",bool canCheckForCollect = false) {
			// A name not listed here does nothing. A cross blast clears one row and one column
			// through the tapped cell; the big cross clears three of each centred on it and skips
			// lines that would fall off the board.
			if (_action_name == "Move_Cross_Blast") {
				VerticalGemColumnBlast(_row, _col, false, true, true, 8, true, true);
				HorizontalGemRowBlast(_row, _col, false, true, true, 8, true, true);
			} else if (_action_name == "Big_Bomb_Blast") {
				BigBombGemDeletion(_row, _col);
			} else if (_action_name == "Bomb") {
				BombBlast(_row, _col, canCheckForCollect);
			} else if (_action_name == "Big_Cross_Blast") {
				if (_col - 1 >= 0)
					VerticalGemColumnBlast(_row, _col - 1, false, true, true, 8, true, true);
				VerticalGemColumnBlast(_row, _col, false, true, true, 8, true, true);
				if (_col + 1 < cols)
					VerticalGemColumnBlast(_row, _col + 1, false, true, true, 8, true, true);
				if (_row - 1 >= 0)
					HorizontalGemRowBlast(_row - 1, _col, false, true, true, 8, true, true);
				HorizontalGemRowBlast(_row, _col, false, true, true, 8, true, true);
				if (_row + 1 < rows)
					HorizontalGemRowBlast(_row + 1, _col, false, true, true, 8, true, true);
			} else if(_action_name == "Color_to_bomb_Blast") {
				// The three colour variants differ only in the piece name passed to
				// Color_TO_Change_Code along with the colour.
				Color_TO_Change_Code(_row, _col, "Bomb", _color);
			}else if (_action_name == "Color_to_rotor_Blast") {
				Color_TO_Change_Code(_row, _col, "Rotor", _color);
			} else if (_action_name == "Color_to_bomb_rotor_Blast") {
				Color_TO_Change_Code(_row, _col, "Rotor_Bomb", _color);
			} else if (_action_name == "All_Blast") {
				AllBlast(_row, _col);
			}
		}

		/// <summary>
		/// Adds every board cell to _listOfMatchedBlock with a delay that grows by 5 for each
		/// square ring around the start cell, so the blast spreads outward. The start cell and its
		/// eight neighbours get 5, and cells two steps away get 10. IsInMatchedBlocks skips
		/// repeats, so a cell keeps the delay of the first ring that reaches it. The first sweep
		/// goes out to rows - 1 rings, and the second goes out to cols - 1 rings column by column,
		/// picking up any cell the first sweep missed.
		/// </summary>
		private void AllBlast(int _row, int _col) {
			int layer = 1;
			int delay = 5;
			while (layer < rows) {
				for (int i = _row - layer; i <= _row + layer; i++) {
					for (int j = _col - layer; j <= _col + layer; j++) {
						if (i >= 0 && i < rows && j >= 0 && j < cols && !IsInMatchedBlocks(i, j)) {
							_listOfMatchedBlock.Add(new Block(i, j, delay));
						}
					}
				}
				delay += 5;
				layer++;
			}
			layer = 1;
			delay = 5;
			while (layer < cols) {
				for (int j = _col - layer; j <= _col + layer; j++) {
					for (int i = _row - layer; i <= _row + layer; i++) {
						if (i >= 0 && i < rows && j >= 0 && j < cols && !IsInMatchedBlocks(i, j)) {
							_listOfMatchedBlock.Add(new Block(i, j, delay));
						}
					}
				}
				delay += 5;
				layer++;
			}
			// The score shown is 100 points per listed cell, and this count includes entries that
			// were in the list before the call.
			listOfMovingScore.Add(new ShowPoints(Vector2(leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight + imageHeight / 2), _listOfMatchedBlock.Count * 100, ""));
		}
		//#Merging_Actions

		//#Adjacency_On_Blast_Checking
		private void AddAdjacentSpecialBlocks(int row, int col) {

			// A direct neighbour joins the group when its name contains "Blast" and starts with M,
			// so CheckForSpecialAdjacent can spread through chains of such pieces.
			if (row + 1 < rows && _matrix[(row + 1), col].Contains("Blast")) {
				if ((_matrix[(row + 1), col][0].ToString() ?? "") == "M") {
					AddIntoList((row + 1), col);
				}
			}

			if (row - 1 >= 0 && _matrix[(row - 1), col].Contains("Blast")) {
				if ((_matrix[(row - 1), col][0].ToString() ?? "") == "M") {
					AddIntoList((row - 1), col);
				}
			}

			if (col + 1 < cols && _matrix[row, (col + 1)].Contains("Blast")) {
				if ((_matrix[row, (col + 1)][0].ToString() ?? "") == "M") {
					AddIntoList(row, (col + 1));
				}
			}

			if (col - 1 >= 0 && _matrix[row, (col - 1)].Contains("Blast")) {
				if ((_matrix[row, (col - 1)][0].ToString() ?? "") == "M") {
					AddIntoList(row, (col - 1));
				}
			}
		}
		//#Adjacency_On_Blast_Checking

		private void GemsMatching(int _row, int _col, string _type) {
			// The colour is the last character of the tapped cell's name and is passed on to every
			// neighbour that is hit. delayCollect restarts at 0 so that the collect animations of
			// this group are staggered from the start.
			_listOfMatchedBlock.Clear();
			isIceDeleted = false;
			_currentColor = _matrix[_row, _col][_matrix[_row, _col].Length - 1].ToString() ?? "";
			delayCollect = 0;
			// A name with no entry in _matching_mapping cannot form a group, so the method returns
			// with the list empty.
			if (!_matching_mapping.ContainsKey(_matrix[_row, _col]))
				return;
			_listOfMatchedBlock.Add(new Block(_row, _col, ""));
			// The list grows while it is walked, which gives a breadth-first flood fill of cells
			// with the same mapping.
			for (int index = 0; index < _listOfMatchedBlock.Count; index++)
			{
				AddAdjacentMatchedBlocks(_listOfMatchedBlock[index].Row, _listOfMatchedBlock[index].Col);
			}

			// A single cell does nothing. A group of two or more takes a move if any are left and
			// blocks touch until the board settles.
			if (_listOfMatchedBlock.Count >= 2)
			{
				canDetectTouch = false;
				if (_type == "Block")
				{
					create_special = false;
					int _point = 0;
					// The group size picks the prize. Five or six cells make a horizontal or
					// vertical rotor with even odds, because ran.Next(1, 3) yields 1 or 2. Seven
					// or eight cells make a bomb, and nine or more make a colour blast named with
					// the group's colour.
					if (_listOfMatchedBlock.Count == 5 || _listOfMatchedBlock.Count == 6)
					{
						panda_game.SetAnimation("std2laugh", 1, false);
						_point = 150;
						create_special = true;
						if (ran.Next(1, 3) == 1)
							_listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock,_row,_col, "Move_Horizontal_Blast", false, ""));
						else
							_listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col,"Move_Vertical_Blast", false, ""));
					}
					else if (_listOfMatchedBlock.Count == 7 || _listOfMatchedBlock.Count == 8)
					{
						panda_game.SetAnimation("std2laugh", 1, false);
						_point = 200;
						create_special = true;
						_listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock,_row,_col, "Move_Bomb_Blast", false, ""));
					}
					else if (_listOfMatchedBlock.Count >= 9)
					{
						panda_game.SetAnimation("std2win", 1, false);
						_point = 300;
						create_special = true;
						_listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock,_row,_col, "Move_Color_Blast_" + _currentColor, false, ""));
					}

					isRearrangementDone = false;
					if (moves > 0)
					{
						moves -= 1;
						if (counter_for_generate_toys < max_counter_for_toys)
						{
							counter_for_generate_toys += 1;
						}
					}

					// Plain groups score (10 + n) * n, so three cells give 39 and four give 56.
					if (_point == 0)
						_point = (10 + _listOfMatchedBlock.Count) * _listOfMatchedBlock.Count;

					listOfMovingScore.Add(new ShowPoints(Vector2(leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight), _point, _matrix[_row, _col]));
					// Neighbours are hit before each cell is blanked. When create_special is set,
					// DeleteBlockFromList skips its own particle effect.
					for (int i = 0; i < _listOfMatchedBlock.Count; i++)
					{
						CheckForAdjacent(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col, _currentColor);
						DeleteBlockFromList(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col, -1, false);
					}
					if (create_special)
					{
						AudioManager.PlaySound("create_special");
					}
					else
					{
						match.PlaySound();
					}
					canSetMoveindexMatrix = true;
				}
				else
				{
					// A tapped non-Block group advances the cat: closed becomes open, and open
					// becomes the plain cat piece.
					if (_matrix[_row, _col] == "Move_Cat_Close")
					{
						_listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Move_Cat_Open", false, ""));
					}
					else if (_matrix[_row, _col] == "Move_Cat_Open")
					{
						_listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Move_Cat", false, ""));
					}
					var _point = (10 + _listOfMatchedBlock.Count) * _listOfMatchedBlock.Count;
					listOfMovingScore.Add(new ShowPoints(Vector2(leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight), _point, _matrix[_row, _col]));
					isRearrangementDone = false;
					if (moves > 0)
					{
						moves -= 1;
						if (counter_for_generate_toys < max_counter_for_toys)
						{
							counter_for_generate_toys += 1;
						}
					}
					for (int i = 0; i < _listOfMatchedBlock.Count; i++)
					{
						// An empty colour is passed here, and no one-character colour suffix
						// equals it, so colour-bound neighbours such as cages, hats or jars are
						// not opened by this group.
						CheckForAdjacent(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col, "");
						DeleteBlockFromList(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col, -1, false);
					}
					canSetMoveindexMatrix = true;
				}
				// comboSound cycles through 1, 2 and 0, so successive groups play Combo1, Combo2
				// and Combo0 and then repeat.
				if (comboSound < 2)
					comboSound += 1;
				else
					comboSound = 0;
				AudioManager.PlaySound("Combo" + comboSound);
			}
			_listOfMatchedBlock.Clear();
		}

		/// <summary>
		/// Hits each of the four direct neighbours that lie on the board.
		/// </summary>
		private void CheckForAdjacent(int row, int col, string _currentColor = "") {
			if (row + 1 < rows)
				BurstAdjacent(row + 1, col,_currentColor);
			if (row - 1 >= 0)
				BurstAdjacent(row - 1, col,_currentColor);
			if (col + 1 < cols)
				BurstAdjacent(row, col + 1, _currentColor);
			if (col - 1 >= 0)
				BurstAdjacent(row, col - 1,_currentColor);
		}

		private void BurstAdjacent(int rowIndex, int colIndex, string _currentColor) {
			string index = _matrix[rowIndex, colIndex];
			int position = -1;

			// A cell already hit during this move is skipped. Most obstacle cases below set this
			// flag, so one match lowers a layered obstacle by one step however many group cells
			// touch it.
			if (_is_adjacent_touch[rowIndex,colIndex]) {
				return;
			}
			// Beach balls, second-stage UFOs and gum at its last stage are removed. They are
			// queued as a collect when they are a level target, and otherwise only an effect
			// plays. Removing a beach ball or a UFO raises its _max_element_in_board count when
			// that key exists.
			if (index == "Move_Beach" || index == "Move_Ufo_Two" || index == "Fixed_Gum") {
				if (ResourcesToCollect(index, out position)) {
					Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, delayCollect));
					if (index == "Move_Beach") {
						if (Instance._max_element_in_board.ContainsKey("Move_Beach") == true)
							Instance._max_element_in_board["Move_Beach"] += 1;
					} else if (index == "Move_Ufo_Two") {
						if (Instance._max_element_in_board.ContainsKey("Move_Ufo_One") == true)
							Instance._max_element_in_board["Move_Ufo_One"] += 1;
					}
				} else {
					if (index == "Move_Beach") {
						Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, rowIndex, colIndex, new int[5] { 11, 12, 13, 14, 11 }));
						if (Instance._max_element_in_board.ContainsKey("Move_Beach") == true)
							Instance._max_element_in_board["Move_Beach"] += 1;
					} else
						this._supernova_particle_effects.Add(new SuperNova_Particle_Effect(index, rowIndex, colIndex, false));
				}
				_matrix[rowIndex, colIndex] = "Blank";
			} else if (index == "Fixed_Brick") {
				brick.PlaySound();
				if (ResourcesToCollect(index, out position)) {
					Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, delayCollect));
				}
				_matrix[rowIndex, colIndex] = "Blank";
				this._supernova_particle_effects.Add(new SuperNova_Particle_Effect(index, rowIndex, colIndex, false));
			} else if (index == "Fixed_Rotor") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				for (int i = 0; i < _listOfRotor.Count; i++) {
					_listOfRotor[i].CheckForAdjacentColor(rowIndex, colIndex, _currentColor, index);
				}
			} else if (index == "Fixed_Bowling") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				for (int i = 0; i < _listOfBowling.Count; i++) {
					if (_listOfBowling[i].CheckForAdjacent(rowIndex, colIndex, _currentColor)) {
						_listOfBowling.RemoveAt(i);
						i--;
					}
				}
			} else if (index == "Fixed_Stack") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				for (int i = 0; i < _listOfStack.Count; i++) {
					if (!_listOfStack[i]._is_adjacent_touch)
						_listOfStack[i].CheckForAdjacent(rowIndex, colIndex, _currentColor);
				}
			} else if (index == "Move_Gum") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Fixed_Gum";
			} else if (index == "Move_Ufo_One") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_ufo_matrix[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Move_Ufo_Two";
                Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect", Vector2(leftGap + colIndex * imageWidth + imageWidth / 2, upperGap + rowIndex * imageHeight + imageHeight / 2)));
            } else if (index == "Fixed_Brick_Layer_One") {
				brick.PlaySound();
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Fixed_Brick";
				_supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, rowIndex, colIndex, new int[] { 15 }));
			} else if (index == "Fixed_Brick_Layer_Two") {
				brick.PlaySound();
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Fixed_Brick_Layer_One";
				_supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, rowIndex, colIndex, new int[] { 15 }));
			} else if (index == "Fixed_Brick_Layer_Three") {
				brick.PlaySound();
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Fixed_Brick_Layer_Two";
				_supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, rowIndex, colIndex, new int[] { 15 }));
			} else if (index == "Fixed_Brick_Layer_Four") {
				brick.PlaySound();
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Fixed_Brick_Layer_Three";
				_supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, rowIndex, colIndex, new int[] { 15 }));
			} else if (index == "Move_Easter_Egg") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, rowIndex, colIndex, new int[] { 48, 49, 50, 51, 50 ,48,50,51 }));
				_matrix[rowIndex, colIndex] = "Move_Chocolate_Egg";
			} else if (index == "Move_Chocolate_Egg") {
				if (Instance._max_element_in_board.ContainsKey("Move_Easter_Egg") == true)
					Instance._max_element_in_board["Move_Easter_Egg"] += 1;

				if (Instance.ResourcesToCollect("Chicken", out int _temp_pos)) {
					Instance._listOfCollect.Add(new Collect(Vector2(leftGap + colIndex * imageWidth + imageWidth / 2, upperGap + rowIndex * imageHeight + imageHeight / 2), _temp_pos, 13, "Chicken", _image_mapping_data["Move_Chocolate_Egg"].scale, 0.0f));
				}
				_supernova_particle_effects.Add(new SuperNova_Particle_Effect(1, rowIndex, colIndex, new int[] { 52, 53, 54, 52, 54, 54, 52, 54 }));
				_matrix[rowIndex, colIndex] = "Blank";
			} else if (index == "Move_Pumpkin_One") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Move_Pumpkin_Two";
                Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect", Vector2(leftGap + colIndex * imageWidth + imageWidth / 2, upperGap + rowIndex * imageHeight + imageHeight / 2)));
            } else if (index == "Move_Pumpkin_Two") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				_matrix[rowIndex, colIndex] = "Move_Pumpkin_Three";
                Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect", Vector2(leftGap + colIndex * imageWidth + imageWidth / 2, upperGap + rowIndex * imageHeight + imageHeight / 2)));
            } else if (index == "Move_Pumpkin_Three") {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				if (ResourcesToCollect("Pearl", out position)) {
					Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, 13, "Pearl", 0.67f, delayCollect));
				}

				if (Instance._max_element_in_board.ContainsKey("Move_Pumpkin_One") == true)
					Instance._max_element_in_board["Move_Pumpkin_One"] += 1;

				Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect", Vector2(leftGap + colIndex * imageWidth + imageWidth / 2, upperGap + rowIndex * imageHeight + imageHeight / 2)));
				_matrix[rowIndex, colIndex] = "Blank";
			} else if (index.Contains("Cage")) {
				this._is_adjacent_touch[rowIndex, colIndex] = true;
				if ((index[index.Length - 1].ToString() ?? "") == _currentColor) {
					Instance.ice.PlaySound();
					if (this.ResourcesToCollect("Cage", out position)) 
						Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, delayCollect));
					this._xml_animations.Add(new Xml_Animation(rowIndex, colIndex, "iron_cage_explode_animation_", true, false));
					_matrix[rowIndex, colIndex] = "Move_Block" + index[index.Length - 1].ToString();
				}
			} else if (index.Contains("Fixed_Brick_Block")) {
				colored_brick.PlaySound();
				if ((index[index.Length - 1].ToString() ?? "") == _currentColor) {
					if (ResourcesToCollect("Colored_Brick", out position)) 
						Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, 13, Instance._image_mapping_data[index].image_name, Instance._image_mapping_data[index].scale, delayCollect));
					// Effect frames start at 60 and step by 5 per colour, so colour 3 gives 70 and
					// frames 70 to 74. The colour check above comes first, so an empty colour
					// never reaches the conversion.
					int _point = 60 + (Convert.ToInt32(_currentColor) - 1) * 5;
					_supernova_particle_effects.Add(new SuperNova_Particle_Effect(3, rowIndex, colIndex, new int[] { _point, _point + 4, _point + 2, _point + 3, _point + 4, _point + 1, _point + 4, _point + 4 }));
					_matrix[rowIndex, colIndex] = "Blank";
				}
			} else if (index.Contains("Move_Hat")) {
				colored_brick.PlaySound();
				_is_adjacent_touch[rowIndex, colIndex] = true;
				if ((index[index.Length - 1].ToString() ?? "") == _currentColor) {
                    Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(index, rowIndex, colIndex, false));
					if (ResourcesToCollect("Hat", out position)) {
						Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, delayCollect, true));
					}

					AssignRandomValue(rowIndex, colIndex);
				}
			} else if (index.Contains("Move_Jar")) {
				_is_adjacent_touch[rowIndex, colIndex] = true;
				if ((index[index.Length - 1].ToString() ?? "") == _currentColor) {
					if (ResourcesToCollect("Jar", out position)) 
						Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, 13, _image_mapping_data[index].image_name, _image_mapping_data[index].scale, delayCollect));

					_matrix[rowIndex, colIndex] = "Blank";
				}
			} else if (index.Contains("Fly")) {
				this._is_adjacent_touch[rowIndex, colIndex] = true;
				if (index.Contains("L")) {
					if ((index[index.Length - 1].ToString() ?? "") == _currentColor) {
						_matrix[rowIndex, colIndex] = index.Replace("_Lock", "");
					}
				} else {
					if ((index[index.Length - 1].ToString() ?? "") == _currentColor) {
						if (ResourcesToCollect("ButterFly", out position)) 
							Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, 13, Instance._image_mapping_data[index].image_name, Instance._image_mapping_data[index].scale, delayCollect));
						_matrix[rowIndex, colIndex] = "Blank";
					}
				}
			} else if (index.Contains("Shell")) {
				this._is_adjacent_touch[rowIndex, colIndex] = true;
				if (index == "Move_Shell") {
					_matrix[rowIndex, colIndex] = "Move_Shell" + _currentColor;
				} else {
					if ((index[index.Length - 1].ToString() ?? "") == _currentColor) {
						if (ResourcesToCollect("Shell", out position)) 
							Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, position, 13, Instance._image_mapping_data[index].image_name, Instance._image_mapping_data[index].scale, delayCollect));
						_matrix[rowIndex, colIndex] = "Blank";
					}
				}
			}
			// Every fixed item is told about the hit, whatever the cell held.
			for (int i = 0; i < _list_of_fixed_items.Count; i++) {
				_list_of_fixed_items[i].CheckForAdjacentColor(rowIndex, colIndex, _currentColor, index);
			}
		}

		//#SpecialItems_Generation

		public void Generate_Beach_Ball(int row, int col) {
			// Keeps drawing random cells until _generated_ball reaches 3, and places a beach ball
			// only on cells that CheckSimpleBlock accepts. The counter is shared with the other
			// generators and is not reset here.
			if (_generated_ball < 3) {
				int _temp_row = ran.Next(0, rows);
				int _temp_col = ran.Next(0, cols);
				if (CheckSimpleBlock(_temp_row, _temp_col)) {
					_matrix[_temp_row, _temp_col] = "Move_Beach";
					_generated_ball++;
				}
				Generate_Beach_Ball(row, col);
			}
		}

		public void Generate_Toy(int row, int col) {
			// Places one Move_Toy_One, never in the bottom row, and builds its border with
			// Add_Border.
			if (_generated_ball < 1) {
				int _temp_row = ran.Next(0, rows);
				int _temp_col = ran.Next(0, cols);
				if (CheckSimpleBlock(_temp_row, _temp_col) && _temp_row < rows - 1) {
					_matrix[_temp_row, _temp_col] = "Move_Toy_One";
					_generated_ball++;
					Add_Border(_temp_row, _temp_col);
				}
				Generate_Toy(row, col);
			}
		}

		public void Generate_Bubble(int row, int col) {
			// firstNewBubble marks where this call's bubbles begin, so only those bubbles get a
			// tween below.
			int firstNewBubble = items_to_shoot.Count;
			for (int i = row - 1; i <= row + 1; i++) {
				for (int j = col - 1; j <= col + 1; j++) {
					if (i >= 0 && i < rows && j >= 0 && j < cols) {
						// A cell of the 3 by 3 square around (row, col), centre included, gets a
						// bubble when it holds a movable piece, is blank, or is a brick or ice.
						// Every bubble starts at the centre cell's position.
						if ((_matrix[i, j][0].ToString() ?? "") == "M" || _matrix[i, j] == "Blank" || _matrix[i, j].Contains("Brick") || _matrix[i, j] == "Fixed_Ice") {
							items_to_shoot.Add(new Bubble_Shoot() { row = i, col = j, comlpete=new OnComlpete(), _position = new TweenObject() { Location = Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2), Equation = TweenEquations.easeInBack } });
							_generated_ball++;
						}
					}
				}
			}

			for (int i = firstNewBubble; i < items_to_shoot.Count; i++) {
				// Each new bubble flies from the centre to its own cell in 0.3 s with easeInBack,
				// and its comlpete callback is attached to the tween.
				Tween.to(items_to_shoot[i]._position, 2, 0.3f).ease(TweenEquations.easeInBack).target(leftGap + items_to_shoot[i].col * imageWidth + imageWidth / 2, upperGap + items_to_shoot[i].row * imageHeight + imageHeight / 2).start(screenManager.tweenManager).setCallback(items_to_shoot[i].comlpete);
			}
			AudioManager.PlaySound("BubbleCrush");
		}

		public void Generate_Egg(int row, int col) {
			// Uses the same draw loop as the beach ball, placing up to four Easter eggs.
			if (_generated_ball < 4) {
				int _temp_row = ran.Next(0, rows);
				int _temp_col = ran.Next(0, cols);
				if (CheckSimpleBlock(_temp_row, _temp_col)) {
					_matrix[_temp_row, _temp_col] = "Move_Easter_Egg";
					_generated_ball++;
				}
				Generate_Egg(row, col);
			}
		}

		//#SpecialItems_Generation

		public void AssignRandomValue(int rowIndex, int colIndex) {
			// ran.Next(1, 13) yields 1 to 12, and 1 falls to the default, so a coloured brick
			// comes out on 1 or 12. Roll 9 makes a bomb block with 8 to 14 moves, and roll 11
			// below level 151 rolls again.
			switch (ran.Next(1, 13)) {
				case 2: {
						_matrix[rowIndex, colIndex] = "Move_Beach";
						break;
					}
				case 3: {
						_matrix[rowIndex, colIndex] = "Fixed_Brick";
						break;
					}
				case 4: {
                        _matrix[rowIndex, colIndex] = "Fixed_Brick_Layer_One";
                        break;
					}
				case 5: {
						_matrix[rowIndex, colIndex] = "Move_Pig_Bank";
						break;
					}
				case 6: {
						_matrix[rowIndex, colIndex] = "Move_Horizontal_Blast";
						break;
					}
				case 7: {
						_matrix[rowIndex, colIndex] = "Move_Vertical_Blast";
						break;
					}
				case 8: {
						_matrix[rowIndex, colIndex] = "Move_Bomb_Blast";
						break;
					}
				case 9: {
						_matrix[rowIndex, colIndex] = "Move_Block_Bmb" + ReturnBlockIndexforInitialBlocks().ToString();
						_bombMovesMatrix[rowIndex, colIndex] = ran.Next(8, 15);
						break;
					}
				case 10: {
						_matrix[rowIndex, colIndex] = "Fixed_Cage1_Block" + ReturnBlockIndexforInitialBlocks().ToString();
						break;
					}
				case 11: {
						if (levelNumber < 151)
							AssignRandomValue(rowIndex, colIndex);
						else
							_matrix[rowIndex, colIndex] = "Move_Easter_Egg";
						break;
					}
				case 12: {
						_matrix[rowIndex, colIndex] = "Fixed_Brick_Block" + ReturnBlockIndexforInitialBlocks().ToString();
						break;
					}
				default: {
						_matrix[rowIndex, colIndex] = "Fixed_Brick_Block" + ReturnBlockIndexforInitialBlocks().ToString();
						break;
					}
			}
		}

		private int ReturnBlockIndexforInitialBlocks() {
			return block_indexes[ran.Next(0, block_indexes.Count)];
		}
		private int Return_Index_For_Crystal(int current_index) {
			// Draws again until the index differs from current_index.
			int new_index = _crystal_indexes[ran.Next(0, _crystal_indexes.Count)];
			if (new_index == current_index) {
				return Return_Index_For_Crystal(current_index);
			}
			return new_index;
		}
		/// <summary>
		/// Blanks a cell and resets its bomb counter to -1. A cell type that is a level target is
		/// queued as a collect. The particle effect plays only outside power blasts and when no
		/// special piece is being created, and bomb blocks ("Bmb") get their own animation instead.
		/// </summary>
		private void DeleteBlockFromList(int _row, int _col, int delay = -1, bool is_power_blast = false,bool isToy = true) {            
			string _type = _matrix[_row,_col];
			if (ResourcesToCollect(_type, out int t_pos)) {
				Instance._listOfCollect.Add(new Collect(_row, _col, t_pos, delayCollect));
				if (!is_power_blast && !create_special) {
					_supernova_particle_effects.Add(new SuperNova_Particle_Effect(_type, _row, _col, false));
				}
				_matrix[_row, _col] = "Blank";
				this._bombMovesMatrix[_row,_col] = -1;
			} else {
				if (!is_power_blast && !create_special) {
					if (_type.Contains("Bmb"))
						_xml_animations.Add(new Xml_Animation(_row, _col, "move_bomb_small", true, false));
					else
						_supernova_particle_effects.Add(new SuperNova_Particle_Effect(_type, _row, _col, false));
				}
				_matrix[_row, _col] = "Blank";
				this._bombMovesMatrix[_row, _col] = -1;
			}

			// A bubble over the cell pops when isToy is true and is collected if Bubble is a
			// target.
			if (this._Bubble_matrix[_row, _col] && isToy) {		
                if (ResourcesToCollect("Bubble", out t_pos)) {
                    Instance._listOfCollect.Add(new Collect(_row, _col, t_pos, 13, "Bubble", _image_mapping_data["Bubble"].scale, delayCollect));
                }
                _xml_animations.Add(new Xml_Animation(_row, _col, "bubble", true, false));
				_Bubble_matrix[_row, _col] = false;
				AudioManager.PlaySound("BubbleCrush");
			}


			// With the default delay, delayCollect steps through 0 to 5 and wraps to 0, which
			// staggers successive collects.
			if (delay == -1) {
				delayCollect++;
				if (delayCollect > 5)
					delayCollect = 0;
			}
		}

		/// <summary>
		/// Returns the position of the first target whose Index equals the name, or returns false
		/// with -1.
		/// </summary>
		public bool ResourcesToCollect(string index, out int _pos) {
			_pos = -1;
			for (int i = 0; i < Instance._list_of_target.Count; i++) {
				if (index == Instance._list_of_target[i].Index) {
					_pos = i;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Compares the cell's mapped value with each on-board neighbour that has a mapping. The
		/// cell itself is a mapped one, because the flood fills seed only mapped cells and add only
		/// mapped neighbours.
		/// </summary>
		private void AddAdjacentMatchedBlocks(int row, int col) {
			if (row + 1 < rows && _matching_mapping.ContainsKey(_matrix[(row + 1), col])) {
				if (_matching_mapping[_matrix[row, col]] == _matching_mapping[_matrix[(row + 1), col]])
					AddIntoList((row + 1), col);
			}

			if (row - 1 >= 0 && _matching_mapping.ContainsKey(_matrix[(row - 1), col])) {
				if (_matching_mapping[_matrix[row, col]] == _matching_mapping[_matrix[(row - 1), col]])
					AddIntoList((row - 1), col);
			}

			if (col + 1 < cols && _matching_mapping.ContainsKey(_matrix[row, (col + 1)])) {
				if (_matching_mapping[_matrix[row, col]] == _matching_mapping[_matrix[row, (col + 1)]])
					AddIntoList(row, (col + 1));
			}

			if (col - 1 >= 0 && _matching_mapping.ContainsKey(_matrix[row, (col - 1)])) {
				if (_matching_mapping[_matrix[row, col]] == _matching_mapping[_matrix[row, (col - 1)]])
					AddIntoList(row, (col - 1));
			}
		}

		/// <summary>
		/// Keeps the list free of duplicates, which ends the flood fills once a group stops
		/// growing.
		/// </summary>
		private void AddIntoList(int i, int j) {
			if (!IsInMatchedBlocks(i, j))
				_listOfMatchedBlock.Add(new Block(i, j, ""));
		}

		public bool IsInMatchedBlocks(int row, int col) {
			for (int i = 0; i < _listOfMatchedBlock.Count; i++) {
				if (row == _listOfMatchedBlock[i].Row && col == _listOfMatchedBlock[i].Col) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Linear scan for a queued merged power on the cell.
		/// </summary>
		public bool IsInMergedAction(int row, int col) {
			for (int i = 0; i < _list_Of_Merge_Power.Count; i++)
				if (row == _list_Of_Merge_Power[i].Row && col == _list_Of_Merge_Power[i].Col)
					return true;
			return false;
		}

		//#MovementOFGemsMatching

		private void MovementOfGems(GameTime gametime) {
			// Runs only after a match has set canSetMoveindexMatrix and every queue of specials,
			// new blocks, merges, colour blasts and animations is empty. The flag is then cleared
			// so that SetMoveIndexMatrix runs once per match. Clearing _is_adjacent_touch and the
			// stack and bowling flags lets the next move hit those cells again.
			if (canSetMoveindexMatrix && _listOfSpecialCreate.Count == 0 && _list_of_new_created_blocks.Count == 0 && _list_Of_Merge_Power.Count == 0 && _list_of_color_blast.Count == 0 && _xml_animations_to_complete.Count == 0) {

				for (int i = 0; i < rows; i++) {
					for (int j = 0; j < cols; j++) {
						_block_type_matrix[i, j] = "";
						_is_adjacent_touch[i, j] = false;
						for (int k = 0; k < _listOfStack.Count; k++) {
							_listOfStack[k]._is_adjacent_touch = false;
						}

						for (int k = 0; k < _listOfBowling.Count; k++) {
							_listOfBowling[k].is_adjacent_touch = false;
						}
					}
				}
				canSetMoveindexMatrix = false;
				SetMoveIndexMatrix(gametime);
			}
		}
	}
}
