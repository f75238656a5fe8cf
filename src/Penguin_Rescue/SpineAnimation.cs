using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using Toy_Blast;

namespace Penguin_Rescue
{
	/// <summary>
	/// A Spine animation drawn at a screen position, such as the free-coin gift on the level
	/// map and in the game. It plays animation number `animation` of the skeleton the splash screen
	/// loaded into GamePlay._skeletonData[name], with skin number `skin`, on track `track`.
	/// </summary>
	class SpineAnimation
	{
		public Spine.AnimationState state;
		public Spine.Skeleton skeleton;
		Vector2 _position;

		public SpineAnimation(Vector2 position, string name, int track, int skin, bool loop, int animation)
		{
			_position = position;
			skeleton = new Spine.Skeleton(GamePlay.Instance._skeletonData[name]);
			skeleton.SetSkin(skeleton.Data.Skins.Items[skin]);
			state = new Spine.AnimationState(new Spine.AnimationStateData(skeleton.Data));
			state.SetAnimation(track, state.Data.SkeletonData.Animations.Items[animation], loop);
		}

		public void UpdatePosition(GameTime gameTime)
		{
			state.Update((float)gameTime.ElapsedGameTime.Milliseconds / 1000f);
			skeleton.X = _position.X;
			skeleton.Y = _position.Y;
			state.Apply(skeleton);
			skeleton.UpdateWorldTransform();
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch, ScreenManager _screen, Vector2 position)
		{
			_position = position;
			spriteBatch.End();
			skeleton.X = position.X;
			skeleton.Y = position.Y;
			skeleton.UpdateWorldTransform();
			_screen.skeletonRenderer.Begin();
			_screen.skeletonRenderer.Draw(skeleton);
			_screen.skeletonRenderer.End();
			var cameraTransformMatrix = _screen._camera.GetViewMatrix(Vector2.Zero);
			spriteBatch.Begin(transformMatrix: cameraTransformMatrix);
		}
	}
}
