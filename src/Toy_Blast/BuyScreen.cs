/*
 * A modal pop-up, reached through a lazily created singleton, that slides a panel down from above
 * and offers five moves for coins or a free rewarded video. _tween exists only after ReInitialize,
 * so ReInitialize must run before each showing, ahead of Update and Draw. Update steps an animated
 * video icon and reads taps. Taps count only once the panel has settled, which keeps the fixed hit
 * areas aligned with the drawn buttons. A purchase sets the moves, deducts coins, saves the total
 * and hands control back to GamePlay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System;

using Shared;
using TweenEngine;
using TweenAccesors;

using MonoGame.Extended.BitmapFonts;

namespace Toy_Blast
{
    class BuyScreen : GameScreen
    {
        static BuyScreen _instance;

        /// <summary>
        /// One instance is created on first access and then reused, so its fields carry over
        /// between showings until ReInitialize resets them.
        /// </summary>
        public static BuyScreen Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new BuyScreen();

                return _instance;
            }
        }

        TweenObject _tween;     // used as a tween for displaying

              

        public BuyScreen()
        {
            myGestureType = GestureType.Tap;
        }

        // function to initialize screen
        public override void Initialize()
        {

            // English text is scaled to 0.7 and any other language to 0.5.
            switch (ScreenManager.language)
            {
                case ScreenManager.Language.English:
                    {
                        Text_Scaling = 0.7f;
                        break;
                    }
                case ScreenManager.Language.NonEnglish:
                    {
                        Text_Scaling = 0.5f;
                        break;
                    }
            }

            base.Initialize();
        }

        int video_frame;
        int delay;

        public override void ReInitialize()
        {
            _tween = new TweenObject();
            // Tween type 1 with a single target value moves Y from -300 to 0 over one second;
            // easeOutBack overshoots past 0 before settling.
            _tween.Location = new Vector2(0, -300);
            _tween.Equation = TweenEquations.easeOutBack;

            // Each showing restarts the video icon at frame 1 and resets its frame delay.
            video_frame = 1;
            delay = 0;

            Tween.to(_tween, 1, 1f).target(0).ease(_tween.Equation).start(screenManager.tweenManager);
            base.ReInitialize();
        }

        // function to load all assets
        public override void LoadContent()
        {
            base.LoadContent();
        }

        // function to update screen
        public override void Update(GameTime gameTime)
        {
            // The frame advances on every third Update: delay counts 0, 1 and 2, then resets as
            // the frame moves on, cycling from 1 to 16 and back to 1.
            if (delay < 2)
            {
                delay++;
            }
            else
            {
                delay = 0;
                if (video_frame < 16)
                    video_frame++;
                else
                    video_frame = 1;
            }

            // All queued gestures are drained each frame. A tap 260 pixels below centre posts
            // ShowRewardedVideo to the Android UI thread and leaves this screen open.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();

                // Requiring Y to be exactly 0 ignores taps during the slide and the overshoot. The
                // hit areas carry no tween offset, so they match the drawing only at rest; the
                // cross area uses the texture's size from the point where Draw places it.
                if (gesture.GestureType == GestureType.Tap && _tween.Location.Y == 0)
                {
                    // if cross is selected
                    if (screenManager.checkPoints
                        (
                            new Vector2(Device_Width / 2 + 130, Device_Height / 2 - 95),
                            LevelPage.Instance._textures[10].Width,
                            LevelPage.Instance._textures[10].Height
                    ))
                    {
                        // break stops reading any further gestures queued this frame once the
                        // screen is swapped away.
                        GamePlay.Instance.canGoFurther = true;
                        screenManager.swapScreen();
                        break;
                    }

                    else if (
                        screenManager.checkPoints
                        (
                            new Rectangle(
                                (int)((Device_Width - MainPage.Instance.button.Width * 1f) / 2f),
                                (Device_Height - MainPage.Instance.button.Height) / 2 + 160 - MainPage.Instance.button.Height / 2,
                                MainPage.Instance.button.Width,
                                MainPage.Instance.button.Height)
                        ))
                    {



                        // Reached by a tap inside the Continue button's drawn rectangle: Draw
                        // centres the button at y = (Device_Height - height) / 2 + 160, so the hit
                        // rectangle's top is half a height above that. Moves are set to 5, not
                        // added to.
                        GamePlay.moves = 5;
                        MainPage.TotalCoins -= 50;

                        // UpdateDatabaseInfo swallows failures, so coins stay deducted in memory
                        // even if the write fails.
                        UpdateDatabaseInfo(5, MainPage.TotalCoins);


                        // The flags tell GamePlay that moves were granted and that touches count
                        // again; panda_game is re-initialised before the pop-up is swapped out.
                        GamePlay.is_user_rewarded = true;
                        GamePlay.Instance.canDetectTouch = true;

                        GamePlay.Instance.panda_game.Initialize();

                        screenManager.swapScreen();
                    }
                    else if (screenManager.checkPoints
                        (new Vector2(
                            (Device_Width - MainPage.Instance.button.Width) / 2,
                            (Device_Height - MainPage.Instance.button.Height) / 2 + 260 - MainPage.Instance.button.Height / 2),
                            MainPage.Instance.button.Width,
                            MainPage.Instance.button.Height)
                    )
                    {

                        ((Android.App.Activity)screenManager._activiy).RunOnUiThread(screenManager.ShowRewardedVideo);
                    }

                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// The only caller passes MainPage.TotalCoins as updatedValue, so both string arguments
        /// carry the coin total; power and the constant 2 are passed through unchanged. Any
        /// exception is caught and ignored.
        /// </summary>
        void UpdateDatabaseInfo(int power, int updatedValue)
        {
            try
            {
                DBHelper.DatabaseHelperClass helperClass = new DBHelper.DatabaseHelperClass();
                helperClass.UpdatePowerInfo(power, 2, updatedValue + "", MainPage.TotalCoins + "");
            }
            catch(System.Exception)
            {
                
            }
        }


        // function to draw the screen
        public override void Draw(GameTime gameTime)
        {
            // A 70% black overlay across the whole screen dims the game underneath.
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);

            // background
            spriteBatch.Draw
            (
               GamePlay.Instance._assets[28], 
               new Vector2(Device_Width / 2, Device_Height / 2) + _tween.Location,
               null,
               Color.White,
               0f,
               new Vector2(GamePlay.Instance._assets[28].Width / 2, GamePlay.Instance._assets[28].Height / 2),
               1f,
               SpriteEffects.None,
               0f
            );

            // Each line is centred by measuring its text and scaling the width by the same 0.8
            // used to draw it.
            spriteBatch.DrawString(
                Bitmap_Font,
                "Get extra 5 moves",
                new Vector2((Device_Width - 0.8f * Bitmap_Font.MeasureString("Get extra 5 moves").Width) / 2 , Device_Height / 2 - 7) + _tween.Location,
                Color.Orange,
                0f,
                new Vector2(0,0),
                0.8f,
                SpriteEffects.None,
                0);

            spriteBatch.DrawString(
               Bitmap_Font,
               "for 50 coins",
               new Vector2((Device_Width - 0.8f * Bitmap_Font.MeasureString("for 50 coins").Width) / 2, Device_Height / 2 + 27) + _tween.Location,
               Color.Orange,
               0f,
               new Vector2(0, 0),
               0.8f,
               SpriteEffects.None,
               0);

            spriteBatch.Draw(
               MainPage.Instance.button,
               new Vector2(Device_Width / 2, (Device_Height - MainPage.Instance.button.Height) / 2 + 160) + _tween.Location,
               null,
               Color.White,
               0f,
               new Vector2(MainPage.Instance.button.Width / 2, MainPage.Instance.button.Height / 2),
               1f,
               SpriteEffects.None,
               0f
           );

            // The label is centred using its own 0.9 draw scale so it sits over the Continue
            // button.
            spriteBatch.DrawString(
               Bitmap_Font,
               "Continue",
               new Vector2(
                   (Device_Width - 0.9f * Bitmap_Font.MeasureString("Continue").Width)/2,
                   (Device_Height - GamePlay.Instance.SpriteArray[16].Height) / 2 + 154
                   ) + _tween.Location,
               Color.White,
               0f,
               new Vector2(0, 0),
               0.9f,
               SpriteEffects.None,
               0);

            // The coin display stays fixed in the top-left corner and does not slide with the
            // panel.
            spriteBatch.Draw(
                GamePlay.Instance._assets[2],
                new Vector2(10f, 10f),
                Color.White
                );

            spriteBatch.DrawString(
                    Bitmap_Font,
                    MainPage.TotalCoins + "",
                    new Vector2(85, 32),
                    ColorUpdate(255, 247, 214, 255),
                    0f,
                    new Vector2(0, 0),
                    0.75f,
                    SpriteEffects.None,
                    0);

            // The cross is drawn without an origin, so its top-left corner is the same point the
            // cross hit test uses.
            spriteBatch.Draw(
                LevelPage.Instance._textures[10],
                new Vector2(Device_Width / 2 + 130, Device_Height / 2 - 95) + _tween.Location,
                Color.White); // X

            // The free-moves label and icon appear only while an ad is available; the icon follows
            // only the tween's Y and shows the sprite for the current video_frame.
            if (screenManager.Is_Any_Vidoe_Ad_Available())
            {
                spriteBatch.DrawString(
                    Bitmap_Font,
                    "Get 5 Moves",
                    new Vector2(140, 595) + _tween.Location,
                    Color.White,
                    0f,
                    new Vector2(0, 0),
                    0.5f,
                    SpriteEffects.None,
                    0
                    );

                spriteBatch.DrawString(
                    Bitmap_Font,
                    "For Free",
                    new Vector2(155, 620) + _tween.Location,
                    Color.White,
                    0f,
                    new Vector2(0, 0),
                    0.5f,
                    SpriteEffects.None,
                    0);

                spriteBatch.Draw(
                    GamePlay.Instance.SpriteArray[22],
                    new Vector2(Device_Width / 2 + 58, 610 + _tween.Location.Y),
                    GamePlay._sprites["videonex" + video_frame]._source,
                    Color.White,
                    GamePlay._sprites["videonex" + video_frame].angle,
                    GamePlay._sprites["videonex" + video_frame].center,
                    0.6f,
                    SpriteEffects.None,
                    0
                );
            }
            base.Draw(gameTime);
        }
    }
}
