/*
 * Animates a Spine skeleton walking sideways across the screen. The constructor picks the walking
 * direction from which half of the screen the start X falls in, mirrors the skeleton when it walks
 * right, and starts a looping "walk" animation. Update moves the position a fixed step per call
 * until the pet is about 100 pixels past the far edge, then copies the position into the skeleton
 * and advances the animation. Draw must be called while the caller's SpriteBatch is open, because
 * it ends that batch to draw the skeleton and then restarts it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared.Helpers;
using MonoGame.Extended;
using TweenEngine;

namespace Shared
{
	class PetRun :StaticThing
	{
        Spine.Skeleton skeleton;
        Spine.AnimationState state;
        string Toy_Name;
        bool isChangeAnimation;
        int[] _animation_index;
        Vector2 _position;
        string direction;
        float speed;
        public PetRun(string toyName,float x, float y)
        {
            Toy_Name = toyName;
            direction = "Left";
            speed = 5;
            _position = Vector2(x, y);
            bool isFlip=false;
            // Starting left of centre means walking right: on a 480-wide screen, x = 100 is below
            // 240, so the pet faces right, is flipped, and starts 50 pixels further right.
            if (x<ScreenManager._instance.device_width / 2)
            {
                direction = "Right";
                isFlip = true;
                _position.X += 50;
            }
           
            LoadSpine(isFlip);
        }
        void LoadSpine(bool isFlip)
        {
            skeleton = new Spine.Skeleton(Toy_Blast.GamePlay.Instance._skeletonData[Toy_Name]);
            skeleton.FlipX = isFlip;
            Spine.AnimationStateData stateData = new Spine.AnimationStateData(skeleton.Data);
            state = new Spine.AnimationState(stateData);
            state.Complete += State_Complete;
            state.ClearTracks();
            state.SetAnimation(0, "walk", true);
        }
        private void State_Complete(Spine.TrackEntry trackEntry)
        {
        }
        public void Update(float dt,int remove)
        {
           
            if (direction == "Left")
            {
                // The pet steps only while the next position stays above -100, so it halts just
                // off the left edge. From x = 300 at speed 5 it stops at -95 after 79 steps.
                if (_position.X - speed > -100)
                {
                    _position.X -= speed;
                }
            }
            else {
                if (_position.X + speed < ScreenManager._instance.device_width + 100)
                {
                    _position.X += speed;
                }
            }
                skeleton.X = _position.X;
                skeleton.Y = _position.Y;

                // dt is divided by 1000, so callers pass milliseconds. UpdateWorldTransform must
                // follow Apply so the bones reflect the new pose and position before Draw.
                state.Update(dt / 1000f);
                state.Apply(skeleton);
                skeleton.UpdateWorldTransform();
            
        }
        public void Draw(SpriteBatch spriteBatch, ScreenManager screenManager)
        {
            spriteBatch.End();
            screenManager.skeletonRenderer.Begin();
            screenManager.skeletonRenderer.Draw(skeleton);
            screenManager.skeletonRenderer.End();
            // The batch restarts with the camera view so sprites drawn after the pet share its
            // transform. Any sort mode, blend state or effect the caller had set is replaced by
            // Deferred and defaults.
            Microsoft.Xna.Framework.Matrix transformMatrix = screenManager._camera.GetViewMatrix(Microsoft.Xna.Framework.Vector2.Zero);
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, transformMatrix);
        }
        private void state_Complete(Spine.AnimationState state, int trackIndex, int loopCount)
        {
            if (Toy_Name == "panda")
            {
                if (trackIndex == 1)
                {
                    isChangeAnimation = false;
                    state.ClearTracks();
                    state.SetAnimation(0, state.Data.SkeletonData.Animations.Items[1], false);
                }
            }
        }
    }
}
