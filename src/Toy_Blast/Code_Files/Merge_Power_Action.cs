/*
 * A power action waiting at a cell in GamePlay.Instance._list_Of_Merge_Power. It first plays the
 * effect its action names and then starts the action: "Bomb" plays the "tnt" skeleton as
 * "tnt_blast", whose end calls GamePlay.Merge_Power_Action_Start("Bomb") itself (SpineAnimation);
 * "Move_Cross_Blast" (two rockets) and "Big_Cross_Blast" (rocket and bomb) play the "cross" and
 * "big_bomb" frames and then call Merge_Power_Action_Start; "move_bomb_explode" (a timer bomb at
 * zero) swells its timer image for half a second and then plays "move_big_bomb", whose end fails
 * the level (Xml_Animation). The entry takes itself off the list once its action has started, so
 * GamePlay lets the board fall only after that.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;

namespace Toy_Blast.Code_Files
{
    class Merge_Power_Action : StaticThing
    {
        int _row, _col;
        string _action;
        string _image;
        int _color_number;
        bool _can_check_for_collect;
        SpineAnimation _spine;
        Xml_Animation _effect;
        int delay;
        /// <summary>
        /// One frame at the game's 60 updates a second, for the skeleton this entry plays itself.
        /// </summary>
        static GameTime _frame_time = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

        public int Row { get => _row; }
        public int Col { get => _col; }

        /// <summary>
        /// image and color_number are the timer bomb's "Timer_" sprite and colour number (1 to 6).
        /// </summary>
        public Merge_Power_Action(int row, int col, string action, string image = "", int color_number = -1, bool canCheckForCollect = false)
        {
            _row = row;
            _col = col;
            _action = action;
            _image = image;
            _color_number = color_number;
            _can_check_for_collect = canCheckForCollect;
            if (action == "Bomb")
            {
                _spine = new SpineAnimation(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), "tnt", "tnt_blast");
                _spine.row = row;
                _spine.col = col;
                _spine.canCheckForCollect = canCheckForCollect;
                _spine.SetAnimation(0, 0, false, 0, 2);
            }
            else if (action == "Move_Cross_Blast")
            {
                _effect = new Xml_Animation(row, col, "cross", true, false);
            }
            else if (action == "Big_Cross_Blast")
            {
                _effect = new Xml_Animation(row, col, "big_bomb", true, false);
            }
        }

        public void Update(int index)
        {
            if (_spine != null)
            {
                _spine.UpdateForList(_frame_time);
                if (_spine.isFinished)
                {
                    GamePlay.Instance._list_Of_Merge_Power.RemoveAt(index);
                }
            }
            else if (_effect != null)
            {
                if (_effect.Update())
                {
                    GamePlay.Instance.Merge_Power_Action_Start(_action, _row, _col, "", _can_check_for_collect);
                    GamePlay.Instance._list_Of_Merge_Power.RemoveAt(index);
                }
            }
            else if (delay < 30)
            {
                delay++;
            }
            else
            {
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(_row, _col, "move_big_bomb", true, false));
                GamePlay.Instance._list_Of_Merge_Power.RemoveAt(index);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (_spine != null)
            {
                _spine.Draw(spriteBatch, GamePlay.Instance.screenManager);
            }
            else if (_effect != null)
            {
                _effect.Draw(spriteBatch);
            }
            else if (_image != "")
            {
                // The timer bomb grows from its board size and takes on its count's colour.
                float grow = delay / 30f;
                Color color = Color.Lerp(Color.White, GamePlay.Instance._timer_bomb_moves_color_actual[_color_number - 1], grow);
                spriteBatch.Draw(GamePlay.Instance._assets[13], Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2),
                    GamePlay._sprites[_image]._source, color, GamePlay._sprites[_image].angle, GamePlay._sprites[_image].center,
                    (0.66f + 0.5f * grow) * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0f);
            }
        }
    }
}
