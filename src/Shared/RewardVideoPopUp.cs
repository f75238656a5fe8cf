/*
 * Shows a rewarded-video offer as a lazily created singleton screen. ReInitialize drops the panel
 * in from 500 pixels above with a back-eased tween and restarts the play-button animation at frame
 * 1. Update advances that animation one frame every third call, cycling through sprites videonex1
 * to videonex16. It then handles taps: the play button asks the activity's UI thread to show the
 * rewarded video, and the close icon tells GamePlay the player left without a reward. Draw renders
 * the dimmed backdrop, the panel, the current frame and the close icon, offset by the tween's Y.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended;
using TweenEngine;
using Microsoft.Xna.Framework;
using Shared.Helpers;
using Toy_Blast;

namespace Shared
{
    class RewardVideoPopUp : GameScreen
    {
        int delay ;
        int video_frame;
        private static RewardVideoPopUp _instance;
        public static RewardVideoPopUp Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RewardVideoPopUp();
                }
                return _instance;
            }
        }
        TweenAccesors.TweenObject _tween;
        public RewardVideoPopUp()
        {
            // Enables the top and bottom ad flags and disables the server ad flag for this screen.
            // Taps are the only gesture it listens for.
            isBottomAddAvailable = true;
            isTopAddAvailable = true;
            isServerAddAvailable = false;
            myGestureType = GestureType.Tap;
        }
        public override void Initialize()
        {
            _tween = new TweenAccesors.TweenObject();
            base.Initialize();
        }
        public override void ReInitialize()
        {
            video_frame = 1;
            _tween.Location = Vector2(0, -500);
            _tween.Equation = TweenEquations.easeOutBack;
            screenManager.UpdateTweenTarget(_tween, 1, 1f, 0);
            base.ReInitialize();
        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * .7f);
            spriteBatch.Draw(GamePlay.Instance.SpriteArray[34], Vector2(Device_Width / 2, Device_Height / 2) + _tween.Location, null, Color.White, 0, Vector2(GamePlay.Instance.SpriteArray[34].Width / 2, GamePlay.Instance.SpriteArray[34].Height / 2), 1, SpriteEffects.None, 0);


            spriteBatch.Draw(GamePlay.Instance.SpriteArray[22], Vector2(Device_Width / 2, 530 + _tween.Location.Y), GamePlay._sprites["videonex" + video_frame]._source,
                Color.White, GamePlay._sprites["videonex" + video_frame].angle,
                GamePlay._sprites["videonex" + video_frame].center, .7f, SpriteEffects.None, 0);
            spriteBatch.Draw(LevelPage.Instance._textures[10], Vector2(370, 310 + _tween.Location.Y), Color.White);
            base.Draw(gameTime);
        }
        public override void Update(GameTime gameTime)
        {
            // delay counts 0, 1, 2 across calls, and on the third call it resets and the frame
            // advances. At 60 updates per second, 16 frames times 3 calls loops about every 0.8
            // seconds.
            if (delay<2)
            {
                delay++;
            }
            else
            {
                delay =0;
                // After frame 16 the counter wraps to 1, keeping video_frame within 1 to 16 once
                // ReInitialize has set it.
                if (video_frame<16)
                {
                    video_frame++;
                }
                else
                {
                    video_frame = 1;
                }
            }
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();

                if (gesture.GestureType == GestureType.Tap)
                {
                    // The hit box is the current frame's source size scaled by .7, matching the
                    // draw scale, centred horizontally with its top at y 480. A 200-wide frame
                    // gives a 140-wide box spanning x 170 to 310 on a 480-wide screen. The box
                    // uses fixed coordinates, the panel's resting position, rather than the tween
                    // offset.
                    int width = (int)(GamePlay._sprites["videonex" + video_frame]._source.Width*.7f);
                    int Height = (int)(GamePlay._sprites["videonex" + video_frame]._source.Height * .7f);
                    if (screenManager.checkPoints(Rectangle((Device_Width - width) / 2, 480, width,Height)))
                    {
                        // ShowRewardedVideo is run on the Android UI thread through the activity.
                        // The screen is not swapped here.
                        screenManager._activiy.RunOnUiThread(new Action(screenManager.ShowRewardedVideo));
                        break;
                    }
                    else
                    {
                        // The close check runs only when the tap missed the play button. Its box
                        // at (370, 310) is the close icon's resting spot, sized by the icon's
                        // texture.
                        if(screenManager.checkPoints(Rectangle(370, 310, LevelPage.Instance._textures[10].Width, LevelPage.Instance._textures[10].Height)))
                        {
                            GamePlay.Instance.UserClosedVideoWithoutReward();
                            break;
                        }
                       
                    }
                }
            }
            base.Update(gameTime);
        }
       
    }
}
