/*
 * Plays the drop of a figure into an open box one row below a cell, then hands the result to the
 * level goals. The constructor starts a half-second tween on the figure's location. Update waits
 * for that tween's callback, queues a Collect if "Box_Teddy" is still a goal, and removes the
 * animation from GamePlay.Instance.teddy_animations. When that list becomes empty, Update sets
 * GamePlay.canSetMoveindexMatrix.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using TweenAccesors;
using TweenEngine;
using Toy_Blast;
using Toy_Blast.Code_Files;

namespace Panda_Farm_Rescue.Toy_Blast_Mode
{
    class Teddy_Animation : StaticThing
    {

        TweenObject position;
        Vector2 box_position;
        int Row;
        int Col;

        OnComlpete onComplete;

        public Teddy_Animation(int _row, int _col)
        {
            position = new TweenObject() { Location = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2) };

            Col = _col;
            // Row points at the box cell, so the Collect starts there rather than at the figure's
            // starting cell.
            Row = _row + 1;
            box_position = Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + (_row + 1) * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            onComplete = new OnComlpete();
            // The LOCATION tween moves the location by one imageHeight from its start with a back ease.
            // The callback object is polled in Update to detect the end.
            Tween.to(position, (int)TweenAccesor.LOCATION, 0.5f).targetRelative(GamePlay.imageHeight).ease(TweenEquations.easeInBack).start(GamePlay.Instance.screenManager.tweenManager).setCallback(onComplete);
        }
        /// <summary>
        /// remove must be this object's index in teddy_animations, because the removal is by
        /// position.
        /// </summary>
        public void Update(int remove)
        {
            if (onComplete.is_finished)
            {
                int index = -1;
                if (GamePlay.Instance.ResourcesToCollect("Box_Teddy", out index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(Row, Col, index, 0, false, false));
                }
                GamePlay.Instance.teddy_animations.RemoveAt(remove);
                if (GamePlay.Instance.teddy_animations.Count == 0)
                {
                    // Only the last animation to finish unlocks the board update.
                    GamePlay.canSetMoveindexMatrix = true;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Drawing the back of the pack, then the figure, then the front makes the figure look
            // as if it sits inside the box.
            spriteBatch.Draw(LevelPage.Instance._textures[13], box_position, new Rectangle?(GamePlay._sprites["pack-open-back"]._source), Color.White, GamePlay._sprites["pack-open-back"].angle, GamePlay._sprites["pack-open-back"].center, 0.63f * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);
            spriteBatch.Draw(LevelPage.Instance._textures[13], position.Location, new Rectangle?(GamePlay._sprites["jellyfish_pink"]._source), Color.White, GamePlay._sprites["jellyfish_pink"].angle, GamePlay._sprites["jellyfish_pink"].center, 0.4f * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);
            spriteBatch.Draw(LevelPage.Instance._textures[13], box_position, new Rectangle?(GamePlay._sprites["pack-open-front"]._source), Color.White, GamePlay._sprites["pack-open-front"].angle, GamePlay._sprites["pack-open-front"].center, 0.63f * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);
        }
    }
}
