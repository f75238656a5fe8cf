/*
 * Wraps a Spine skeleton and animation state for board effects. Constructors either read an atlas
 * and JSON by name or build from GamePlay.Instance._skeletonData. Those that create an
 * AnimationState subscribe State_Complete, which runs the game action tied to the animation name
 * when a track completes. Update methods advance the state by elapsed time. Draw ends the caller's
 * SpriteBatch, renders with the screen's skeleton renderer and restarts the batch.
 */
using Microsoft.Xna.Framework;
using Shared;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast
{
	class SpineAnimation: StaticThing
	{
		public Spine.AnimationState state;
		public Spine.Skeleton skeleton;
		string Animation;
		Spine.SkeletonData skeletonData;
		Vector2 _position;
		public int row, col;
		public bool canCheckForCollect;
		public bool isFinished;

		public SpineAnimation(string animation_name, bool use_skeletondata_list = false)
		{
			Animation = animation_name;
			if (use_skeletondata_list)
				LoadUsingdataList(animation_name);
			else
				LoadSpine(animation_name);
		}
		public SpineAnimation(string _animation_data, string animation_name)
		{
			Animation = animation_name;
			skeletonData = GamePlay.Instance._skeletonData[_animation_data];
			skeleton = new Spine.Skeleton(skeletonData);
			var animationStateData = new Spine.AnimationStateData(skeleton.Data);
			state = new Spine.AnimationState(animationStateData);
			state.Complete += this.State_Complete;
		}

		private void State_Complete(Spine.TrackEntry trackEntry)
		{
			// isFinished is set for every name. The named cases below return early and do not
			// remove the instance from _listOfSpineAnimations.
			if (trackEntry.IsComplete)
			{
				isFinished = true;
				if (Animation == "tongguan_jiemian")
				{
					// Finishing track 0 starts animation 1 on track 1, with AnimationEnd set to 2.
					// Finishing any other track shows the win text.
					if(trackEntry.TrackIndex == 0)
					{
						SetAnimation(1, 1, false, 0, 1);
						state.Tracks.Items[1].AnimationEnd = 2;
					}
					else
						GamePlay.Instance.WinText();
					return;
				}
				if (Animation == "tnt_blast")
				{
					// Awards a fixed popup of 270 points (405 if canFinalTry is set) at the stored
					// position before starting the bomb action at row, col.
					GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(_position, 270, ""));
					GamePlay.Instance.Merge_Power_Action_Start("Bomb", row, col, "", canCheckForCollect);
					return;
				}
				if (Animation == "tnt_big")
				{
					GamePlay.Instance.Initialize_Achievement((int)(Toy_Blast.Code_Files.Achievement_Index.Big_Firecracker));
					GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(_position, 750, ""));
					GamePlay.Instance.Merge_Power_Action_Start("Big_Bomb_Blast", row, col, "",canCheckForCollect:false);
					return;
				}
				if (Animation == "ice_create")
				{
					GamePlay.Instance.IceCreationComplete();
					return;
				}
				// Effect animations stay in the list. They only set canSetMoveindexMatrix when
				// LastBombBlast finds fewer than two effects.
				if(Animation == "tnt_small_effect" || Animation == "tnt_big_effect")
				{
					if (LastBombBlast())
						GamePlay.canSetMoveindexMatrix = true;
				}
				else
				{
					// Every other name removes itself. Hammer first calls Action_After_Effect(0).
					if (Animation == "Hammer")
					{
						GamePlay.Instance.Action_After_Effect(0);
					}
					GamePlay.Instance._listOfSpineAnimations.Remove(this);
				}
			}
		}
		/// <summary>
		/// Counts effect entries in the list, including this one while it is listed. It returns
		/// true when fewer than two remain.
		/// </summary>
		bool LastBombBlast()
		{
			int countTnts = 0;
			for(int i = 0; i < GamePlay.Instance._listOfSpineAnimations.Count; i++)
			{
				if (GamePlay.Instance._listOfSpineAnimations[i].Animation == "tnt_small_effect" || GamePlay.Instance._listOfSpineAnimations[i].Animation == "tnt_big_effect")
				{
					countTnts++;
				}
			}
			if (countTnts >= 2)
				return false;
			return true;
		}
		public SpineAnimation(Vector2 pos,string _animation_name_in_list,string animation_name,bool isSetAnimation = true)
		{
			_position = pos;
			Animation = animation_name;
			skeletonData = GamePlay.Instance._skeletonData[_animation_name_in_list];
			Initialize(isSetAnimation: isSetAnimation);
		}


		/// <summary>
		/// Unlike the other loaders, this creates no AnimationState and subscribes no completion
		/// handler.
		/// </summary>
		private void LoadSpine(string animation_name)
		{
			string NAME = animation_name;
			string path;
			path = "";
			Spine.Atlas atlas = new Spine.Atlas(path + NAME + ".atlas", new Spine.XnaTextureLoader(GamePlay.Instance.screenManager.GraphicsDevice));
			float scale = 1;
			// Skeleton scale is 0.5 for tongguan_jiemian, 0.75 for logo and 1 otherwise.
			if (animation_name == "tongguan_jiemian")
				scale = 0.5f;
			else if (animation_name == "logo")
				scale = .75f;
			Spine.SkeletonJson json = new Spine.SkeletonJson(atlas);
			json.Scale = scale;
			skeletonData = json.ReadSkeletonData(path + NAME + ".json");
			skeleton = new Spine.Skeleton(skeletonData);
		}
		private void LoadUsingdataList(string animation_name)
		{
			skeletonData = GamePlay.Instance._skeletonData[animation_name];
			skeleton = new Spine.Skeleton(skeletonData);
			var animationStateData = new Spine.AnimationStateData(skeleton.Data);
			state = new Spine.AnimationState(animationStateData);
			state.Complete += this.State_Complete;
		}
		public void Initialize(bool isloop = true,bool isSetAnimation = true)
		{
			// Rebuilds both the skeleton and the state, so an earlier state and its handler are
			// replaced. isloop does not set looping here; when false, it applies skin index 8.
			skeleton = new Spine.Skeleton(skeletonData);
			var animationStateData = new Spine.AnimationStateData(skeleton.Data);
			state = new Spine.AnimationState(animationStateData);
			state.Complete += this.State_Complete;
			if(isSetAnimation)
				state.SetAnimation(0, state.Data.SkeletonData.Animations.Items[0], false);
			if(!isloop)
				skeleton.SetSkin(skeletonData.Skins.Items[8]);
		}
		void State_Event(Spine.TrackEntry trackEntry, Spine.Event e)
		{

		}

		public void SetPosition(Vector2 position)
		{
			skeleton.X = position.X;
			skeleton.Y = position.Y;
			state.Apply(skeleton);
		}
		public void SetAnimation(int animationNumber, bool isLoop = false)
		{
			state.ClearTracks();//if commented then old animations will be oveerwritten and merged with new ones..leading to weird effects
			state.SetAnimation(0, state.Data.SkeletonData.Animations.Items[animationNumber], isLoop);
		}
		public void SetAnimation(int animationNumber, int track_index, bool isLoop = false, float rotate = 0, float scale = 1)
		{
			// Edits the first bone in the skeleton data, not in this skeleton instance. Other
			// skeletons built from the same data read the same bone data.
			state.Data.SkeletonData.Bones.Items[0].Rotation = rotate;
			state.Data.SkeletonData.Bones.Items[0].ScaleX = scale;
			state.Data.SkeletonData.Bones.Items[0].ScaleY = scale;
			state.Apply(skeleton);
			state.ClearTracks();//if commented then old animations will be oveerwritten and merged with new ones..leading to weird effects
			state.SetAnimation(track_index, state.Data.SkeletonData.Animations.Items[animationNumber], isLoop);

		}
		public void SetAnimationStartTime(float start_time, float scale, int trackNumber = 0)
		{
			// The track must already exist, for example from a prior SetAnimation.
			state.Tracks.Items[trackNumber].AnimationStart = start_time;
			state.Data.SkeletonData.Bones.Items[0].scaleX = scale;
			state.Data.SkeletonData.Bones.Items[0].scaleY = scale;
		}
		public void SetAnimation(string animationName, bool isLoop = false)
		{
			state.SetAnimation(0, animationName, isLoop);
		}
		public void Update(GameTime gameTime)
		{

			// Uses the Milliseconds component converted to seconds, so 16 ms advances the state by
			// 0.016 s.
			state.Update((float)gameTime.ElapsedGameTime.Milliseconds / 1000f);
		}
		public void UpdateForList(GameTime gameTime)
		{
			// The state is applied before it is advanced, so the pose reflects the previous
			// frame's time.
			skeleton.X = _position.X;
			skeleton.Y = _position.Y;
			state.Apply(skeleton);
			skeleton.UpdateWorldTransform();
			state.Update((float)gameTime.ElapsedGameTime.Milliseconds / 1000f);
		}
		public void UpdateSlow(GameTime gameTime)
		{
			// Advances at about 0.3 speed: 16 ms moves the animation by 0.0048 s.
			state.Update((float)gameTime.ElapsedGameTime.Milliseconds / 3333.0f);
		}
		public void Draw(SpriteBatch spriteBatch, ScreenManager _screen, Vector2 position)
		{
			// The batch must already be begun. It restarts with only the camera transform, so
			// other Begin settings the caller used are not restored.
			spriteBatch.End();
			skeleton.X = position.X;
			skeleton.Y = position.Y;
			state.Apply(skeleton);
			skeleton.UpdateWorldTransform();
			_screen.skeletonRenderer.Begin();
			_screen.skeletonRenderer.Draw(skeleton);
			_screen.skeletonRenderer.End();
			var cameraTransformMatrix = _screen._camera.GetViewMatrix(Microsoft.Xna.Framework.Vector2.Zero);
			spriteBatch.Begin(transformMatrix: cameraTransformMatrix);
		}
		public void Draw(SpriteBatch spriteBatch, ScreenManager _screen)
		{
			// Draws the skeleton as last posed, without applying the state or updating world
			// transforms.
			spriteBatch.End();
			_screen.skeletonRenderer.Begin();
			_screen.skeletonRenderer.Draw(skeleton);
			_screen.skeletonRenderer.End();
			var cameraTransformMatrix = _screen._camera.GetViewMatrix(Microsoft.Xna.Framework.Vector2.Zero);
			spriteBatch.Begin(transformMatrix: cameraTransformMatrix);
		}
	}
}
