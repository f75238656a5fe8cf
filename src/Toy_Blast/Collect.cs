/*
 * Moves one goal item from a board position to a level target counter and keeps that counter's two
 * tallies. Each constructor resolves the target by index, sets the start and end points, and calls
 * AddLevelTarget, which takes the item off Target_count at once. If the goal was already met, the
 * item is marked for deletion and may show a particle burst instead of flying. Otherwise
 * GamePlay.UpdateTween moves the sprite. Update runs each frame with the item's index in
 * _listOfCollect; it detects arrival, lowers Level_display_count, adds a tick at zero and removes
 * the item.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System;
using System.Linq;
using Java.Lang;
using Shared;
using TweenEngine;
using TweenAccesors;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    class Collect : StaticThing
    {
        /// <summary>
        /// current is the start position; final is the target counter's position, and arrival is
        /// detected when the tween lands exactly on it.
        /// </summary>
        public Vector2 current;
        Vector2 final;
        float speed;
        public int scale;
        public int score;
        /// <summary>
        /// A single sound shared by all items, played on arrival only when the item's final scale
        /// is not zero.
        /// </summary>
        static AudioEffect _sound = new AudioEffect("collect", 4);

        public bool canMove;

        private TweenTexture2D tweenObject;
        private int position_in_list;
        /// <summary>
        /// Set when the goal was already full at creation; Update then removes the item on its next
        /// call, without the arrival effects.
        /// </summary>
        private bool deleteObject;
         

        /// <summary>
        /// Image, texture index and start scale come from the image mapping entry for the target's
        /// Index, and the texture from LevelPage. The final scale is always 0, so these items
        /// arrive silently. Pin images also start at scale 0 and stay invisible while Bowling_Board
        /// shows the pin as a projectile.
        /// </summary>
        public Collect(Vector2 current_pos, int position, float delay = 0f)
        {
            position_in_list = position;

            current = new Vector2(current_pos.X, current_pos.Y);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Microsoft.Xna.Framework.Vector2.Distance(current, final) / 50;

            scale = 0;
            score = 1;

            string image_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
            int texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;

            if (GamePlay.Instance._list_of_target[position].Matrix_value >= 1 && GamePlay.Instance._list_of_target[position].Matrix_value <= 5)
            {
                image_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
                texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;
            }

            Vector2 scale_val = new Vector2(GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale,
                                GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale);
            

            if (image_name == "Bowling_Pin" || image_name == "Colored_Bowling_Pin")
            {
                scale_val = new Vector2(0, 0);
            }

            tweenObject = new TweenTexture2D(LevelPage.Instance._textures[texture_index],
               current,
                scale_val,
                0f,
                Color.White,
                image_name
            );
            tweenObject._final_scale = 0;
            canMove = true;

            // Surplus items get no tween and are removed by the next Update; pin images pass 3
            // instead of 0 as the last UpdateTween argument.
            if (!AddLevelTarget())
            {
                if (image_name == "Bowling_Pin" || image_name == "Colored_Bowling_Pin")
                {
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 3);
                }
                else
                {
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
                }
            }
        }

        /// <summary>
        /// Keeps a target from getting a second tick when several items bring its count to zero.
        /// </summary>
        bool CheckForTickAdded()
        {
            for (int i = 0; i < GamePlay.Instance._list_of_tick.Count; i++)
            {
                if (position_in_list == GamePlay.Instance._list_of_tick[i].position)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses a texture from GamePlay._assets and a caller-given start scale (0.53 for
        /// "Bowling_Pin"), tweened toward the target's default scale; Bowling_Board uses it for the
        /// finished brownie plate.
        /// </summary>
        public Collect(Vector2 current_pos, int position, int _texture_index, string _image_name,float scale = 1f, float delay = 0f )
        {
            position_in_list = position;

            current = new Vector2(current_pos.X, current_pos.Y);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Microsoft.Xna.Framework.Vector2.Distance(current, final) / 50;

            this.scale = 0;
            score = 1;

            Vector2 _scale = new Vector2(scale, scale);

            if (_image_name == "Bowling_Pin")
            {
                _scale = new Vector2(0.53f, 0.53f);
            }

            tweenObject = new TweenTexture2D(
                GamePlay.Instance._assets[_texture_index],
                current,
                _scale,
                0f,
                Color.White,
                _image_name
            );
            tweenObject._final_scale = GamePlay.Instance._list_of_target[position]._default_scale;
            canMove = true;

            if (!AddLevelTarget())
            {
                GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
            }
            else
            {
                // A surplus "Toast" still flies: clearing deleteObject stops Update from
                // discarding it, and on arrival AddTarget only holds the counter at zero. Other
                // surplus images burst into particles where they started.
                if (_image_name == "Toast")
                {
                    deleteObject = false;
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
                }
                else
                {
                    GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect
                       (_image_name, current_pos
                       ));
                }

            }
        }

        /// <summary>
        /// Starts at the centre of cell (row, col): with leftGap 20, imageWidth 60 and col 2, X is
        /// 20 + 120 + 30 = 170. The texture comes from LevelPage._textures at the caller's index.
        /// </summary>
        public Collect(int row, int col, int position, int _texture_index, string _image_name, float scale = 1f, float delay = 0f)
        {
            position_in_list = position;

            current = new Vector2(
                (GamePlay.leftGap + (col) * GamePlay.imageWidth),
                (GamePlay.upperGap + (row) * GamePlay.imageHeight)) + new Vector2(GamePlay.imageWidth / 2, GamePlay.imageHeight / 2);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Microsoft.Xna.Framework.Vector2.Distance(current, final) / 50;

            this.scale = 0;
            score = 1;

            Vector2 _scale = new Vector2(scale, scale);

            if (_image_name == "Bowling_Pin")
            {
                _scale = new Vector2(0.53f, 0.53f);
            }

            tweenObject = new TweenTexture2D(LevelPage.Instance._textures[_texture_index],
               current,
                _scale,
                0f,
                Color.White,
                _image_name
                );
            tweenObject._final_scale = GamePlay.Instance._list_of_target[position]._default_scale;
            canMove = true;

            if (!AddLevelTarget())
            {
                GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
            }
        }

        /// <summary>
        /// Resolves its image as the first constructor does, but starts at a cell centre and takes
        /// the texture from GamePlay._assets. not_visible sets both start and final scale to zero,
        /// so the item counts toward the goal without being seen or heard.
        /// </summary>
        public Collect(int row, int col, int position, float delay = 0f, bool not_visible = false, bool is_in_merge = false)
        {
            position_in_list = position;

            current = new Vector2(
                (GamePlay.leftGap + (col) * GamePlay.imageWidth),
                (GamePlay.upperGap + (row) * GamePlay.imageHeight)) + new Vector2(GamePlay.imageWidth / 2, GamePlay.imageHeight / 2);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Microsoft.Xna.Framework.Vector2.Distance(current, final) / 50;

            scale = 0;
            score = 1;

            string image_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
            int texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;

            if (GamePlay.Instance._list_of_target[position].Matrix_value >= 1 && GamePlay.Instance._list_of_target[position].Matrix_value <= 5)
            {
                image_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
                texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;
            }

            Vector2 scale_val = new Vector2(
                    GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale,
                    GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale);

            float _scale = GamePlay.Instance._list_of_target[position]._default_scale;

            if (not_visible)
            {
                scale_val = new Vector2(0f, 0f);
                _scale = 0;
            }

            tweenObject = new TweenTexture2D(GamePlay.Instance._assets[texture_index],
               current,
                scale_val,
                0f,
                Color.White,
                image_name
            );
            tweenObject._final_scale = _scale;
            canMove = true;



            if (!AddLevelTarget())
            {
                if (not_visible)
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 3);

                else
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
            }

            else
            {
                // Surplus items from a merge show nothing. Beach_Ball and other images play a
                // particle effect at the cell, and LaunchPad_2 keeps flying in the same way as
                // Toast.
                if (!is_in_merge)
                {
                    if (image_name == "Beach_Ball")
                    {
                        GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect
                            (
                            1,
                            row,
                            col,
                            new int[] { 11, 12, 13, 14, 11 }
                            ));
                    }
                    else if (image_name == "LaunchPad_2")
                    {
                        deleteObject = false;

                        GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
                    }
                    else
                    {
                        GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(
                            GamePlay.Instance._list_of_target[position].Index,
                            row,
                            col,
                            false)
                            );
                    }
                }
            }
        }

        /// <summary>
        /// _remove must be this item's current index in _listOfCollect, because removal is by
        /// position and shifts every later item down one slot.
        /// </summary>
        public void Update(int _remove)
        {
            if (deleteObject)
            {
                GamePlay.Instance._listOfCollect.RemoveAt(_remove);
                return;
            }

            if (tweenObject.getPosition() == final)
            {
                // On arrival the counter is scaled, a collect burst plays at the target, then
                // AddTarget lowers the shown count before the item is removed.
                GamePlay.Instance._list_of_target[position_in_list].Scale();
                GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect("collect", final));

                if (tweenObject._final_scale != 0)
                {
                    _sound.PlaySound();
                }

                AddTarget();
                GamePlay.Instance._listOfCollect.RemoveAt(_remove);
            }

        }


        /// <summary>
        /// Target_count drops when an item is created, so later items see the goal as full while
        /// earlier ones are still in flight. With Target_count 1, the first item leaves it at 0 and
        /// flies; the next finds 0 - 1 below zero, clamps the count to 0 and returns true.
        /// </summary>
        bool AddLevelTarget()
        {
            if (GamePlay.Instance._list_of_target[position_in_list].Target_count - score >= 0)
            {
                GamePlay.Instance._list_of_target[position_in_list].Target_count -= score;

                return false;
            }
            else
            {
                GamePlay.Instance._list_of_target[position_in_list].Target_count = 0;

                deleteObject = true;
                return true;
            }
        }

        /// <summary>
        /// Level_display_count is the number shown and drops only on arrival. Because the test is
        /// &gt; 0, a count of 1 with score 1 takes the else branch: it is set to 0 and gets its
        /// tick once.
        /// </summary>
        void AddTarget()
        {
            if (GamePlay.Instance._list_of_target[position_in_list].Level_display_count - score > 0)
            {
                GamePlay.Instance._list_of_target[position_in_list].Level_display_count -= score;
            }
            else
            {
                GamePlay.Instance._list_of_target[position_in_list].Level_display_count = 0;
                
                if (!CheckForTickAdded())
                {
                    GamePlay.Instance._list_of_tick.Add(new Tick(position_in_list));
                }
            }

        }

        /// <summary>
        /// Drawing is left entirely to the tween sprite, which holds the current position and
        /// scale.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            tweenObject.Draw(spriteBatch);
        }
    }
}
