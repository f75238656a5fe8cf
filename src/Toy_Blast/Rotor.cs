/*
 * Tracks a rotor collectible on one board cell that lights a coloured leaf when a matching block
 * colour is reported for that cell. CheckForAdjacentColor lights the leaf and flags a bounce, and
 * the next Update plays the bounce as a tween on the drawing offset. Once every leaf and the
 * always-visible back are lit and the last bounce has finished, Update adds a fly-off Collect if
 * ResourcesToCollect accepts the coloured rotor. It then blanks the cell and returns true so the
 * caller can drop the rotor. Draw stacks the back and all leaves, with unlit leaves fully
 * transparent.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.BitmapFonts;
using System.Collections.Generic;
using TweenEngine;
using Shared;

namespace Toy_Blast
{
    class Rotor : StaticThing
    {
        /// <summary>
        /// row and col are where the rotor sits; _row and _col are filled only when it becomes
        /// complete and name the matrix cell that Update blanks.
        /// </summary>
        int row, col;
        List<string> _rotorImages = new List<string>();
        /// <summary>
        /// Opacity for the _rotorImages entry at the same index: entry 0 is the back image and
        /// starts at 1, and every leaf starts at 0 and is set to 1 when lit.
        /// </summary>
        List<float> _transparency = new List<float>();
        int no_of_leaves;
        bool can_update = false;
        int _row, _col;
        string matrixValue;
        TweenAccesors.TweenObject _rotate = new TweenAccesors.TweenObject();
        Toy_Blast.Code_Files.OnComlpete _complete;
        string _rotor_back;
        /// <summary>
        /// Number of entries at opacity 1, back included, so a five-leaf rotor is complete at 6.
        /// </summary>
        int trans_count;
        public Rotor(int _row, int _col,int _rotor_leaf)
        {
            this.row = _row; this.col = _col; no_of_leaves = _rotor_leaf;
            // 5 and 6 leaves pick their own art; any other count uses the Four back image and gets
            // no leaf images.
            if(no_of_leaves == 5)
            {
                _rotor_back = "Five";
            }
            else if(no_of_leaves == 6)
            {
                _rotor_back = "Six";
            }
            else
            {
                _rotor_back = "Four";
            }
            _complete = new Toy_Blast.Code_Files.OnComlpete();
            _rotorImages.Add(_rotor_back+"_Rotor");
            _rotate.Equation = TweenEngine.TweenEquations.easeOutBounce;
            if (no_of_leaves == 5)
            {
                _rotorImages.Add("Five_Rotor_Red1"); _rotorImages.Add("Five_Rotor_Blue1"); _rotorImages.Add("Five_Rotor_Orange1"); _rotorImages.Add("Five_Rotor_Yellow1"); _rotorImages.Add("Five_Rotor_Green1");
            }
            else if(no_of_leaves == 6)
            {
                _rotorImages.Add("Six_Rotor_Red1"); _rotorImages.Add("Six_Rotor_Blue1"); _rotorImages.Add("Six_Rotor_Orange1"); _rotorImages.Add("Six_Rotor_Purple1"); _rotorImages.Add("Six_Rotor_Yellow1"); _rotorImages.Add("Six_Rotor_Green1");
            }
            else
            {
                _rotor_back = "Four";
            }
            for(int i = 0; i < _rotorImages.Count; i++)
            {
                if(i == 0)
                {
                    _transparency.Add(1);

                }
                else
                {
                    _transparency.Add(0);
                }
            }

        }
        public bool Update(TweenManager tweenManager)
        {
            if (can_update)
            {
                can_update = false;
                tweenManager.killTarget(_rotate);
                _rotate.Location = Vector2(0, -10);
                _complete.is_finished = false;
               // Ends any bounce still running on _rotate, restarts from an offset 10 pixels up
               // toward 0, and clears is_finished first so that completion waits for this tween's
               // callback.
               Tween.to(_rotate, 1, 0.5f).ease(TweenEquations.easeOutBounce).target(0).start(tweenManager).setCallback(_complete);
            }
            else
            {
                // Removal waits for the bounce of the last lit leaf: the count must be full and
                // the callback must also have set is_finished.
                if(trans_count == (no_of_leaves+1))
                {
                    if(_complete.is_finished)
                    {
                        tweenManager.killTarget(_rotate);
                        int target_index = -1;
                        // A Collect is added only when ResourcesToCollect returns true and gives a
                        // target index; the cell is blanked either way.
                        if (GamePlay.Instance.ResourcesToCollect(_rotor_back + "_Colored_Rotor", out target_index))
                        {
                            GamePlay.Instance._listOfCollect.Add(new Collect(_row, _col, target_index, 13, _rotor_back+"_Colored_Rotor", 0.5f,0f ));
                        }
                        GamePlay._matrix[_row, _col] = "Blank";
                        return true;
                    }
                }
            }
            return false;
        }
        public void CheckForAdjacentColor(int _row,int _col,string color,string matrixValue)
        {
            {
                if (row == _row && col == _col)
                {
                    // color is a 1-based number in text form, so "3" picks _blocks_color[2]. The
                    // leaf names end in 1, so a leaf matches only if that entry carries the suffix
                    // too, such as Red1.
                    string leaf_image = _rotor_back+"_Rotor_" + GamePlay.Instance._blocks_color[System.Convert.ToInt32(color) - 1];
                    for (int i = 0; i < _rotorImages.Count; i++)
                    {
                        if (_rotorImages[i] == leaf_image)
                        {
                            // A leaf that is already lit stops the search without a new bounce, so
                            // a repeated colour changes nothing.
                            if (_transparency[i] != 0)
                            {
                                break;
                            }
                            can_update = true;
                            _transparency[i] = 1;
                            break;
                        }

                    }
                    // Recounted from scratch on each call, so the total always matches the opacity
                    // list.
                    trans_count = 0;
                    for(int i = 0; i < _transparency.Count; i++)
                    {
                        if(_transparency[i] == 1)
                        {
                            trans_count++;
                        }
                    }
                    if(trans_count == (no_of_leaves+1))
                    {
                        this._row = _row;
                        this._col = _col;
                        this.matrixValue = matrixValue;

                    }
                   
                }
            }
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            string image_name = "";
            for(int i = 0; i < _rotorImages.Count; i++)
            {
                image_name = _rotorImages[i];
                // Every image is drawn at the centre of the rotor's cell plus the tween offset;
                // Color.White * 0 makes unlit leaves invisible rather than skipping them.
                spriteBatch.Draw(GamePlay.Instance._assets[13], Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2) + _rotate.Location, GamePlay._sprites[image_name]._source, Color.White * _transparency[i], GamePlay._sprites[image_name].angle, GamePlay._sprites[image_name].center, 0.37f, SpriteEffects.None, 0);

            }
        }
    }
}
