/*
 * Animates a group of board blocks sliding into one cell to form a special gem. The constructor
 * clears each source cell in GamePlay's matrices and tweens a copy of each block toward the target
 * cell's centre. For a normal creation, it also queues goal collects first. Update receives this
 * instance's index in _listOfSpecialCreate and waits until the second piece arrives. It then
 * either writes the gem type into the matrix or, for a merge of specials, runs Merge_Power_Action
 * and queues a collect per piece, and removes itself. Draw renders a glow under each piece and
 * then the piece.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Shared;
using TweenAccesors;
using TweenEngine;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
	class SpecialGemCreation : StaticThing
	{
		Vector2 final;
		TweenAccesors.TweenTexture2D[] _tweens_object;
		string gemType;
		int _row;
		int _col;
		bool _is_merge_special;
		string color;
		float transparency;
		public SpecialGemCreation(List<Block> _blocks, int _finalRow, int _finalCol, string _specialType, bool is_merge_special = false, string _color = "")
		{
			_is_merge_special = is_merge_special;
			// Cell centre: leftGap + col*imageWidth + imageWidth/2. For example, 20 + 2*60 + 30 =
			// 170.
			final = new Vector2(GamePlay.leftGap + (_finalCol * GamePlay.imageWidth) + GamePlay.imageWidth / 2,
								GamePlay.upperGap + (_finalRow * GamePlay.imageHeight) + GamePlay.imageHeight / 2);
			color = _color;
			_row = _finalRow;
			_col = _finalCol;
			gemType = _specialType;
			_tweens_object = new TweenTexture2D[_blocks.Count];	
			int target_index = -1;
			float color_collect_start_delay = 0;
			// This must run before the loop below sets the cells to "Blank", because it reads the
			// blocks' matrix values.
			if (!is_merge_special)
			{
				for (int j = 0; j < _blocks.Count; j++)
				{
					if (GamePlay.Instance.ResourcesToCollect(GamePlay._matrix[_blocks[j].Row,_blocks[j].Col],out target_index))
					{
						GamePlay.Instance._listOfCollect.Add(new Collect(_blocks[j].Row, _blocks[j].Col, target_index, color_collect_start_delay, true, true));
						// Each collected block starts 2.5 later than the one before, so the third
						// starts at 5.0.
						color_collect_start_delay += 2.5f;
					}
				}
			}
			for (int i = 0; i < _tweens_object.Length; i++)
			{
				// The tween keeps the block's original matrix value as its image name, so Draw and
				// CheckForCollect can still identify it after the cell is blanked.
				_tweens_object[i] = new TweenTexture2D(GamePlay.Instance.screenManager.blank,
										new Vector2(GamePlay.leftGap + (_blocks[i].Col * GamePlay.imageWidth) + GamePlay.imageWidth / 2,
													GamePlay.upperGap + (_blocks[i].Row * GamePlay.imageHeight) + GamePlay.imageHeight / 2),
										new Vector2(0, 0), 0f,
										Color.White, GamePlay._matrix[_blocks[i].Row, _blocks[i].Col]);
				GamePlay._block_type_matrix[_blocks[i].Row,_blocks[i].Col] = "";
				GamePlay._matrix[_blocks[i].Row, _blocks[i].Col] = "Blank";
				GamePlay.Instance._bombMovesMatrix[_blocks[i].Row, _blocks[i].Col] = -1;
				GamePlay.Instance.UpdateTween(_tweens_object[i], TweenObject.TYPE_POS_XY, 0.5f,
										final, TweenEquations.easeInBack);

			}
			if (is_merge_special)
			{
				AudioManager.PlaySound("merge");
				// The glow under the moving pieces is hidden for merges and fully opaque
				// otherwise.
				transparency = 0f;
			}
			else
				transparency = 1f;
		}
		public void Update(int remove)
		{
			if(_is_merge_special)
			{
				// Arrival is an exact position match of element 1, so the group needs at least two
				// blocks.
				if (_tweens_object[1].getPosition() == final)
				{
					GamePlay.Instance.Merge_Power_Action(gemType, _row, _col, color);
					if (gemType == "Move_Cross_Blast")
						AudioManager.PlayEffect("effect_hyper");
					float color_collect_start_delay = 0;
					for (int i = 0; i < _tweens_object.Length; i++)
					{
						CheckForCollect(_tweens_object[i]._imageName, color_collect_start_delay);
						color_collect_start_delay += 2.5f;
					}

					// Removes by index, so the caller must pass this instance's current position
					// in the list.
					GamePlay.Instance._listOfSpecialCreate.RemoveAt(remove);
				}
			}

			else
			{
				if (_tweens_object[1].getPosition() == final)
				{
					// The cell stays "Blank" until the pieces arrive and only then takes the gem
					// type.
					GamePlay._matrix[_row, _col] = gemType;
					GamePlay._block_type_matrix[_row,_col] = "";
					GamePlay.Instance._bombMovesMatrix[_row, _col] = -1;
					GamePlay.Instance._listOfSpecialCreate.RemoveAt(remove);
				}
			}
		}
		public void Draw(SpriteBatch spriteBatch)
		{
			for (int i = 0; i < _tweens_object.Length; i++)
			{
				float scale = GamePlay.Instance._image_mapping_data[_tweens_object[i]._imageName].scale;
				// The glow is centred on each piece and drawn at 1.45 times the piece's mapped
				// scale, multiplied by transparency.
				spriteBatch.Draw(GamePlay.Instance._assets[21], _tweens_object[i].getPosition(), null, Color.White * transparency, 0f,
					new Vector2(GamePlay.Instance._assets[21].Width / 2, GamePlay.Instance._assets[21].Height / 2), scale*1.45f, SpriteEffects.None, 0f);
			}
			for (int i = 0; i < _tweens_object.Length; i++)
			{

				var sprite = GamePlay.Instance._image_mapping_data[_tweens_object[i]._imageName].image_name;
				var texture = GamePlay.Instance._image_mapping_data[_tweens_object[i]._imageName].texture_index;
				float scale = GamePlay.Instance._image_mapping_data[_tweens_object[i]._imageName].scale;
				spriteBatch.Draw(GamePlay.Instance._assets[texture], _tweens_object[i].getPosition(), 
					GamePlay._sprites[sprite]._source, Color.White, GamePlay._sprites[sprite].angle, 
					GamePlay._sprites[sprite].center, scale,
					SpriteEffects.None, 0f);
			}
		}

		private void CheckForCollect(string index,float delay)
		{
			int target_index = -1;
			// Horizontal and vertical blasts share the "H_V_Blast" goal. For colour pieces, the
			// last character of the name is parsed as a number that selects the Move_Color_Blast_
			// image.
			if (index == "Move_Horizontal_Blast" || index == "Move_Vertical_Blast" )
			{
				if (GamePlay.Instance.ResourcesToCollect("H_V_Blast", out target_index))
				{
					// These collects start from the target cell, not from the piece positions.
					GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, target_index, delay, false, false));
				}
			}
			else if (index == "Move_Bomb_Blast")
			{
				if (GamePlay.Instance.ResourcesToCollect("Move_Bomb_Blast", out target_index))
				{
					GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, target_index, delay, false, false));
				}
			}
			else if (index.Contains("Color") )
			{
				if (GamePlay.Instance.ResourcesToCollect("Collect_Color_Blast", out target_index))
				{
					int color_number = Convert.ToInt32(index[index.Length - 1].ToString());
					GamePlay.Instance._listOfCollect.Add(new Collect(final, target_index, 13,
										GamePlay.Instance._image_mapping_data["Move_Color_Blast_" + color_number].image_name,
										0.5f, delay));
				}
			}
		}
	}
}
