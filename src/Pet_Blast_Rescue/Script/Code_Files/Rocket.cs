/*
 * Launches the projectiles of one rocket blast from a board cell and drives them until they are
 * gone. The constructor posts a floating score and builds one or two VerticalBullet objects aimed
 * off-screen along the row or column. Shooting advances them each frame and drops the finished
 * ones. Once all remaining bullets report canDelete it raises GamePlay.canSetMoveindexMatrix, and
 * when none are left it removes this rocket from GamePlay.Instance.line_Bullets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using Shared;
using Toy_Blast;

namespace Pet_Blast_Rescue.Script.Code_Files
{
    class Rocket : StaticThing
    {

        /// <summary>
        /// Makes sure canSetMoveindexMatrix is set only once, so later frames do not raise it
        /// again.
        /// </summary>
        bool isSetMoveIndexMatrix;


        List<VerticalBullet> _list_rockets = new List<VerticalBullet>();

        /// <summary>
        /// Direction "H" sweeps the row; any other value sweeps the column. The remaining arguments
        /// are passed unchanged to every VerticalBullet.
        /// </summary>
        public Rocket(string direction, int row, int col, int bullet_number, bool isShowRocket, bool isCreateFog, int _rocket, bool _canBlank, bool _ischeck_for_collect)
        {
            isSetMoveIndexMatrix = false;
            
            if (_ischeck_for_collect)
            {
                Shared.AudioManager.PlaySound("Missle");
            }

            // When GamePlay.is_rocket_tool is set, the bullets get acceleration 10 instead of 25.
            float acceleration = 25;

            if (GamePlay.is_rocket_tool == true)
            {
                acceleration = 10;
            }

            if (direction == "H")
            {
                // The score is 25 per cell in the row, so an 8-column board shows 200 at the
                // rocket's cell centre.
                GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), 25 * GamePlay.cols, ""));
                if (GamePlay.is_rocket_tool == false)
                {
                    // Left-flying bullet (type 3), from the cell's left edge to 200 pixels past
                    // the screen's left side.
                    _list_rockets.Add(new VerticalBullet(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), Vector2(-200, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), row, col, acceleration, 3, bullet_number, isShowRocket, isCreateFog, _rocket, _canBlank, _ischeck_for_collect));
                }
                if (GamePlay.is_rocket_tool == true)
                {
                    // With the tool only one bullet is made. It starts one cell width further left
                    // and flies right past the right edge, and the return skips the second bullet
                    // below.
                    _list_rockets.Add(new VerticalBullet(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth - GamePlay.imageWidth, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), Vector2(GamePlay.Instance.Device_Width + 200, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), row, col, acceleration, 2, bullet_number, isShowRocket, isCreateFog, _rocket, _canBlank, _ischeck_for_collect));
                    return;
                }
                // Right-flying bullet (type 2) from the same start, ending 200 pixels beyond
                // Device_Width.
                _list_rockets.Add(new VerticalBullet(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), Vector2(GamePlay.Instance.Device_Width + 200, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), row, col, acceleration, 2, bullet_number, isShowRocket, isCreateFog, _rocket, _canBlank, _ischeck_for_collect));

            }
            else
            {
                // A column sweep scores by rows instead, so a 9-row board shows 225.
                GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), 25 * GamePlay.rows, ""));
                // The upward bullet (type 1), from the cell's top edge to y = -200, is always
                // made; the downward one is made only without the tool.
                _list_rockets.Add(new VerticalBullet(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight), Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, -200), row, col, acceleration, 1, bullet_number, isShowRocket, isCreateFog, _rocket, _canBlank, _ischeck_for_collect));
                if (GamePlay.is_rocket_tool == false)
                {
                    _list_rockets.Add(new VerticalBullet(Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight), Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.Instance.Device_Height + 200), row, col, acceleration, 0, bullet_number, isShowRocket, isCreateFog, _rocket, _canBlank, _ischeck_for_collect));
                }

            }
        }

        internal void Shooting(GameTime gameTime)
        {
            int finishedBullets = 0;

            // After RemoveAt, i is stepped back so the item that slides into slot i is not
            // skipped, and a removed bullet no longer counts among the finished ones.
            for (int i = 0; i < _list_rockets.Count; i++)
            {
                _list_rockets[i].Shooting(gameTime);

                if (_list_rockets[i].canDelete == true)
                {
                    finishedBullets++;
                }

                if (_list_rockets[i].remove_line_now == true)
                {
                    _list_rockets.RemoveAt(i);
                    finishedBullets--;
                    i--;
                }
            }

            // Fires once per rocket, when every bullet still in the list reports canDelete;
            // isSetMoveIndexMatrix stops it from firing again.
            if (finishedBullets == _list_rockets.Count && isSetMoveIndexMatrix == false)
            {
                isSetMoveIndexMatrix = true;
                GamePlay.canSetMoveindexMatrix = true;
            }

            // Once all bullets are gone, the rocket takes itself out of line_Bullets. Any caller
            // looping over that list must allow for an item disappearing during this call.
            if (_list_rockets.Count == 0)
            {
                GamePlay.Instance.line_Bullets.Remove(this);
            }
        }

        internal void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < _list_rockets.Count; i++)
            {
                _list_rockets[i].Draw(spriteBatch);
            }
        }

    }

  
}
