/*
 * Builds a floating score popup. The constructor multiplies the score by 1.5 when
 * GamePlay.canFinalTry is set, picks a digit colour from the block value and adds the score to the
 * level score and progress bar at once. It then starts a tween timeline that grows the popup,
 * moves it upward in a zigzag and fades it out. Update removes the popup from listOfMovingScore
 * once the timeline callback reports it finished. Draw renders each digit as its own sprite.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Shared;
using TweenAccesors;
using TweenEngine;

namespace Toy_Blast
{
	class ShowPoints: StaticThing
	{
		Vector2 position;
		int score;
		string myScore;
		/// <summary>
		/// Static, so all popups share it; Draw resets it before each use.
		/// </summary>
		static int digit_index;
		TweenTexture2D _number_show;
		string image_name;
		Toy_Blast.Code_Files.OnComlpete _complete_callback;
		public ShowPoints(Vector2 position, int _score, string matrix_value)
		{
			this.position = position;
			if (GamePlay.canFinalTry) 
			{
				// The result is truncated, e.g. 270 becomes 405 and 75 becomes 112.
				score = (int)(_score * 1.5f);
			}
			else
				score = _score;
			myScore = score.ToString();
			// Unknown values, including the empty string, fall back to purple.
			switch (matrix_value)
			{
				case "Move_Block6":
					image_name = "purple";
					break;
				case "Move_Block1":
					image_name = "blue";
					break;
				case "Move_Block2":
					image_name = "green";
					break;
				case "Move_Block3":
					image_name = "yellow";
					break;
				case "Move_Block4":
					image_name = "red";
					break;
				case "Move_Block5":
					image_name = "orange";
					break;
				default:
					image_name = "purple";
					break;
			}
			AddScore();
			_complete_callback = new Code_Files.OnComlpete();
			_number_show = new TweenTexture2D(GamePlay.Instance._assets[22], position, new Vector2(0,0), 0f, Color.White, "");
			// The popup first scales from 0 to 0.45 in 0.5 s. After that, the 2 s zigzag rise and
			// the 1.25 s fade run together, so the popup is invisible before the rise ends.
			Timeline
				.createSequence()
				.beginSequence()
					.push(Tween
						.to(_number_show, TweenObject.TYPE_SCALE, 0.5f)
						.target(0.45f, 0.45f)
						.ease(TweenEngine.TweenEquations.easeNone)
					)
					.beginParallel()
						.push(Tween
							.to(_number_show, TweenObject.TYPE_POS_XY,2f)
							.target(_number_show.getPosition().X + 10, _number_show.getPosition().Y -100)
							.ease(TweenEngine.TweenEquations.easeNone)
							.waypoint(_number_show.getPosition().X + 10, _number_show.getPosition().Y -10)
							.waypoint(_number_show.getPosition().X, _number_show.getPosition().Y -20)
							.waypoint(_number_show.getPosition().X + 10, _number_show.getPosition().Y -40)
							.waypoint(_number_show.getPosition().X, _number_show.getPosition().Y -60)
							.waypoint(_number_show.getPosition().X + 10, _number_show.getPosition().Y -80)
							.Delay(0.05f)
						)
						.push(Tween
							.to(_number_show, TweenObject.TYPE_ALPHA,1.25f)
							.Delay(0.05f)
							.target(0.0f)
							.ease(TweenEngine.TweenEquations.easeNone)
						)
					.end().end()
					.start(GamePlay.Instance.screenManager.tweenManager)
				.setCallback(_complete_callback);
		}
		public void Update()
		{
			if (_complete_callback.is_finished)
			{
				GamePlay.Instance.listOfMovingScore.Remove(this);
			}
		}
		void AddScore()
		{
			GamePlay.levelScore += score;
			// Clamps the bar. For example, with bar 90, width 100, score 10 and step 1, 100 is not
			// below 100, so the bar is set to 100.
			if ((GamePlay.Instance.bar_length + (score * GamePlay.stepSize)) < GamePlay.Instance.bar_total_width)
			{
				GamePlay.Instance.bar_length += score * GamePlay.stepSize;
			}
			else
			{
				GamePlay.Instance.bar_length = GamePlay.Instance.bar_total_width;
			}
			GamePlay.Instance.InterSectWithBar((int)GamePlay.Instance.bar_length);

		}
		public void Draw(SpriteBatch spriteBatch)
		{
			digit_index = -1;
			string block_value = "";
			digit_index = 0;
			// One tween object is reused for every digit: its image is swapped and each digit is
			// shifted 15 px. For "405", this draws purple4, purple0 and purple5 at x+0, x+15 and
			// x+30.
			while(digit_index< myScore.Length)
			{
				block_value = image_name + myScore.Substring(digit_index, 1);
				_number_show.SetImagename(block_value);
				spriteBatch.Draw(_number_show._image, _number_show.getPosition() + new Vector2(digit_index*15, 0),
					_number_show.getSource(), _number_show.getColor(), _number_show.getAngle(),
					_number_show.getCenter(), _number_show.getScale(),
					SpriteEffects.None, 0f);
				digit_index++;
			}
		}
	}
}
