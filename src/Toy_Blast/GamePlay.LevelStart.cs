/*
 * Prepares the GamePlay screen for a level and handles a failed game. CreateImageMapping fills
 * _image_mapping_data, keyed by board element names, with a sprite name, texture index and draw
 * scale, and fills _matching_mapping with numeric groups for some of those keys. ReInitialize
 * resets flags, counters and collections, then rebuilds the level in a fixed order: it loads the
 * level data, builds the matrices, restarts the intro tween and places any boosters chosen on the
 * level page. It then checks for matches, reads borders and counts targets. FailedGame switches to
 * the summary screen as a loss, and GetActualLevelNUmber turns two level tables into
 * comma-separated strings.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace Toy_Blast
{
	sealed partial class GamePlay : Shared.GameScreen
	{
		/// <summary>
		/// Adds one entry per board element name. Each key appears only once here, so calling this
		/// again without clearing the collections would add every key a second time. Keys ending in
		/// 1 to 6 take their colour from _blocks_color[0] to _blocks_color[5], so Move_Block3 maps
		/// to _blocks_color[2]. Every entry uses texture index 13 except the coin entries further
		/// down.
		/// </summary>
		private void CreateImageMapping()
		{
			Add_Data_To_Image_Mapping("Move_Block1", _blocks_color[0], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block2", _blocks_color[1], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block3", _blocks_color[2], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block4", _blocks_color[3], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block5", _blocks_color[4], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block6", _blocks_color[5], 13, 0.66f);

			// Crystal blocks prefix the colour name, so Move_Block_Crystal2 gets "Crystal_" +
			// _blocks_color[1], drawn at the same 0.66 scale as plain blocks.
			Add_Data_To_Image_Mapping("Move_Block_Crystal1", "Crystal_" + _blocks_color[0], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Crystal2", "Crystal_" + _blocks_color[1], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Crystal3", "Crystal_" + _blocks_color[2], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Crystal4", "Crystal_" + _blocks_color[3], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Crystal5", "Crystal_" + _blocks_color[4], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Crystal6", "Crystal_" + _blocks_color[5], 13, 0.66f);

			// Hats use a slightly smaller 0.65 scale than blocks; pins below are drawn at full
			// size.
			Add_Data_To_Image_Mapping("Move_Hat1", "Hat_" + _blocks_color[0], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Hat2", "Hat_" + _blocks_color[1], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Hat3", "Hat_" + _blocks_color[2], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Hat4", "Hat_" + _blocks_color[3], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Hat5", "Hat_" + _blocks_color[4], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Hat6", "Hat_" + _blocks_color[5], 13, 0.65f);

			Add_Data_To_Image_Mapping("Bowling_Pin1", "Pin_" + _blocks_color[0], 13, 1f);
			Add_Data_To_Image_Mapping("Bowling_Pin2", "Pin_" + _blocks_color[1], 13, 1f);
			Add_Data_To_Image_Mapping("Bowling_Pin3", "Pin_" + _blocks_color[2], 13, 1f);
			Add_Data_To_Image_Mapping("Bowling_Pin4", "Pin_" + _blocks_color[3], 13, 1f);
			Add_Data_To_Image_Mapping("Bowling_Pin5", "Pin_" + _blocks_color[4], 13, 1f);
			Add_Data_To_Image_Mapping("Bowling_Pin6", "Pin_" + _blocks_color[5], 13, 1f);

			Add_Data_To_Image_Mapping("Colored_Bowling_Pin", "Colored_Bowling_Pin", 13, 1f);
			// Move and Fixed colour blasts share the same "Cube_" image and 0.52 scale; only the
			// key differs.
			Add_Data_To_Image_Mapping("Move_Color_Blast_1", "Cube_" + _blocks_color[0], 13, 0.52f);
			Add_Data_To_Image_Mapping("Move_Color_Blast_2", "Cube_" + _blocks_color[1], 13, 0.52f);
			Add_Data_To_Image_Mapping("Move_Color_Blast_3", "Cube_" + _blocks_color[2], 13, 0.52f);
			Add_Data_To_Image_Mapping("Move_Color_Blast_4", "Cube_" + _blocks_color[3], 13, 0.52f);
			Add_Data_To_Image_Mapping("Move_Color_Blast_5", "Cube_" + _blocks_color[4], 13, 0.52f);
			Add_Data_To_Image_Mapping("Move_Color_Blast_6", "Cube_" + _blocks_color[5], 13, 0.52f);

			Add_Data_To_Image_Mapping("Fixed_Color_Blast_1", "Cube_" + _blocks_color[0], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Color_Blast_2", "Cube_" + _blocks_color[1], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Color_Blast_3", "Cube_" + _blocks_color[2], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Color_Blast_4", "Cube_" + _blocks_color[3], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Color_Blast_5", "Cube_" + _blocks_color[4], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Color_Blast_6", "Cube_" + _blocks_color[5], 13, 0.52f);

			// Jars follow the same Move/Fixed pattern with an identical image and a 0.7 scale.
			Add_Data_To_Image_Mapping("Move_Jar1", "Jar_" + _blocks_color[0], 13, 0.7f);
			Add_Data_To_Image_Mapping("Move_Jar2", "Jar_" + _blocks_color[1], 13, 0.7f);
			Add_Data_To_Image_Mapping("Move_Jar3", "Jar_" + _blocks_color[2], 13, 0.7f);
			Add_Data_To_Image_Mapping("Move_Jar4", "Jar_" + _blocks_color[3], 13, 0.7f);
			Add_Data_To_Image_Mapping("Move_Jar5", "Jar_" + _blocks_color[4], 13, 0.7f);
			Add_Data_To_Image_Mapping("Move_Jar6", "Jar_" + _blocks_color[5], 13, 0.7f);

			Add_Data_To_Image_Mapping("Fixed_Jar1", "Jar_" + _blocks_color[0], 13, 0.7f);
			Add_Data_To_Image_Mapping("Fixed_Jar2", "Jar_" + _blocks_color[1], 13, 0.7f);
			Add_Data_To_Image_Mapping("Fixed_Jar3", "Jar_" + _blocks_color[2], 13, 0.7f);
			Add_Data_To_Image_Mapping("Fixed_Jar4", "Jar_" + _blocks_color[3], 13, 0.7f);
			Add_Data_To_Image_Mapping("Fixed_Jar5", "Jar_" + _blocks_color[4], 13, 0.7f);
			Add_Data_To_Image_Mapping("Fixed_Jar6", "Jar_" + _blocks_color[5], 13, 0.7f);

			Add_Data_To_Image_Mapping("Move_Fly1", "ButterFly_" + _blocks_color[0], 13, 0.94f);
			Add_Data_To_Image_Mapping("Move_Fly2", "ButterFly_" + _blocks_color[1], 13, 0.94f);
			Add_Data_To_Image_Mapping("Move_Fly3", "ButterFly_" + _blocks_color[2], 13, 0.94f);
			Add_Data_To_Image_Mapping("Move_Fly4", "ButterFly_" + _blocks_color[3], 13, 0.94f);
			Add_Data_To_Image_Mapping("Move_Fly5", "ButterFly_" + _blocks_color[4], 13, 0.94f);
			Add_Data_To_Image_Mapping("Move_Fly6", "ButterFly_" + _blocks_color[5], 13, 0.94f);

			// Caged butterflies use the "Cage_ButterFly_" prefix at 0.93, just under the 0.94 of
			// free butterflies.
			Add_Data_To_Image_Mapping("Move_Fly_Lock1", "Cage_ButterFly_" + _blocks_color[0], 13, 0.93f);
			Add_Data_To_Image_Mapping("Move_Fly_Lock2", "Cage_ButterFly_" + _blocks_color[1], 13, 0.93f);
			Add_Data_To_Image_Mapping("Move_Fly_Lock3", "Cage_ButterFly_" + _blocks_color[2], 13, 0.93f);
			Add_Data_To_Image_Mapping("Move_Fly_Lock4", "Cage_ButterFly_" + _blocks_color[3], 13, 0.93f);
			Add_Data_To_Image_Mapping("Move_Fly_Lock5", "Cage_ButterFly_" + _blocks_color[4], 13, 0.93f);
			Add_Data_To_Image_Mapping("Move_Fly_Lock6", "Cage_ButterFly_" + _blocks_color[5], 13, 0.93f);

			// These keys reuse the plain colour image, but at 0.52 rather than the 0.66 used for
			// Move_Block keys.
			Add_Data_To_Image_Mapping("Fixed_Cage1_Block1", _blocks_color[0], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Cage1_Block2", _blocks_color[1], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Cage1_Block3", _blocks_color[2], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Cage1_Block4", _blocks_color[3], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Cage1_Block5", _blocks_color[4], 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Cage1_Block6", _blocks_color[5], 13, 0.52f);

			Add_Data_To_Image_Mapping("Move_Horizontal_Blast", "Horizontal", 13, 0.6f);
			Add_Data_To_Image_Mapping("Move_Vertical_Blast", "Vertical", 13, 0.6f);
			// The moving bomb is drawn at 0.6, while Fixed_Bomb_Blast below uses 0.5. The
			// horizontal and vertical images are the same size in both forms.
			Add_Data_To_Image_Mapping("Move_Bomb_Blast", "Bomb", 13, 0.6f);
			Add_Data_To_Image_Mapping("H_V_Blast", "Rotor", 13, 1f);

			Add_Data_To_Image_Mapping("Fixed_Horizontal_Blast", "Horizontal", 13, 0.6f);
			Add_Data_To_Image_Mapping("Fixed_Vertical_Blast", "Vertical", 13, 0.6f);
			Add_Data_To_Image_Mapping("Fixed_Bomb_Blast", "Bomb", 13, 0.5f);

			Add_Data_To_Image_Mapping("Move_Toy_One", "Toy_One", 13, 0.5f);
			Add_Data_To_Image_Mapping("Move_Toy_Two", "Toy_Two", 13, 0.5f);
			Add_Data_To_Image_Mapping("Move_Toy_Three", "Toy_Three", 13, 0.5f);
			Add_Data_To_Image_Mapping("Move_Toy_Four", "Toy_Four", 13, 0.5f);
			// Move_Toy_Five uses the LaunchPad_2 image at 0.6 and has no Fixed counterpart, unlike
			// toys one to four.
			Add_Data_To_Image_Mapping("Move_Toy_Five", "LaunchPad_2", 13, 0.6f);

			// Fixed toys are drawn at 0.45, smaller than the 0.5 of their moving forms.
			Add_Data_To_Image_Mapping("Fixed_Toy_One", "Toy_One", 13, 0.45f);
			Add_Data_To_Image_Mapping("Fixed_Toy_Two", "Toy_Two", 13, 0.45f);
			Add_Data_To_Image_Mapping("Fixed_Toy_Three", "Toy_Three", 13, 0.45f);
			Add_Data_To_Image_Mapping("Fixed_Toy_Four", "Toy_Four", 13, 0.45f);

			// Bmb blocks share the plain colour image and scale with Move_Block keys, so they look
			// the same through this table.
			Add_Data_To_Image_Mapping("Move_Block_Bmb1", _blocks_color[0], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Bmb2", _blocks_color[1], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Bmb3", _blocks_color[2], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Bmb4", _blocks_color[3], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Bmb5", _blocks_color[4], 13, 0.66f);
			Add_Data_To_Image_Mapping("Move_Block_Bmb6", _blocks_color[5], 13, 0.66f);

			Add_Data_To_Image_Mapping("Collect_Color_Blast", "Collect_Color_Blast", 13, 1f);
			Add_Data_To_Image_Mapping("Move_Soap", "Soap", 13, 0.92f);
			Add_Data_To_Image_Mapping("ButterFly", "ButterFly", 13, 1f);
			Add_Data_To_Image_Mapping("Move_Ginger", "Gingerbread", 13, 1f);
			Add_Data_To_Image_Mapping("Move_Crab", "Crab", 13, 0.84f);
			Add_Data_To_Image_Mapping("Fixed_Crab", "Crab", 13, 0.84f);
			Add_Data_To_Image_Mapping("Move_Beach", "Beach_Ball", 13, 0.6f);
			Add_Data_To_Image_Mapping("Fixed_Beach", "Beach_Ball", 13, 0.6f);
			Add_Data_To_Image_Mapping("Bubble", "Bubble", 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Metal", "metal_brick", 13, 0.8f);
			Add_Data_To_Image_Mapping("Colored_Brick", "Colored_Brick", 13, 1f);

			Add_Data_To_Image_Mapping("Cage", "Cage", 13, 0.42f);
			Add_Data_To_Image_Mapping("Fixed_Ice", "Ice", 13, 0.59f);
			Add_Data_To_Image_Mapping("Fixed_Toaster", "Toaster", 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Igloo", "Igloo", 13, 0.51f);


			// The colour name comes first here, so _blocks_color[0] yields _blocks_color[0] +
			// "_Brick".
			Add_Data_To_Image_Mapping("Fixed_Brick_Block1", _blocks_color[0] + "_Brick", 13, 0.63f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Block2", _blocks_color[1] + "_Brick", 13, 0.63f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Block3", _blocks_color[2] + "_Brick", 13, 0.63f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Block4", _blocks_color[3] + "_Brick", 13, 0.63f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Block5", _blocks_color[4] + "_Brick", 13, 0.63f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Block6", _blocks_color[5] + "_Brick", 13, 0.63f);

			Add_Data_To_Image_Mapping("Move_Ufo_One", "ufo_1", 13, 0.8f);
			Add_Data_To_Image_Mapping("Move_Ufo_Two", "ufo_2", 13, 0.8f);

			// Fixed_Toaster above and these six coloured toasters are separate keys with different
			// images.
			Add_Data_To_Image_Mapping("Fixed_Toaster1", "Toaster_" + _blocks_color[0], 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Toaster2", "Toaster_" + _blocks_color[1], 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Toaster3", "Toaster_" + _blocks_color[2], 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Toaster4", "Toaster_" + _blocks_color[3], 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Toaster5", "Toaster_" + _blocks_color[4], 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Toaster6", "Toaster_" + _blocks_color[5], 13, 1f);
			Add_Data_To_Image_Mapping("Move_Shell1", "Shell_" + _blocks_color[0], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Shell2", "Shell_" + _blocks_color[1], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Shell3", "Shell_" + _blocks_color[2], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Shell4", "Shell_" + _blocks_color[3], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Shell5", "Shell_" + _blocks_color[4], 13, 0.65f);
			Add_Data_To_Image_Mapping("Move_Shell6", "Shell_" + _blocks_color[5], 13, 0.65f);

			// Move_Shell without a digit is its own key with the uncoloured "Shell" image.
			Add_Data_To_Image_Mapping("Move_Shell", "Shell", 13, 0.65f);

			Add_Data_To_Image_Mapping("Fixed_Brick", "Brick", 13, 0.58f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Layer_One", "Brick_Layer_One", 13, 0.58f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Layer_Two", "Brick_Layer_Two", 13, 0.58f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Layer_Three", "Brick_Layer_Three", 13, 0.58f);
			Add_Data_To_Image_Mapping("Fixed_Brick_Layer_Four", "Brick_Layer_Four", 13, 0.58f);

			Add_Data_To_Image_Mapping("Move_Pig_Bank", "Pig_Bank", 13, 0.52f);
			Add_Data_To_Image_Mapping("Fixed_Pig_Bank", "Pig_Bank", 13, 0.52f);
			Add_Data_To_Image_Mapping("Move_Thief_Pig", "Thief_Pig", 13, 0.57f);
			Add_Data_To_Image_Mapping("Fixed_Thief_Pig", "Thief_Pig", 13, 0.57f);

			Add_Data_To_Image_Mapping("Five_Colored_Rotor", "Five_Colored_Rotor", 13, 1f);
			Add_Data_To_Image_Mapping("Six_Colored_Rotor", "Six_Colored_Rotor", 13, 1f);
			Add_Data_To_Image_Mapping("Four_Colored_Rotor", "Four_Colored_Rotor", 13, 1f);

			Add_Data_To_Image_Mapping("Hat", "Hat", 13, 1f);

			Add_Data_To_Image_Mapping("Jar", "Jar", 13, 1f);
			Add_Data_To_Image_Mapping("Tube", "Tube", 13, 1f);
			Add_Data_To_Image_Mapping("Crystal", "Crystal", 13, 1f);
			// Fixed_Rotor_Bubble reuses the "Bubble" image at full size, while the Bubble key
			// draws it at 0.52.
			Add_Data_To_Image_Mapping("Fixed_Rotor_Bubble", "Bubble", 13, 1f);

			Add_Data_To_Image_Mapping("Move_Easter_Egg", "Easter_Egg", 13, 0.6f);
			Add_Data_To_Image_Mapping("Fixed_Easter_Egg", "Easter_Egg", 13, 0.6f);
			Add_Data_To_Image_Mapping("Move_Chocolate_Egg", "Chocolate_Egg", 13, 0.6f);

			Add_Data_To_Image_Mapping("Fixed_Pumpkin_One", "Pumpkin_1", 13, 0.53f);
			// The fixed pumpkin is drawn at 0.53, the moving ones at 0.57.
			Add_Data_To_Image_Mapping("Move_Pumpkin_One", "Pumpkin_1", 13, 0.57f);
			Add_Data_To_Image_Mapping("Move_Pumpkin_Two", "Pumpkin_2", 13, 0.57f);
			Add_Data_To_Image_Mapping("Move_Pumpkin_Three", "Pumpkin_3", 13, 0.57f);

			// Bowling_Pin, with no digit, maps to a different image from the coloured Bowling_Pin1
			// to 6 keys.
			Add_Data_To_Image_Mapping("Bowling_Pin", "brownie_plate_goal", 13, 0.5f);
			Add_Data_To_Image_Mapping("Toast", "Toast", 13, 1f);

			Add_Data_To_Image_Mapping("Move_Cat_Close", "Cat_Close_Box", 13, 0.5f);
			Add_Data_To_Image_Mapping("Move_Cat_Open", "Cat_Open_Box", 13, 0.5f);
			Add_Data_To_Image_Mapping("Move_Cat", "Cat", 13, 0.5f);

			Add_Data_To_Image_Mapping("Fixed_Canon_One", "Cannon_1", 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Canon_Two", "Cannon_2", 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Canon_Three", "Cannon_3", 13, 1f);

			// The coin entries are the only ones with texture index 5 and scale 0.32.
			Add_Data_To_Image_Mapping("Fixed_Coin_One", "full_ice", 5, 0.32f);
			Add_Data_To_Image_Mapping("Fixed_Coin_Two", "half_ice_with_coin", 5, 0.32f);
			Add_Data_To_Image_Mapping("Fixed_Coin_Three", "little_ice_with_coin", 5, 0.32f);
			Add_Data_To_Image_Mapping("Fixed_Coin_Four", "fly_coin_1", 5, 0.32f);

			Add_Data_To_Image_Mapping("Move_Gum", "Chewing_Gum_Wrapper", 13, 0.3f);
			Add_Data_To_Image_Mapping("Fixed_Gum", "Chewing_Gum", 13, 0.35f);

			Add_Data_To_Image_Mapping("Fixed_Ring_One", "full_buried", 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Ring_Two", "half_buried_with_ring", 13, 1f);
			Add_Data_To_Image_Mapping("Fixed_Ring_Three", "little_buried_with_ring", 13, 1f);
			Add_Data_To_Image_Mapping("Ring", "target_ring", 13, 1f);

			Add_Data_To_Image_Mapping("Move_Duck_Yes", "Duck_Yes", 13, 1f);
			Add_Data_To_Image_Mapping("Move_Duck_No", "Duck_No", 13, 1f);
			Add_Data_To_Image_Mapping("Move_Duck", "Duck", 13, 1f);

			Add_Data_To_Image_Mapping("Box_Teddy", "Box_Teddy", 13, 1f);
			Add_Data_To_Image_Mapping("Move_Teddy", "jellyfish_pink", 13, 0.4f);
			Add_Data_To_Image_Mapping("Move_Teddy_Box", "jar_pink", 13, 0.53f);

			// Plain, Bmb and Crystal blocks of the same colour get the same number from 1 to 6, so
			// Move_Block2, Move_Block_Bmb2 and Move_Block_Crystal2 all hold 2. Any comparison of
			// these values treats them as equal.
			_matching_mapping.Add("Move_Block1", 1);
			_matching_mapping.Add("Move_Block2", 2);
			_matching_mapping.Add("Move_Block3", 3);
			_matching_mapping.Add("Move_Block4", 4);
			_matching_mapping.Add("Move_Block5", 5);
			_matching_mapping.Add("Move_Block6", 6);
			_matching_mapping.Add("Move_Block_Bmb1", 1);
			_matching_mapping.Add("Move_Block_Bmb2", 2);
			_matching_mapping.Add("Move_Block_Bmb3", 3);
			_matching_mapping.Add("Move_Block_Bmb4", 4);
			_matching_mapping.Add("Move_Block_Bmb5", 5);
			_matching_mapping.Add("Move_Block_Bmb6", 6);

			_matching_mapping.Add("Move_Block_Crystal1", 1);
			_matching_mapping.Add("Move_Block_Crystal2", 2);
			_matching_mapping.Add("Move_Block_Crystal3", 3);
			_matching_mapping.Add("Move_Block_Crystal4", 4);
			_matching_mapping.Add("Move_Block_Crystal5", 5);
			_matching_mapping.Add("Move_Block_Crystal6", 6);
			// The two cat box keys get numbers outside the 1 to 6 colour range.
			_matching_mapping.Add("Move_Cat_Close", 48);
			_matching_mapping.Add("Move_Cat_Open", 58);

		}


		/// <summary>
		/// Flags are set before the screen switch. isLevelComplete is false when the summary screen
		/// becomes current, and touch input on this screen is already off.
		/// </summary>
		internal void FailedGame()
		{
			Shared.AudioManager.PlaySound("failed");
			isGameSummaryPage = true;
			canDetectTouch = false;
			Shared.GameSummary.isLevelComplete = false;
			screenManager.setCurrentScreen(Shared.GameSummary.Instance, true,false);
		}

		/// <summary>
		/// Uses the _image_data field as scratch space, overwriting its three members on every call
		/// before adding it under matrix_index.
		/// </summary>
		private void Add_Data_To_Image_Mapping(string matrix_index, string image_name, int _texure, float _scale)
		{
			_image_data.image_name = image_name;
			_image_data.texture_index = _texure;
			_image_data.scale = _scale;

			_image_mapping_data.Add(matrix_index, _image_data);
		}


		/// <summary>
		/// Resets and rebuilds the screen for the level at levelNumber. Later steps depend on
		/// earlier ones: the matrix is built before its snapshot is taken, and boosters are placed
		/// before the match check.
		/// </summary>
		public override void ReInitialize()
		{
			myGestureType = GestureType.Tap;
			// A static animation on the virus generator is cleared, so it does not carry over from
			// the previous level.
			Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items.Virus_Generator._animation = null;
			isDrawHelp = false;
			is_generate_toys = false;
			continue_screen = false;
			is_all_blast = false;
			is_rocket_tool = false;
			help_block_value = -1;
			max_counter_for_toys = 2;
			// A static counter shared with FixedGrid restarts at 0 for each level.
			Code_Files.Fixed_Items.FixedGrid.object_index_counter = 0;
			pet_rescued_count = 0;
			leftGap = -1;
			_bombMovesCount = 0;
			currentTreasureIndex = -1;
			secondTreasureIndex = -1;

			// All per-level collections are emptied so nothing from an earlier attempt remains
			// when the new level is loaded.
			_initial_indexes.Clear();

			_max_element_in_board.Clear();
			_listOfBowling.Clear();
			_listOfRotor.Clear();
			_list_of_tick.Clear();
			_listOfMatchedBlock.Clear();
			specific_column_for_toys.Clear();
			_list_of_fixed_items.Clear();


			_xml_animations_to_complete.Clear();

			_remaining_new_resource_count.Clear();
			color_cube_change.Clear();
			teddy_animations.Clear();
			specific_colmun_element.Clear();
			_crystal_indexes.Clear();
			block_indexes.Clear();
			treasureBorder.Clear();
			_star_anim.Clear();
			_pet_generate_indexes.Clear();
			_list_Of_Merge_Power.Clear();
			_listOfIce.Clear();

			listOfMovingScore.Clear();
			_random_indexes.Clear();
			_listOfJumping.Clear();
			_treasuresToCollect.Clear();
			_list_of_new_created_blocks.Clear();
			_supernova_particle_effects.Clear();
			_remain_treasuresToCollect.Clear();
			_listofSwapObjects.Clear();
			_listOfMatrixUpdation.Clear();
			_list_of_target.Clear();
			_listOfCollect.Clear();
			_listOfSpecialCreate.Clear();
			_list_of_swap_elements.Clear();
			_listOfStack.Clear();
			_xml_animations.Clear();
			_listOfStatue.Clear();
			_list_of_color_blast.Clear();
			_listOfSpineAnimations.Clear();
		

			// levelNumber is 1-based into valid_levels, so levelNumber 1 reads valid_levels[0].
			// Values below 1 or above valid_levels.Length throw IndexOutOfRangeException. The same
			// actual level id is passed to both the loader and LevelMatrix.
			LevelMatrix.Instance.Level(valid_levels[levelNumber - 1], ReadLevel(valid_levels[levelNumber - 1]));
			// All three star slots start at 1 for the new attempt.
			starImage[0] = 1;
			starImage[1] = 1;
			starImage[2] = 1;
			_DrawHelp = false;
			// The random index list is filled before CreateRandomMatrix, which runs after the
			// level data is loaded.
			Add_Random_Indexes();
			CreateRandomMatrix();
			int actualLevel = valid_levels[levelNumber - 1];

			// Help is drawn only when the actual level id is in this list and MainPage.LevelNumber
			// equals levelNumber. A listed level opened at any other number gets no help.
			if ((actualLevel == 1 || actualLevel == 2 || actualLevel == 3 || actualLevel == 4 || actualLevel == 5 || actualLevel == 6 || actualLevel == 8 || actualLevel == 9
				|| actualLevel == 12 || actualLevel == 16 || actualLevel == 19 || actualLevel == 23 || actualLevel == 25 || actualLevel == 31 || actualLevel == 33 || actualLevel == 46 || actualLevel == 61 
				|| actualLevel == 76 || actualLevel == 91 || actualLevel == 106 || actualLevel == 121 || actualLevel == 136 || actualLevel == 151 || actualLevel == 166 || actualLevel == 181 || actualLevel == 221 || actualLevel == 261
				|| actualLevel == 341 || actualLevel == 381 || actualLevel == 418 || actualLevel == 453 || actualLevel == 490 || actualLevel == 526 || actualLevel == 563 || actualLevel == 599 || actualLevel == 635 || actualLevel == 671
				|| actualLevel == 709 || actualLevel == 749 || actualLevel == 788 || actualLevel == 826 || actualLevel == 866 || actualLevel == 906 || actualLevel == 946
				))
			{
				if (Shared.MainPage.LevelNumber == levelNumber)
				{
					isDrawHelp = true;
				}
			}

			scal_bomb_effect = 1;
			rotation = 0;
			index = 0;
			delay = 0;
			bullet_number = 0;
			listOfProjectileStone.Clear();
			line_Bullets.Clear();
			bonusGemsList.Clear();

			// -1 means no power is selected, matching the -1 used for the treasure indexes and
			// colour cube position.
			power_selected = -1;

			isBomb_available = false;
			noOfTreasureAvaliable = 0;
			countGap = 0;
			color_cube_row = -1;
			color_cube_col = -1;

			levelScore = 0;

			canSetMoveindexMatrix = false;
			is_cube_color_change = false;
			// Restores the description text for power slot 4 to this fixed string.
			_power_description[4] = "Tap any cube to change#it's color!";
			update_matrix = true;
			counter_for_generate_toys = 0;

			_ice_create = null ;

			canTypeChange = false;
			is_user_rewarded = false;
			is_bomb_explode = false;

			isUpdateTween = false;
			canDetectTouch = false;
			canFinalTry = false;
			movesBonus = false;
			goalScreenCanMove = false;
			isGameSummaryPage = false;
			canShoot = false;
			canGrow = true;
			isCreateIce = false;
			isCrystalChange = false;
			show_you_win_text = false;
			isRearrangementDone = false;
			isGoalScreen = true;
			canGoFurther = false;
			showMovesBonusText = false;
			noMoreMatch = false;
			noMoreMatchText = false;







			// stepSize divides the width of _assets[24] by moves / 4 * 1000. For a 400-pixel asset
			// and 20 moves, that is 400 / (5 * 1000) = 0.08. The arithmetic is float, so 0 moves
			// gives infinity rather than an exception.
			virtualMoves = moves;
			stepSize = _assets[24].Width * 1f / ((moves / 4f) * 1000f);

			bar_length = 0;
			timerOffset = 1;
			istimerStart = false;
			delayForGoal = 0;
			canMove = false;

			// Incremented on every call to ReInitialize.
			retry_count++;

			isBannerShow = false;
			Shared.GameSummary.isLevelComplete = false;

			// Existing tweens on _tweenObject are killed first, so the restarted intro does not
			// run against an unfinished one.
			screenManager.tweenManager.killTarget(_tweenObject);

			_tweenObject.Equation = TweenEngine.TweenEquations.easeOutBack;
			// The object is moved back to its start position, then two tweens start together: type
			// 0 eases to 0 over 1.5 seconds with easeOutBack, and type 1 goes linearly to 0.7 over
			// 1 second.
			_tweenObject.Location = new Vector2(-500, 0.1f);
			TweenEngine.Timeline.createParallel().beginParallel()
						  .push(TweenEngine.Tween.to(_tweenObject, 0, 1.5f).ease(TweenEngine.TweenEquations.easeOutBack).target(0))
						  .push(TweenEngine.Tween.to(_tweenObject, 1, 1f).ease(TweenEngine.TweenEquations.easeNone).target(0.7f))
					  .end().start(screenManager.tweenManager);
            // isReinitializeMethod is true only for the duration of UpdateConfiguration, so that
            // call can tell it is running from here.
            isReinitializeMethod = true;
			UpdateConfiguration();
            isReinitializeMethod = false;

            // The string matrix and border matrix are built after the configuration update and
            // before panda_game is initialized.
            Create_String_Matrix();
			InitializeBorderMatrix();
			panda_game.Initialize();


			// Takes a snapshot of the freshly built _matrix into _matrix_previous_state and clears
			// the per-cell touch and crystal animation state for every row and column.
			for (int row = 0; row < rows; row++)
			{
				for (int col = 0; col < cols; col++)
				{
					_matrix_previous_state[row, col] = _matrix[row, col];
					_is_adjacent_touch[row, col] = false;
					_crystal_animation[row, col] = "";
				}
			}

			// Boosters picked on the level page survive only when the screen was reached from that
			// page; otherwise every selection is cleared.
			if(!Shared.LevelPage.camefromLevelPage)
			{
				for (int i = 0; i < Shared.LevelPage.Instance.selected_power.Length; i++)
				{
					Shared.LevelPage.Instance.selected_power[i] = false;
				}
			}

			// The flag is reset here, so a later retry without passing through the level page
			// clears the boosters.
			Shared.LevelPage.camefromLevelPage = false;

			// ran.Next(0, 2) returns 0 or 1, giving an even choice between a horizontal and a
			// vertical blast. _generated_ball is reset to 0 before each booster is placed.
			if (Shared.LevelPage.Instance.selected_power[0])
            {
				_generated_ball = 0;
				if(ran.Next(0, 2) == 0)
                {
					 
					Generate_Matrix_Values_On_Random_Block("Move_Horizontal_Blast");
				}
                else
                {
					Generate_Matrix_Values_On_Random_Block("Move_Vertical_Blast");
				}
			}

			// Each selected booster places its own special block, so selecting all three adds
			// three blocks.
			if (Shared.LevelPage.Instance.selected_power[1])
            {
				_generated_ball = 0;
				Generate_Matrix_Values_On_Random_Block("Move_Bomb_Blast");
			}

			if (Shared.LevelPage.Instance.selected_power[2])
			{
				_generated_ball = 0;
				Generate_Matrix_Values_On_Random_Block("Move_Color_Blast");
			}

			// Matches are checked only after boosters are placed, so the check sees the final
			// starting board. Borders are then read for the same actual level id.
			is_Match_Available();
			ReadBorder(valid_levels[levelNumber - 1]);
			
			// Targets are counted after borders are read and before the background is updated.
			CalculateTargetCounting();
			UpdateBackground();
			// If a rewarded video or an interstitial is not loaded yet, a flag asks the screen
			// manager to request one.
			if (!screenManager.IsRewardLoaded())
			{
				Shared.ScreenManager.can_load_reward_video = true;
			}
			if (!screenManager.Is_Interstitial_Loaded())
			{
				screenManager.requestInterstitial = true;
			}

			eyePostion = new Vector2(240, 400);
			eyeScale = new Vector2(5.0f, 2.50f);

			// The tutorial hand animation is created and initialized only when help is drawn for
			// this level.
			if(isDrawHelp)
            {
				_hand_spine = new Shared.GamePets("ui_tuto_hand");
				_hand_spine.Initialize();
			}
			// The base class ReInitialize runs last, after all screen state has been rebuilt.
			base.ReInitialize();
        }

		/// <summary>
		/// Builds comma-separated strings in the local levelList from two fixed tables.
		/// </summary>
		void GetActualLevelNUmber()
        {
			int[] InitialLevelArr = new int[] { 682, 702, 716, 740, 768, 769, 797, 811, 843, 862, 883, 901, 916,
												688,696, 719, 735, 754, 761, 803, 817, 836, 855, 877, 895, 924,
												680, 695, 725, 732, 765, 777, 801, 809, 851, 870, 889, 925 };

			// The first table is sorted in place, so its string is in ascending order, for example
			// "680,682," with a trailing comma.
			System.Array.Sort(InitialLevelArr);

			string levelList = "";
			for (int i = 0; i < InitialLevelArr.Length; i++)
            {
				levelList = levelList + InitialLevelArr[i] + ",";
            }


			// Each entry in this table is a 1-based position in valid_levels. Entry 544 reads
			// valid_levels[543], so every entry must lie between 1 and valid_levels.Length.
			int[] FinalLevelArr = new int[] { 544, 564, 578, 600, 627, 628, 655, 666, 696, 714, 733, 749, 764,
												550, 558, 581, 595, 613, 620, 660,672, 690, 708, 727, 744, 771,
												542, 557, 587, 592, 624, 635, 658,665, 704, 721, 739, 772 };
			// levelList is cleared, so the second loop replaces the first string rather than
			// adding to it. This table is not sorted, so its values follow the listed order.
			levelList = "";
			for (int i = 0; i < FinalLevelArr.Length; i++)
			{
				levelList = levelList + valid_levels[FinalLevelArr[i]-1] + ",";
			}
		}

	}
}
