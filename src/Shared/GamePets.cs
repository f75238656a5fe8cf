/*
 * Wraps one Spine skeleton and its animation state for a named character, built from skeleton data
 * that GamePlay.Instance holds. The constructor marks four helper names as toys, with a list of
 * one-shot animations, a target name and a scale. Initialize, run directly or through
 * LoadStateDATA, starts a looping base animation. For toys, State_Complete counts base-loop
 * completions, then plays a random one-shot on track 1 and flags UpdateForPets to pick a new
 * count. Draw ends the caller's SpriteBatch, renders the skeleton with the shared renderer, and
 * restarts the batch.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Spine;
using Toy_Blast;
using Matrix = Microsoft.Xna.Framework.Matrix;

namespace Shared
{
    class GamePets : StaticThing
    {
      Skeleton skeleton;
      AnimationState state;
        string Toy_Name;
        bool isChangeAnimation;
        public GamePets(string _toy_name)
        {
            Toy_Name = _toy_name;
            isToy = false;

            // Only these four names set isToy, so only they get the random one-shot cycle in
            // State_Complete.
            if (Toy_Name == "helperPersonageMonkey"|| Toy_Name == "helperPersonagePenguin")
            {
                isToy = true;
                _animation = new string[]{ "happy", "help","happy_bubble"};
                // Strips the prefix, so "helperPersonageMonkey" gives "Monkey".
                target_name = Toy_Name.Replace("helperPersonage", "");
                target_scale = (0.7f);

            }
            else if(Toy_Name == "helperPersonageCat" || Toy_Name == "helperPersonageRabbit")
            {
                isToy = true;
                _animation = new string[] { "happy", "help", "happy_bubbles" };
                target_name = Toy_Name.Replace("helperPersonage", "");
                target_scale = (0.7f);

            }


            LoadSpine();
        }
        string target_name;
        float target_scale;
        public string Current_animation_name()
        {
            return current_animation;

        }
        public string TargetName()
        {
            return target_name;
        }
        public string ToyName()
        {
            return Toy_Name;
        }

        public float TargetScale()
        {
            return target_scale;
        }

        void LoadSpine()
        {
          
            skeleton = new Skeleton(GamePlay.Instance._skeletonData[Toy_Name]);
            var stateData = new AnimationStateData(skeleton.Data);
            state = new AnimationState(stateData);
            // These two names get no Complete handler, so finishing an animation never changes
            // their tracks.
            if (Toy_Name != "winAnim"  && Toy_Name != "ui_tuto_hand")
            {
                state.Complete += State_Complete;
            }

        }
        public void LoadStateDATA()
        {
            // Builds a fresh state on the existing skeleton and subscribes the handler again
            // before Initialize starts track 0.
            var stateData = new AnimationStateData(skeleton.Data);
            state = new AnimationState(stateData);
            if (Toy_Name != "winAnim"  && Toy_Name != "ui_tuto_hand")
            {
                state.Complete += State_Complete;
            }

            Initialize();
        }
        public  void SetSkin(string skinName)
        {
            skeleton.SetSkin(skinName);
        }
        private void State_Complete(TrackEntry trackEntry)
        {
            if (Toy_Name == "board_girl")
            {
                // When board_girl's track-1 animation ends, she returns to the looping animation
                // at index 8, which the code labels "std_std".
                if(trackEntry.trackIndex == 1)
                {
                    current_animation = "std_std";
                    state.ClearTracks();
                    state.SetAnimation(0, state.Data.SkeletonData.Animations.Items[8], true);
                }
            }else 
            if (isToy)
            {
                if (trackEntry.IsComplete)
                {
                    if (trackEntry.trackIndex == 0)
                    {
                        // random_loop_count stays 0 until UpdateForPets has run after a trigger,
                        // so the first track-0 completion triggers at once. With a count of 4, the
                        // counter goes 0 to 4 over four completions, and the fifth completion
                        // plays the one-shot.
                        if (loop_count == random_loop_count)
                        {
                            loop_count = 0;
                            // Tells UpdateForPets to draw a new random count on its next call.
                            is_change_loop_count = true;
                            // Clearing first leaves only the one-shot playing on track 1.
                            state.ClearTracks();
                            state.SetAnimation(1, _animation[MainPage.ran.Next(0, _animation.Length)], false);
                        }
                        else
                        {
                            loop_count++;
                        }
                    }
                    else if(trackEntry.trackIndex == 1)
                    {
                        // When the one-shot ends, the looping "idle" on track 0 takes over, and
                        // loop counting starts again.
                        state.ClearTracks();
                        state.SetAnimation(0, "idle", true);
                    }
                }

            }
        }

        public void Initialize()
        {
            if(Toy_Name == "board_girl")
            {
                current_animation = "std_std";
                state.ClearTracks();
                state.SetAnimation(0, state.Data.SkeletonData.Animations.Items[8], true);
            }
            else
            {
                state.ClearTracks();
                state.SetAnimation(0, state.Data.SkeletonData.Animations.Items[0], true);
            }
        }
        public void SetAnimation(int animation_index)
        {
            // Only the first call plays anything, because nothing in this class sets
            // isChangeAnimation back to false.
            if (!isChangeAnimation)
            {
                // For "dog", the index passed in is ignored and animation 2 always plays.
                if(Toy_Name == "dog")
                {
                    isChangeAnimation = true;
                    state.ClearTracks();
                    state.SetAnimation(1, state.Data.SkeletonData.Animations.Items[2], false);
                }
                else
                {
                    isChangeAnimation = true;
                    state.ClearTracks();
                    state.SetAnimation(1, state.Data.SkeletonData.Animations.Items[animation_index], false);
                }
               

            }
        }
        public void SetAnimation(int animation_index , int trackIndex)
        {
            
                state.ClearTracks();
                state.SetAnimation(trackIndex, state.Data.SkeletonData.Animations.Items[animation_index], false);
        }
        string[] _animation;
        int random_loop_count;
        public bool is_change_loop_count;
        /// <summary>
        /// Stores the name so that Current_animation_name can report it. The default is track 3,
        /// looping.
        /// </summary>
        public void SetAnimation(string animation_name ,int trackIndex = 3,bool isLoop = true)
        {
            current_animation = animation_name;
            state.ClearTracks();
            state.SetAnimation(trackIndex, animation_name, isLoop);
        }

        public  void Update(float dt)
        {

            // Dividing by 1000 turns milliseconds into the seconds Spine expects. For example, 16
            // becomes 0.016.
            state.Update(dt / 1000);
          
        }
        string current_animation;

        public void Draw(SpriteBatch spriteBatch, float x, float y)
        {
            skeleton.X = x;
            skeleton.Y = y;
          
            // Bones must be posed before world transforms are computed, or the skeleton draws with
            // last frame's pose.
            state.Apply(skeleton);
            skeleton.UpdateWorldTransform();
            // The batch must end before the skeleton renderer draws, so that the two draws do not
            // overlap.
            spriteBatch.End();
           GamePlay.Instance.screenManager.skeletonRenderer.Begin();
           GamePlay.Instance.screenManager.skeletonRenderer.Draw(skeleton);
           GamePlay.Instance.screenManager.skeletonRenderer.End();
            Matrix ViewProjectionMatrix = GamePlay.Instance.screenManager._camera.GetViewMatrix(Microsoft.Xna.Framework.Vector2.Zero);

            // The batch restarts with the camera view matrix as its only setting, so any other
            // Begin options the caller used are reset to their defaults.
            spriteBatch.Begin(transformMatrix: ViewProjectionMatrix);

        }



        int loop_count;
        bool isToy;

        public void UpdateForPets()
        {
            if (is_change_loop_count)
            {
                loop_count = 0;
                // Random.Next excludes its upper bound, so the new count is 2 to 9.
                random_loop_count = MainPage.ran.Next(2, 10);

                is_change_loop_count = false;
            }
        }
    }
}
