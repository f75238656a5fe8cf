/*
 * Models a two-by-two board obstacle in one of two forms: a triangle of bowling pins of one
 * colour, or a brownie plate that gains a layer with each hit. The constructor records the four
 * covered cells and a pixel anchor at their shared corner, and for pins it lays out ten pin
 * positions. CheckForAdjacent is called for a cleared cell. A hit on a covered cell removes a pin
 * or adds a layer, shakes the sprites with tweens, and queues goal items through GamePlay. When
 * the last pin goes or the eighth layer lands, the cells become "Blank" and the call returns true.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Lang;
using Shared;
using TweenEngine;
using TweenAccesors;

using MonoGame.Extended.BitmapFonts;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    /// <summary>
    /// An empty colour string selects the brownie plate, and every branch below tells the two forms
    /// apart by testing _pin_color against "".
    /// </summary>
    class Bowling_Board : StaticThing
    {

        Vector2 position;       // starting position of subcell
        string _pin_color;      // color of pins
        string image_pin;    // image name of pin
        string _board_image;     // image name of board
        /// <summary>
        /// Runs from 0 to 8; at 8 the plate is finished and CheckForAdjacent clears its cells.
        /// </summary>
        int cake_layer_count;   // count of number of layers hit
        float board_scale;      // scale of _board_image
        /// <summary>
        /// The first hit on a brownie plate sets this to true, and nothing in this class resets it,
        /// so later hits add no layer until outside code sets it back to false. The pin form never
        /// reads it.
        /// </summary>
        public bool is_adjacent_touch;

        Point[] _listOfPoint = new Point[4];               //to all sprites position that comes under Board
        /// <summary>
        /// For pins the list runs from the top row to the single bottom pin, and hits always remove
        /// the last entry, so the lowest pin on screen goes first.
        /// </summary>
        List<Vector2> _listOfPins = new List<Vector2>();   // position of all pins
        TweenObject _tween = new TweenObject();            // tween to display hit of brown
        TweenObject _tween_pin = new TweenObject();        // tween to display hit of pin


        // parameterised constructor
        
         

        public Bowling_Board(int _row, int _col, string _color = "")
        {
            _pin_color = _color;

            // The order is top-left, top-right, bottom-left, bottom-right, with X holding the row
            // and Y the column; UpdateConfiguration relies on index 0 being the top-left cell.
            _listOfPoint[0] = new Point(_row, _col);
            _listOfPoint[1] = new Point(_row, _col + 1);
            _listOfPoint[2] = new Point(_row + 1, _col);
            _listOfPoint[3] = new Point(_row + 1, _col + 1);

            // Brown Piece Attributes
            if (_color == "")
            {
                // The anchor is the corner shared by the four cells, one cell right and one down
                // from the top-left cell's corner: with leftGap 20, imageWidth 80 and _col 2, X is
                // 20 + 3 * 80 = 260.
                position = new Vector2
                    ((GamePlay.leftGap + (_col + 1) * GamePlay.imageWidth), (GamePlay.upperGap + (_row + 1) * GamePlay.imageHeight));
                cake_layer_count = 0;
                _board_image = "brownie_plate_" + cake_layer_count;
                board_scale = 0.5f;
            }
            // Bowling piece Attributes
            else
            {
                // Board Attributes
                board_scale = 0.67f;
                // _color is a one-based numeric string, so "3" picks entry 2 of _blocks_color; a
                // non-numeric string makes Convert.ToInt32 throw.
                _board_image = "Board_" + GamePlay.Instance._blocks_color[Convert.ToInt32(_color) - 1];

                AddPins(_row, _col);
                // The pin sprite is looked up per colour, for example with the key "Bowling_Pin3"
                // for colour "3".
                image_pin = GamePlay.Instance._image_mapping_data["Bowling_Pin" + _color].image_name;
            }


        }


        // Function to add position of all pins in the subcell
        void Add_Cake(int _row, int _col)
        {
            // The offsets are fixed pixel values from the top-left cell's corner and do not scale
            // with imageWidth; Draw's cake branch pairs entry i with the image
            // brownie_plate_(i+1).
            Vector2 starting_location = new Vector2
                ((GamePlay.leftGap + (_col) * GamePlay.imageWidth), (GamePlay.upperGap + (_row) * GamePlay.imageHeight));

            _listOfPins.Add(starting_location + new Vector2(18.5f,50f));
            _listOfPins.Add(starting_location + new Vector2(42.5f,67.5f));
            _listOfPins.Add(starting_location + new Vector2(70f,51.5f));

            _listOfPins.Add(starting_location + new Vector2(62,21));
            _listOfPins.Add(starting_location + new Vector2(31.5f,22.5f));

            _listOfPins.Add(starting_location + new Vector2(62.5f,40));
            _listOfPins.Add(starting_location + new Vector2(26,35));
            _listOfPins.Add(starting_location + new Vector2(41.5f,53));

        }


        // to add position of pins in the subcell when they arise
        void AddPins(int row, int col)
        {
            // Clearing first means a repeat call rebuilds the same ten pins instead of appending
            // another ten.
            _listOfPins.Clear();

            position = new Vector2
                ((GamePlay.leftGap + (col + 1) * GamePlay.imageWidth), (GamePlay.upperGap + (row +1) * GamePlay.imageHeight));


            // Rows of 4, 3, 2 and 1 pins sit 20 pixels apart, and each row starts 10 pixels
            // further right and 5 lower, which forms a triangle; with leftGap 0, imageWidth 80 and
            // col 0 the rows start at x 34, 44, 54 and 64.
            float x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 - 6;
            float y = (GamePlay.upperGap + (row) * GamePlay.imageHeight) + GamePlay.imageHeight - 3;

            for (int i = 0; i < 4; i++)
            {
                _listOfPins.Add(new Vector2(x, y));
                x = x + 20;
            }

            x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 + 4;
            y = y + 5;

            for (int i = 0; i < 3; i++)
            {
                _listOfPins.Add(new Vector2(x, y));
                x = x + 20;
            }

            x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 + 14;
            y = y + 5;

            for (int i = 0; i < 2; i++)
            {
                _listOfPins.Add(new Vector2(x, y));
                x = x + 20;
            }

            x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 + 24;
            y = y + 5;

            for (int i = 0; i < 1; i++)
            {
                _listOfPins.Add(new Vector2(x, y));
                x = x + 20;
            }
        }


        // to add position of pins in the subcell when they arise
        void AddPinsAfterRotate(int row, int col)
        {
            // Re-lays only as many pins as remain, filling slots in the same order as AddPins;
            // because hits remove from the end, the survivors are exactly the first previous_count
            // slots. With 6 left, the 4-pin row and the first two pins of the 3-pin row come back.
            int previous_count = _listOfPins.Count;
            _listOfPins.Clear();

            position = new Vector2
                ((GamePlay.leftGap + (col + 1) * GamePlay.imageWidth), (GamePlay.upperGap + (row + 1) * GamePlay.imageHeight));


            float x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 - 6;
            float y = (GamePlay.upperGap + (row) * GamePlay.imageHeight) + GamePlay.imageHeight - 3;

            // With no pins, as on a brownie plate or a cleared board, only position is recomputed
            // before the first check returns.
            for (int i = 0; i < 4; i++)
            {
                if (_listOfPins.Count < previous_count)
                {
                    _listOfPins.Add(new Vector2(x, y));
                    x = x + 20;
                }
                else
                {
                    // This return leaves the whole method, not just this loop, so later rows are
                    // skipped once the old count is reached.
                    return;
                }
            }

            x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 + 4;
            y = y + 5;

            for (int i = 0; i < 3; i++)
            {
                if (_listOfPins.Count < previous_count)
                {
                    _listOfPins.Add(new Vector2(x, y));
                    x = x + 20;

                }
                else
                {
                    return;
                }
            }

            x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 + 14;
            y = y + 5;

            for (int i = 0; i < 2; i++)
            {
                if (_listOfPins.Count < previous_count)
                {
                    _listOfPins.Add(new Vector2(x, y));
                    x = x + 20;
                }
                else
                {
                    return;
                }
            }

            x = (GamePlay.leftGap + (col) * GamePlay.imageWidth) + GamePlay.imageWidth / 2 + 24;
            y = y + 5;


            for (int i = 0; i < 1; i++)
            {
                if (_listOfPins.Count < previous_count)
                {
                    _listOfPins.Add(new Vector2(x, y));
                    x = x + 20;
                }
                else
                {
                    return;
                }
            }
        }


        public void UpdateConfiguration()
        {
            // Recomputes pixel positions from the stored top-left cell and the current GamePlay
            // gaps and cell sizes, so call it after those change; the covered cells themselves
            // never change.
            AddPinsAfterRotate(_listOfPoint[0].X, _listOfPoint[0].Y);
        }

        // function to draw board
        public void Draw(SpriteBatch spriteBatch)
        {
            string current_image = _board_image;

            // Board and pins come from the texture at _assets[13], using source rectangle, angle
            // and origin from GamePlay._sprites, so every image name used must exist there;
            // _tween.Location is the shake offset and is zero at rest.
            spriteBatch.Draw(GamePlay.Instance._assets[13],
                position + _tween.Location,
                GamePlay._sprites[current_image]._source,
                Color.White,
                GamePlay._sprites[current_image].angle,
                GamePlay._sprites[current_image].center,
                board_scale,
                SpriteEffects.None,
                0f);
                
            // Pins are drawn in list order, so lower rows overlap the rows drawn before them.
            if (_pin_color != "")
            {
                for (int i = 0; i < _listOfPins.Count; i++)
                {
                    current_image = image_pin;

                    spriteBatch.Draw(
                        GamePlay.Instance._assets[13],
                        _listOfPins[i] + _tween_pin.Location,
                        GamePlay._sprites[current_image]._source,
                        Color.White,
                        GamePlay._sprites[current_image].angle,
                        GamePlay._sprites[current_image].center,
                        0.4f,
                        SpriteEffects.None,
                        0f);
                }
            }
            else
            {
                for (int i = 0; i < _listOfPins.Count; i++)
                {
                    // Each entry needs a matching brownie_plate_ key numbered from 1.
                    current_image = "brownie_plate_" + (i + 1);

                    spriteBatch.Draw(GamePlay.Instance._assets[13],
                    _listOfPins[i] + _tween_pin.Location,
                    GamePlay._sprites[current_image]._source,
                    Color.White,
                    GamePlay._sprites[current_image].angle,
                    GamePlay._sprites[current_image].center,
                    0.5f,
                    SpriteEffects.None,
                    0f);
                }
            }
        }

        public bool CheckForAdjacent(int _row, int _col, string _color = "")
        {
            // The four points are distinct, so at most one can match and each call acts on the
            // board at most once; a cell outside the block returns false and changes nothing.
            for (int i = 0; i < _listOfPoint.Length; i++)
            {
                if (_row == _listOfPoint[i].X && _col == _listOfPoint[i].Y)
                {
                    if (_pin_color == "")
                    {
                        // Only one hit counts toward a layer: the flag blocks every later hit,
                        // including others from the same clear, until it is reset from outside.
                        if (!is_adjacent_touch)
                        {
                            cake_layer_count++;

                            _board_image = "brownie_plate_" + cake_layer_count;

                            // The eighth layer finishes the plate; if the level collects
                            // "Bowling_Pin" goals, a brownie_plate_goal item flies from the anchor
                            // to that counter.
                            if (cake_layer_count == 8)
                            {
                                int index = -1;
                                if (GamePlay.Instance.ResourcesToCollect("Bowling_Pin", out index))
                                {
                                    GamePlay.Instance._listOfCollect.Add(new Collect(position, index, 13, "brownie_plate_goal", 0.5f));
                                }
                            }

                            is_adjacent_touch = true;
                            // Killing any running tween before resetting the offset lets a new hit
                            // restart the shake instead of two tweens competing for Location; the
                            // plate jumps 10 pixels right and the pins 15, and both ease back to
                            // zero over 0.3 and 0.4 seconds.
                            GamePlay.Instance.screenManager.tweenManager.killTarget(_tween);
                            _tween.Location = new Vector2(10, 0);
                            Tween.to(_tween, 2, 0.3f)
                                .target(0, 0)
                                .ease(TweenEquations.easeOutBack)
                                .start(GamePlay.Instance.screenManager.tweenManager);

                            GamePlay.Instance.screenManager.tweenManager.killTarget(_tween_pin);
                            _tween_pin.Location = new Vector2(15, 0);
                            Tween.to(_tween_pin, 2, 0.4f)
                                .target(0, 0)
                                .ease(TweenEquations.easeOutBack)
                                .start(GamePlay.Instance.screenManager.tweenManager);
                        }
                    }
                    else
                    {
                        int index = -1;

                        // An empty _color removes a pin whatever the pin colour, while a named
                        // colour removes one only if it matches. Either way the last entry is
                        // used, so at least one pin must remain; the method returns true below as
                        // soon as the count reaches zero.
                        if (_color == "")
                        {
                            if (GamePlay.Instance.ResourcesToCollect("Colored_Bowling_Pin", out index))
                            {
                                GamePlay.Instance._listOfCollect.Add(new Collect(_listOfPins[_listOfPins.Count - 1], index));
                            }

                            // The knocked pin is shown as a projectile from its own spot;
                            // Random.Next excludes its upper bound, so the random arguments fall
                            // in 80 to 99 and 3 to 14.
                            GamePlay.Instance.listOfProjectileStone.Add(new ProjectileMotion(
                                image_pin,
                                _listOfPins[_listOfPins.Count - 1].X,
                                _listOfPins[_listOfPins.Count - 1].Y,
                                1,
                                MainPage.ran.Next(80, 100),
                                MainPage.ran.Next(3, 15)
                                )
                            );

                            _listOfPins.RemoveAt(_listOfPins.Count - 1);

                        }

                        else if (_color == _pin_color)
                        {
                            if (GamePlay.Instance.ResourcesToCollect("Colored_Bowling_Pin", out index))
                            {
                                GamePlay.Instance._listOfCollect.Add(new Collect(_listOfPins[_listOfPins.Count - 1], index));
                            }

                            GamePlay.Instance.listOfProjectileStone.Add(new ProjectileMotion(
                                image_pin,
                                _listOfPins[_listOfPins.Count - 1].X,
                                _listOfPins[_listOfPins.Count - 1].Y,
                                1,
                                MainPage.ran.Next(80, 100),
                                MainPage.ran.Next(3, 15)
                                )
                            );

                            _listOfPins.RemoveAt(_listOfPins.Count - 1);
                        }


                        // The shake plays on every hit to a covered cell, even when a colour
                        // mismatch removed no pin.
                        GamePlay.Instance.screenManager.tweenManager.killTarget(_tween);
                        _tween.Location = new Vector2(10, 0);
                        Tween.to(_tween, 2, 0.3f)
                            .target(0, 0)
                            .ease(TweenEquations.easeOutBack)
                            .start(GamePlay.Instance.screenManager.tweenManager);

                        GamePlay.Instance.screenManager.tweenManager.killTarget(_tween_pin);
                        _tween_pin.Location = new Vector2(15, 0);
                        Tween.to(_tween_pin, 2, 0.4f)
                            .target(0, 0)
                            .ease(TweenEquations.easeOutBack)
                            .start(GamePlay.Instance.screenManager.tweenManager);
                    }


                    // This check also runs when the flag blocked a new layer, so a plate already
                    // at 8 returns true on every later hit.
                    if (_pin_color == "")
                    {
                        if (cake_layer_count == 8)
                        {
                            for (int j = 0; j < _listOfPoint.Length; j++)
                            {
                                GamePlay._matrix[_listOfPoint[j].X, _listOfPoint[j].Y] = "Blank";
                            }

                            return true;
                        }

                    }
                    else if (_listOfPins.Count == 0)
                    {
                        // Particle indices come in groups of three per colour followed by a fixed
                        // tail: colour "2" gives 125, 126 and 127.
                        int color_value = Convert.ToInt32(_pin_color) - 1;
                        GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(
                            0,
                            position,
                            new int[] { 122 + color_value * 3, 122 + color_value * 3 + 1, 122 + color_value * 3 + 2, 141, 140, 141, 141, 140 }
                           ));

                        // Marking all four cells "Blank" frees the grid, and true tells the caller
                        // the board is finished.
                        for (int j = 0; j < _listOfPoint.Length; j++)
                        {
                            GamePlay._matrix[_listOfPoint[j].X, _listOfPoint[j].Y] = "Blank";
                        }

                        return true;
                    }
                }
            }

            return false;
        }

    }
}
