/*
 * Shows a rate-the-game pop-up as a lazily created singleton screen. ReInitialize places the panel
 * 500 pixels above its resting spot and tweens it down with a back ease. Taps are ignored until
 * the tween lands exactly at zero offset, and the tween is then killed. After that, Update drains
 * pending gestures: tapping Rate Now swaps the screen away and opens the review, and tapping the
 * close icon only swaps the screen. Draw lays out the panel, message, close icon and button
 * relative to the tween offset, so the hit boxes in Update must stay in step with those draw
 * positions.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended;
using MonoGame.Extended.BitmapFonts;
using TweenEngine;
using Microsoft.Xna.Framework;
using Shared.Helpers;

namespace Shared
{
    class RatePopUp : GameScreen
    {
        private static RatePopUp _instance;
        public static RatePopUp Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RatePopUp();
                }
                return _instance;
            }
        }
        TweenAccesors.TweenObject _tween;
        bool can_touch_detect;
        public override void Initialize()
        {
            _tween = new TweenAccesors.TweenObject();
            base.Initialize();
        }
        public RatePopUp()
        {
            myGestureType = GestureType.Tap;
        }
        public override void ReInitialize()
        {
            // Killing earlier tweens on the same object first keeps a reopened pop-up from being
            // driven by a leftover animation from its previous showing.
            screenManager.tweenManager.killTarget(_tween);
            can_touch_detect = false;
            _tween.Location = Vector2(0, -500);
            _tween.Equation = TweenEquations.easeOutBack;
            screenManager.UpdateTweenTarget(_tween, 1, 1f, 0);
            base.ReInitialize();
        }
        public override void Update(GameTime gameTime)
        {
            // This exact equality depends on the tween finishing at (0, 0). Until then
            // can_touch_detect stays false, and every tap read below is discarded rather than
            // queued.
            if (!can_touch_detect && _tween.Location == Vector2(0, 0))
            {
                can_touch_detect = true;
                screenManager.tweenManager.killTarget(_tween);
            }
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();

                if (gesture.GestureType == GestureType.Tap && can_touch_detect)
                {
                    // This hit box matches the button drawn in Draw: x 205, y 480 plus the tween's
                    // Y minus 15 (rightshift), sized by the button texture.
                    if (screenManager.checkPoints(Vector2(205, 480 + (int)_tween.Location.Y - 15), MainPage.Instance.button.Width,  MainPage.Instance.button.Height))
                    {
                        screenManager.swapScreen();
                        FeedbackHelper.Default.Review();
                        // break stops reading gestures for this frame once the screen is swapped,
                        // and any remaining gestures stay queued in TouchPanel.
                        break;
                    }
                   
                    if (screenManager.checkPoints(Vector2(395, 220) + _tween.Location,  LevelPage.Instance._textures[10].Width,  LevelPage.Instance._textures[10].Height))
                    {
                        screenManager.swapScreen();
                        break;
                    }
                }
            }

            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * .95f);
            int rightshift = 15;
            spriteBatch.Draw(Toy_Blast.GamePlay.Instance._assets[26], Vector2(Device_Width / 2, Device_Height / 2) + _tween.Location, null, Color.White, 0, Vector2(Toy_Blast.GamePlay.Instance._assets[26].Width / 2, Toy_Blast.GamePlay.Instance._assets[26].Height / 2), .9f, SpriteEffects.None, 0);
            string[] message = FeedbackHelper.Default.Message.Split('#');
            for (int i = 0; i < message.Length; i++)
            {
                spriteBatch.DrawString(Bitmap_Font, message[i], Vector2(190 + (250 - Bitmap_Font.MeasureString(message[i]).Width * .67f) / 2, 360 + (i * 28) - rightshift) + _tween.Location, Color.White, 0, Vector2(0, 0), .67f, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(LevelPage.Instance._textures[10], Vector2(395, 220) + _tween.Location, Color.White);
            // The button and its label use only the tween's Y offset, truncated to int, while the
            // panel and close icon also add its X offset.
            spriteBatch.Draw(MainPage.Instance.button, Vector2(205, 480 + (int)_tween.Location.Y - rightshift), Color.White);
            spriteBatch.DrawString(Bitmap_Font, "Rate Now", Vector2(205 + (MainPage.Instance.button.Width - Bitmap_Font.MeasureString("Rate Now").Width * .9f) / 2, 478 + 15 + (int)_tween.Location.Y - rightshift), Color.White, 0, Vector2(0, 0), .9f, SpriteEffects.None, 0);
            base.Draw(gameTime);
        }

    }
}
