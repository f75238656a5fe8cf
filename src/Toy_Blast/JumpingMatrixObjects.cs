/*
 * Delays a flying piece by a frame count, then launches it from a shared start point toward one
 * grid cell. When the tween arrives, it plays a sound, shows a score popup, writes its set index
 * into that cell, marks the cell in the bomb-moves grid and removes itself from the game's jumping
 * list. Draw shows the tween once it exists.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using TweenAccesors;
using TweenEngine;

namespace Toy_Blast
{
    class JumpingMatrixObjects : StaticThing
    {

        public int row;
        public int col;
        string setIndex;
        /// <summary>
        /// Shared by all instances so that consecutive landings rotate through the sound names.
        /// </summary>
        static int sound = 0;
        int maxDelay, delay = 0;
        TweenTexture2D _shoot;
        Vector2 final;
        /// <summary>
        /// Read at the moment each tween is created, so it must hold the launch point by then.
        /// </summary>
        public static Vector2 shoot_position;
        public JumpingMatrixObjects(int row,int col,string setIndex,int _maxDelay = 0)
        {
                this.row = row;
                this.col = col;
                this.setIndex = setIndex;
                maxDelay = _maxDelay;
                // This is the horizontal centre of the column and the top of the row; for example,
                // col 2 with imageWidth 60 gives x = leftGap + 150.
                final = Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight);
        }
        public void Update()
        {
            if (delay < maxDelay)
            {
                delay++;
                // Runs once, on the call where delay first equals maxDelay; moves never drop below
                // zero.
                if (delay == maxDelay)
                {
                    if (GamePlay.moves > 0)
                    {
                        GamePlay.moves--;
                    }
                    _shoot = new TweenTexture2D(LevelPage.Instance._textures[GamePlay.Instance._image_mapping_data[setIndex].texture_index],shoot_position,Vector2(GamePlay.Instance._image_mapping_data[setIndex].scale, GamePlay.Instance._image_mapping_data[setIndex].scale), 0, Color.White, GamePlay.Instance._image_mapping_data[setIndex].image_name);
                    GamePlay.Instance.UpdateTween(_shoot,final,_shoot.getPosition(),0,2);
                }
            }
            else
            {
                // Only an exact position match counts as arrival.
                if (_shoot.getPosition() == final)
                {
                    // Starting from 0, this plays special1, special2, special3, special0, then
                    // repeats.
                    if (sound < 3)
                    {
                        sound++;
                    }
                    else
                    {
                        sound = 0;
                    }
                    AudioManager.PlaySound("special" + sound);
                    // The cell's old value is passed before the next line overwrites it.
                    GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(final, 1250, GamePlay._matrix[row, col]));
                    GamePlay._matrix[row, col] = setIndex;
                    GamePlay.Instance._bombMovesMatrix[row, col] = -1;
                    GamePlay.Instance._listOfSpineAnimations.Add(new SpineAnimation(final, "special_general", "special_general", true));
                    GamePlay.Instance._listOfJumping.Remove(this);
                }
            }

        }
        public void Draw(SpriteBatch spriteBatch)
        {
            if (_shoot != null)
            {
                _shoot.Draw(spriteBatch);
            }
        }
    }
}
