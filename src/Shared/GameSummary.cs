/*
 * Shows the end-of-level panel as a singleton screen over a dimmed backdrop. When isLevelComplete
 * is true, the panel shows earned stars, the score, the best score, three buttons and a coin
 * reward that flies to a counter. Otherwise it shows the level targets with a status icon for each
 * and two buttons. Initialize must run before ReInitialize, because ReInitialize and
 * UpdateConfiguration use the stars and _tweenObject that Initialize creates. Each showing,
 * ReInitialize slides the panel in from X = -500, and taps are accepted once its X reaches 0. A
 * tapped button pulses in UpdateScale, which then starts the exit tween, and Update navigates once
 * the panel's X is exactly 600.
 */
using Android.App;
using Android.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended.BitmapFonts;
using Shared.Helpers;
using System;
using System.Collections.Generic;
using Toy_Blast;
using TweenAccesors;
using TweenEngine;
using DBHelper;

namespace Shared
{
    /// <summary>
    /// Only one instance exists, reached through Instance, so all fields keep their values between
    /// showings and ReInitialize must reset them.
    /// </summary>
    sealed class GameSummary : GameScreen
    {
        /************************************************** Variable Declaration Part Begin **************************************************/
        private Color color = Color.Black;
        /// <summary>
        /// gameSummaryImage is the completed-panel background, drawn centred on the screen and
        /// shifted by the tween X; nothing in this class assigns it.
        /// </summary>
        public Texture2D gameSummaryImage, effect;
        private Vector2 diff = new Vector2(0, 0);
        /// <summary>
        /// The three animated stars, created in Initialize; only the first starCount are moved and
        /// drawn.
        /// </summary>
        private Star[] _stars = new Star[3];
        /// <summary>
        /// Extra pixels added to each side of a button's hit/draw rectangle, kept between 0 and 4
        /// by UpdateScale.
        /// </summary>
        private int[] _scale = new int[3];
        /// <summary>
        /// True while a button is still growing; cleared once its scale reaches 4 so it shrinks
        /// back.
        /// </summary>
        private bool[] isClick = new bool[3];
        /// <summary>
        /// Base Y for the target row and the score text, chosen per language in the constructor.
        /// </summary>
        private int Initial_YGap;
        /// <summary>
        /// Set once a button is tapped so further taps are ignored until ReInitialize clears it.
        /// </summary>
        private bool IsHomeNextClicked;
        /// <summary>
        /// canDetectTouch stays false until the panel has finished sliding in, so taps during the
        /// entrance are dropped.
        /// </summary>
        private bool isScreenMove, canDetectTouch;

        public static int starNumber = 0;
        /// <summary>
        /// Chooses which panel Draw and Update use; it is static, so it must be set before
        /// ReInitialize runs.
        /// </summary>
        public static bool isLevelComplete = false;
        private static GameSummary gameSummary;
        /// <summary>
        /// Its Location.X shifts the whole panel horizontally, and Update reads it to detect rest
        /// (0) and exit (600).
        /// </summary>
        private TweenAccesors.TweenObject _tweenObject;
        /// <summary>
        /// Orientation-dependent offsets set in UpdateConfiguration and added to every panel
        /// coordinate.
        /// </summary>
        int y_extra_gap_orientation;
        int x_extra_gap_orientation;
        /// <summary>
        /// coinCount is the displayed coin total, which rises by one as each flying coin lands.
        /// </summary>
        int starCount, currentScore, best_score, coinCount;
        private bool isStartCoins;
        private List<TweenTexture2D> _coins = new List<TweenTexture2D>();
        /// <summary>
        /// Number of coin sprites to fly in on a completed level; also subtracted from the total so
        /// the counter ends at MainPage.TotalCoins.
        /// </summary>
        public static int coin_given;
        public AudioEffect _coin_sound = new AudioEffect("coin", 3);
        private string tempSTR = "";
        /************************************************** Variable Declaration Part End **************************************************/

        /************************************************** Constructor Part Begin **************************************************/
        private GameSummary()
        {
            // Only tap gestures are handled by the gesture loop in Update.
            myGestureType = GestureType.Tap;
            // A language outside these two cases leaves Initial_YGap at 0.
            switch (ScreenManager.language)
            {
                case ScreenManager.Language.English:
                    Initial_YGap = 140;
                    break;
                case ScreenManager.Language.NonEnglish:
                    Initial_YGap = 147;
                    break;
            }
        }
        /************************************************** Constructor Part End **************************************************/


        /************************************************** Singleton Part Begin **************************************************/
        public static GameSummary Instance
        {
            get
            {
                // Created on first access and reused afterwards.
                if (gameSummary == null)
                {
                    gameSummary = new GameSummary();
                }
                return gameSummary;
            }
        }
        /************************************************** Singleton Part End **************************************************/


        /************************************************** Initialisation Part Begin **************************************************/
        public override void Initialize()
        {
            _tweenObject = new TweenAccesors.TweenObject();

            int extra = -40;
            // Positions use the portrait offsets (+30 x, -40 y), so star 0 starts at (159, 256);
            // UpdateConfiguration later repositions all three for the current orientation.
            _stars[0] = new Star(Vector2(129 + 30, 296 + extra), 0.6f, MathHelper.ToRadians(-13f), 1);
            _stars[1] = new Star(Vector2(238 + 30, 253 + extra), 0.74f, MathHelper.ToRadians(0), 1 + 9);
            _stars[2] = new Star(Vector2(347 + 30, 296 + extra), 0.6f, MathHelper.ToRadians(16f), 1 + 2 * 9);
            base.Initialize();
        }

        public override void ReInitialize()
        {
            IsHomeNextClicked = false;
            // Runs before the slide-in setup below because it snaps the tween to X = 0; the -500
            // start set afterwards must win.
            UpdateConfiguration();
            best_score = 0;
            isStartCoins = false;
            if (isLevelComplete)
            {
                // Each completed level shows an interstitial ad for the current level number and
                // plays the completion sound.
                screenManager.ShowInterstitialAd(GamePlay.levelNumber);
                AudioManager.PlaySound("complete");
                for (int i = 0; i < _stars.Length; i++)
                {
                    // Passes 1, 16, 31 and 1, 2, 3 for the three stars, restarting their animation
                    // for this showing.
                    _stars[i].Reset(1 + i * 15, i + 1);
                }

                // Reads the stored record for this level; if none exists, best_score keeps the 0
                // set above.
                DatabaseHelperClass db = new DatabaseHelperClass();
                tblStar star = db.ReadLevelInfo(GamePlay.levelNumber);
                starCount = GamePlay.starCount;
                currentScore = GamePlay.levelScore;
                if(star!=null)
                    best_score = Convert.ToInt32(star.Score);
                _coins.Clear();
                // The counter starts below the total by the reward, e.g. TotalCoins 120 and
                // coin_given 5 start it at 115, and it reaches 120 after five landings.
                coinCount = MainPage.TotalCoins - coin_given;
                // Coins start at the top centre at 0.85 scale in portrait, or at the left middle
                // at 0.45 scale in landscape.
                if (screenManager.screen_orientation == ScreenManager.Orientation.Portrait)
                {
                    for (int i = 0; i < coin_given; i++)
                    {
                        _coins.Add(new TweenTexture2D(GamePlay.Instance._assets[3], Vector2(Device_Width / 2, 100), Vector2(85, 85) / 100, 0, Color.White));
                    }
                }
                else
                {
                    for (int i = 0; i < coin_given; i++)
                    {
                        _coins.Add(new TweenTexture2D(GamePlay.Instance._assets[3], Vector2(100, Device_Height / 2), Vector2(45, 45) / 100, 0, Color.White));
                    }
                }
            }

            // Button state is cleared for both outcomes so no pulse carries over from the previous
            // showing.
            for (int i = 0; i < isClick.Length; i++)
            {
                isClick[i] = false;
                _scale[i] = 0;
            }

            IsButtonClicked = false;
            ButtonNumber = -1;
            isScreenMove = true;
            starNumber = 1;
            canDetectTouch = false;
            // Stops any running tween on the panel before placing it off-screen at X = -500 and
            // starting the entrance.
            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Equation = TweenEquations.easeOutElastic;
            _tweenObject.Location = Vector2(-500, 0);
            // Update enables taps once this entrance leaves Location.X exactly 0.
            screenManager.UpdateTween(_tweenObject, 0, 1, 500);
            base.ReInitialize();
        }

        public override void LoadContent()
        {
            base.LoadContent();
        }
        /************************************************** Initialisation Part End **************************************************/


        /************************************************** Update Part Begin **************************************************/

        public void UpdateScale()
        {
            // Steps each button once per frame while a tap is in progress. A clicked button goes
            // 1, 2, 3, then 4 (isClick cleared), then 3, 2, 1, 0, so one tap is an eight-frame
            // pulse.
            if (IsButtonClicked)
            {
                for (int i = 0; i < isClick.Length; i++)
                {
                    if (isClick[i])
                    {
                        if (_scale[i] + 1 < 4)
                        {
                            _scale[i]++;
                        }
                        else
                        {
                            _scale[i] = 4;
                            isClick[i] = false;
                        }
                    }
                    else
                    {
                        if (_scale[i] - 1 > 0)
                        {
                            _scale[i]--;
                        }
                        else
                        {
                            _scale[i] = 0;
                            // Only the tapped button ends the pulse, so the exit tween starts
                            // once, and clearing IsButtonClicked stops further stepping.
                            if (i == ButtonNumber)
                            {
                                IsButtonClicked = false;
                                #region Tween Part Begin
                                screenManager.tweenManager.killTarget(_tweenObject);
                                // Starts the exit tween from X = 0; Update acts when Location.X
                                // reaches 600.
                                _tweenObject.Equation = TweenEquations.easeInOutElastic;
                                _tweenObject.Location = Vector2(0, 0);
                                screenManager.UpdateTween(_tweenObject, 0, 1, 600);
                                #endregion
                            }
                        }
                    }
                }
            }
        }
        public override void Draw(GameTime gameTime)
        {
            // Covers the whole screen with 85% black so the panel stands out over the game behind
            // it.
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.85f);
            if (isLevelComplete)
            {
                DrawCompleteAlertScreen();
            }
            else
            {
                DrawFailedAlertScreen();
            }

            base.Draw(gameTime);
        }

        public override void SetAdRectangle()
        {
            {
                // Puts a 480x80 ad area at the top-left; UpdateConfiguration also sets
                // adProviderRectangle for the current orientation.
                screenManager.adProviderRectangle = new Rectangle(0, 0, 480, 80);
            }
            base.SetAdRectangle();
        }

        public override void UpdateConfiguration()
        {
            if(screenManager.screen_orientation == ScreenManager.Orientation.Landscape)
            {
                // In landscape, the panel moves 160 right and 120 up and the ad rectangle is
                // emptied. For example, star 1 goes to (398, 133).
                y_extra_gap_orientation = -(80 + 40);
                x_extra_gap_orientation = 160;
                screenManager.adProviderRectangle = new Rectangle(0, 0, 0,0);
                isTopAddAvailable = true;
                isBottomAddAvailable = false;
                isServerAddAvailable = false;
                _stars[0].SetPosition(129 + x_extra_gap_orientation, 296 + y_extra_gap_orientation);
                _stars[1].SetPosition(238 + x_extra_gap_orientation, 253 + y_extra_gap_orientation);
                _stars[2].SetPosition(347 + x_extra_gap_orientation, 296 + y_extra_gap_orientation);
            }
            else
            {
                isTopAddAvailable = true;
                isBottomAddAvailable = false;
                isServerAddAvailable = true;
                // In portrait, the offsets are +30/-40 and the ad sits at y 720, 480x80, with
                // server ads allowed.
                y_extra_gap_orientation = -40;
                x_extra_gap_orientation = 30;
                screenManager.adProviderRectangle = new Rectangle(0, 720, 480, 80);
                // Star positions use the same base coordinates as the outline stars in
                // DrawCompleteAlertScreen, so earned stars land on their slots.
                _stars[0].SetPosition(129 + x_extra_gap_orientation, 296 + y_extra_gap_orientation);
                _stars[1].SetPosition(238 + x_extra_gap_orientation, 253 + y_extra_gap_orientation);
                _stars[2].SetPosition(347 + x_extra_gap_orientation, 296 + y_extra_gap_orientation);
            }
            // Snaps the panel to rest at X = 0, so a change of orientation does not leave it
            // mid-slide.
            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Location = Vector2(0, 0);
            base.UpdateConfiguration();
        }

        private void DrawFailedAlertScreen()
        {
            int extra_Y_gap = y_extra_gap_orientation;
            int extra_X_gap = x_extra_gap_orientation;
            // SpriteArray[10] is the failed-panel background, drawn centred at 0.85 scale and
            // shifted by the tween X.
            spriteBatch.Draw(GamePlay.Instance.SpriteArray[10], Vector2(_tweenObject.Location.X + (Device_Width / 2), Device_Height / 2), null, Color.White, 0, Vector2(GamePlay.Instance.SpriteArray[10].Width / 2, GamePlay.Instance.SpriteArray[10].Height / 2), 0.85f, SpriteEffects.None, 0);
            // Centres the 0.8-scaled title using its measured width, plus a fixed 70-pixel shift,
            // and moves it with the panel.
            spriteBatch.DrawString(Bitmap_Font, "LEVEL FAILED", Vector2(70 + (Device_Width - (0.8f *Bitmap_Font.MeasureString("LEVEL FAILED").Width)) / 2 + _tweenObject.Location.X, 415 + y_extra_gap_orientation), Color.Orange, 0, Vector2(0, 0), 0.8f, SpriteEffects.None, 0);

            extra_Y_gap += 60;

            Vector2 temp_location = _tweenObject.Location;
            // Centres the target row. With Device_Width 480 and three targets, xGap is (480 - 195)
            // / 2 + 55, about 197, and targets sit 70 apart from there.
            float xGap = (Device_Width - GamePlay.Instance._list_of_target.Count * 65) / 2 + 55;
            for (int i = 0; i < GamePlay.Instance._list_of_target.Count; i++)
            {
                GamePlay.Instance._list_of_target[i].Draw(spriteBatch, Vector2(xGap + i * 70, Initial_YGap + 270 + extra_Y_gap) + temp_location, 0.75f);
                // The icon drawn beside each target depends on whether its Level_display_count is
                // still positive: SpriteArray[8] if so, otherwise SpriteArray[9].
                if (GamePlay.Instance._list_of_target[i].Level_display_count > 0)
                {
                    spriteBatch.Draw(GamePlay.Instance.SpriteArray[8], Vector2(xGap + i * 70 - 3, Initial_YGap + 270 + extra_Y_gap + 28) + new Vector2(62, 0) + temp_location, null, Color.White, 0, Vector2(GamePlay.Instance.SpriteArray[8].Width / 2, GamePlay.Instance.SpriteArray[8].Height / 2), 0.75f, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.Draw(GamePlay.Instance.SpriteArray[9], Vector2(xGap + i * 70 - 3, Initial_YGap + 270 + extra_Y_gap + 28) + new Vector2(62, 0) + temp_location, null, Color.White, 0, Vector2(GamePlay.Instance.SpriteArray[9].Width / 2, GamePlay.Instance.SpriteArray[9].Height / 2), 0.75f, SpriteEffects.None, 0);
                }
            }

            // Two buttons (_assets[31] and [32]) sit 150 apart. Subtracting _scale and adding
            // 2*_scale keeps each centred while it pulses, and Update hit-tests this same
            // rectangle.
            for (int i = 0; i < 2; i++)
            {
                spriteBatch.Draw(GamePlay.Instance._assets[31 + i], new Rectangle((int)_tweenObject.Location.X + 120 + i * 150 - _scale[i] + x_extra_gap_orientation, 580 + y_extra_gap_orientation - _scale[i], 85 + 2 * _scale[i], 85 + 2 * _scale[i]), Color.White);
            }
        }

        private void DrawCompleteAlertScreen()
        {
            int extra_Y_gap = y_extra_gap_orientation;
            int extra_X_gap = x_extra_gap_orientation;
            spriteBatch.Draw(gameSummaryImage, Vector2(_tweenObject.Location.X + (Device_Width / 2), Device_Height / 2), null, Color.White, 0, Vector2(gameSummaryImage.Width/2, gameSummaryImage.Height/2),0.9f, SpriteEffects.None, 0);
            
            // Draws three fixed star slots with the same positions, rotations and scales as the
            // _stars objects; the earned stars are drawn over them later.
            spriteBatch.Draw(LevelPage.star[1], Vector2(_tweenObject.Location.X + 129 + extra_X_gap, 296 + extra_Y_gap), null, Color.White, MathHelper.ToRadians(-13), Vector2(LevelPage.star[1].Width / 2, LevelPage.star[1].Height / 2), 0.6f, SpriteEffects.None, 0);
            spriteBatch.Draw(LevelPage.star[1], Vector2(_tweenObject.Location.X + 238 + extra_X_gap, 253 + extra_Y_gap), null, Color.White, MathHelper.ToRadians(0), Vector2(LevelPage.star[1].Width / 2, LevelPage.star[1].Height / 2), 0.74f, SpriteEffects.None, 0);
            spriteBatch.Draw(LevelPage.star[1], Vector2(_tweenObject.Location.X + 347 + extra_X_gap, 296 + extra_Y_gap), null, Color.White, MathHelper.ToRadians(16), Vector2(LevelPage.star[1].Width / 2, LevelPage.star[1].Height / 2), 0.6f, SpriteEffects.None, 0);

            // Three buttons 100 apart at y 550; the tap test in Update rebuilds these exact
            // rectangles, so changing one without the other breaks hit detection.
            spriteBatch.Draw(GamePlay.Instance._assets[31], new Rectangle((int)_tweenObject.Location.X + 100 + extra_X_gap - _scale[0], 550 + y_extra_gap_orientation - _scale[0], 85 + 2 * _scale[0], 85 + 2 * _scale[0]), Color.White);
            spriteBatch.Draw(GamePlay.Instance._assets[32], new Rectangle((int)_tweenObject.Location.X + (100 + extra_X_gap) + 100 - _scale[1], 550 + y_extra_gap_orientation - _scale[1], 85 + 2 * _scale[1], 85 + 2 * _scale[1]), Color.White);
            spriteBatch.Draw(GamePlay.Instance._assets[33], new Rectangle((int)_tweenObject.Location.X + (100 + extra_X_gap) + 200 - _scale[2], 550 + y_extra_gap_orientation - _scale[2], 85 + 2 * _scale[2], 85 + 2 * _scale[2]), Color.White);

            spriteBatch.DrawString(Bitmap_Font, "LEVEL COMPLETED", Vector2(70 + (Device_Width - (0.8f * Bitmap_Font.MeasureString("LEVEL COMPLETED").Width)) / 2 + _tweenObject.Location.X, 395 + y_extra_gap_orientation), Color.Orange, 0, Vector2(0, 0), 0.8f, SpriteEffects.None, 0);
            extra_Y_gap = y_extra_gap_orientation + 60;
            spriteBatch.DrawString(Bitmap_Font, "Score", Vector2(45 + _tweenObject.Location.X + 140 + extra_X_gap, Initial_YGap + 250 + extra_Y_gap), Color.Orange, 0, Vector2(0, 0), 0.65f, SpriteEffects.None, 0);
            // Centres the 0.6-scaled score under the 0.65-scaled label by offsetting half the
            // difference of their measured widths.
            spriteBatch.DrawString(Bitmap_Font, currentScore + "", Vector2(45 + _tweenObject.Location.X + 140 + extra_X_gap + (0.65f * Bitmap_Font.MeasureString("Score").Width - 0.6f * Bitmap_Font.MeasureString(currentScore + "").Width) / 2, Initial_YGap + 290 + extra_Y_gap), Color.Orange, 0, Vector2(0, 0), 0.6f, SpriteEffects.None, 0);

            spriteBatch.DrawString(Bitmap_Font, "Best", Vector2(45 + _tweenObject.Location.X + 280 + extra_X_gap, Initial_YGap + 250 + extra_Y_gap), Color.Orange, 0, Vector2(0, 0), 0.65f, SpriteEffects.None, 0);
            // Same centring as the score, applied to the best score under its label.
            spriteBatch.DrawString(Bitmap_Font, "" + best_score, Vector2(45 + _tweenObject.Location.X + 280 + extra_X_gap + (0.65f * Bitmap_Font.MeasureString("Best").Width - 0.6f * Bitmap_Font.MeasureString(best_score + "").Width) / 2, Initial_YGap + 290 + extra_Y_gap), Color.Orange, 0, Vector2(0, 0), 0.6f, SpriteEffects.None, 0);

            for (int i = 0; i < starCount; i++)
            {
                _stars[i].Draw(spriteBatch, _tweenObject.Location);
            }

            // The coin icon and counter are not offset by the tween, so they stay fixed at the
            // top-left while the panel slides.
            spriteBatch.Draw(GamePlay.Instance._assets[2], Vector2(10, 10), Color.White);
            spriteBatch.DrawString(Bitmap_Font, "" + coinCount, Vector2(85, 32), ColorUpdate(255, 247, 214), 0, Vector2(0, 0), 0.75f, SpriteEffects.None, 0);

            // Coins are drawn at their own tweened position and scale, independent of the panel
            // tween.
            if (_coins.Count > 0)
            {
                for (int i = 0; i < _coins.Count; i++)
                {
                    spriteBatch.Draw(_coins[i]._image, _coins[i].getPosition(), null, _coins[i].getColor(), 0, new Vector2(_coins[i]._image.Width / 2, _coins[i]._image.Height / 2), _coins[i].getScale(), SpriteEffects.None, 0);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (isLevelComplete)
            {
                // Work waits until the panel is exactly at rest; the check is an exact float
                // comparison with 0.
                if (_tweenObject.Location.X == 0)
                {
                    canDetectTouch = true;
                    for (int i = 0; i < starCount; i++)
                    {
                        _stars[i].Movement(gameTime);
                    }

                    // Coin tweens start once per showing; isStartCoins is reset in ReInitialize.
                    if (!isStartCoins)
                    {
                        // Each coin grows to 1.2 over 0.5 s, then returns to 1.0 over 1 s. In
                        // parallel it moves to (47, 44) over 1.5 s, and each coin starts 0.2 s
                        // after the one before, so five coins start at 0, 0.2, 0.4, 0.6 and 0.8 s.
                        float del = 0;
                        for (int i = 0; i < _coins.Count; i++)
                        {
                            TweenEngine.Timeline.createParallel().beginParallel().
                                beginSequence().
                                push(TweenEngine.Tween.to(_coins[i], TweenType.SCALE, 0.5f).target(120 / 100f, 120 / 100f).ease(TweenEngine.TweenEquations.easeNone)).
                                push(TweenEngine.Tween.to(_coins[i], TweenType.SCALE, 1f).target(100 / 100f, 100 / 100f).ease(TweenEngine.TweenEquations.easeNone)).end().
                                push(TweenEngine.Tween.to(_coins[i], TweenType.MOVE, 1.5f).target(47, 44).ease(TweenEngine.TweenEquations.easeInBack)).end().Delay(del).start(screenManager.tweenManager);
                            del += 0.2f;
                        }
                        isStartCoins = true;
                    }
                    else
                    {
                        for (int i = 0; i < _coins.Count; i++)
                        {
                            // Landing is detected by exact equality with the tween target. The
                            // coin plays a sound, bumps the counter and is removed, and i-- keeps
                            // the next coin from being skipped.
                            if (_coins[i].getPosition() == Vector2(47, 44))
                            {
                                _coin_sound.PlaySound();
                                coinCount++;
                                screenManager.tweenManager.killTarget(_coins[i]);
                                _coins.RemoveAt(i);
                                i--;
                            }
                            // Runs on the frame the last coin is removed, saving
                            // MainPage.TotalCoins. If coin_given was 0, the list starts empty, the
                            // loop never runs and this call is never made.
                            if(_coins.Count == 0)
                            {
                                MainPage.UpdateDatabaseInfo(5, MainPage.TotalCoins, 2, MainPage.TotalCoins);
                            }
                        }
                    }
                }
            }
            else
            {
                // The failed panel has no stars or coins; it only needs taps enabled once it is at
                // rest.
                if (_tweenObject.Location.X == 0)
                {
                    canDetectTouch = true;
                }
            }
            // Runs for both panels, so the button pulse and exit tween work whether or not the
            // level was completed.
            UpdateScale();

            // Navigation happens once the exit tween leaves X at exactly 600; ButtonNumber is
            // reset to -1 so it runs only once.
            if (_tweenObject.Location.X == 600)
            {
                switch (ButtonNumber)
                {
                    // Button 0 returns to the level page.
                    case 0:
                        ButtonNumber = -1;
                        IsHomeNextClicked = true;
                        screenManager.setCurrentScreen(LevelPage.Instance, false, false);
                        break;
                    // Button 2 swaps screens and opens the level page. Feedback is offered when
                    // settingArray[2] is 0 on every 25th level, e.g. level 50.
                    case 2:
                        IsHomeNextClicked = true;
                        ButtonNumber = -1;
                        screenManager.swapScreen();
                        screenManager.setCurrentScreen(LevelPage.Instance, false, false);
                        /**************************************** For Feedback Objective ****************************************/
                        if (MainPage.settingArray[2] == 0 && GamePlay.levelNumber% 25 == 0)
                        {
                            FeedbackHelper.Default.Initialise(screenManager, true);
                        }
                        break;
                    // Button 1 swaps screens and restarts the same level through
                    // GamePlay.ReInitialize; on the failed panel this is the second button.
                    case 1:
                        ButtonNumber = -1;
                        IsHomeNextClicked = true;
                        screenManager.swapScreen();
                        GamePlay.Instance.ReInitialize();
                        break;
                }
            }

            // Drains all queued gestures each frame; only taps count, and only after the panel has
            // come to rest.
            while (TouchPanel.IsGestureAvailable)        //     Started Gesture Side
            {
                gesture = TouchPanel.ReadGesture();      //     it's read the current Gesture and fill it in the gesture.
                if (gesture.GestureType == myGestureType && canDetectTouch)
                {
                    // A tap on the ad area ends gesture handling for this frame; gestures not yet
                    // read stay queued for the next frame.
                    if(screenManager.isClickOnAdd())
                    {
                        break;
                    }
                    
                    if (isLevelComplete)
                    {
                        if (!IsHomeNextClicked)
                        {
                            // Rebuilds the same rectangles drawn in DrawCompleteAlertScreen. Any
                            // hit starts the pulse, records ButtonNumber for navigation and blocks
                            // further taps.
                            for (int i = 0; i < 3; i++)
                            {
                                if (screenManager.checkPoints(new Rectangle((int)_tweenObject.Location.X + (100 + x_extra_gap_orientation) + i * 100 - _scale[i], 550 + y_extra_gap_orientation - _scale[i], 85 + 2 * _scale[i], 85 + 2 * _scale[i])) )
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            #region Button-1 clicked Part Begin
                                            AudioManager.PlaySound("click");
                                            isScreenMove = false;
                                            ButtonNumber = i;
                                            isClick[i] = true;
                                            IsButtonClicked = true;
                                            IsHomeNextClicked = true;
                                            #endregion
                                            break;
                                        case 1:
                                            #region Button-2 clicked Part Begin
                                            AudioManager.PlaySound("click");
                                            isScreenMove = false;
                                            ButtonNumber = i;
                                            isClick[i] = true;
                                            IsButtonClicked = true;
                                            IsHomeNextClicked = true;
                                            #endregion
                                            break;
                                        case 2:
                                            #region Button-3 clicked Part Begin
                                            AudioManager.PlaySound("click");
                                            isScreenMove = false;
                                            ButtonNumber = i;
                                            isClick[i] = true;
                                            IsButtonClicked = true;
                                            IsHomeNextClicked = true;
                                            #endregion
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!IsHomeNextClicked)
                        {
                            // Mirrors the two failed-panel button rectangles, and the loop stops
                            // at the first hit.
                            for (int i = 0; i < 2; i++)
                            {
                                if (screenManager.checkPoints(new Rectangle((int)_tweenObject.Location.X + 120 + i * 150 - _scale[i] + x_extra_gap_orientation, 580 + y_extra_gap_orientation - _scale[i], 85 + 2 * _scale[i], 85 + 2 * _scale[i])))
                                {
                                    AudioManager.PlaySound("click");
                                    isScreenMove = false;
                                    ButtonNumber = i;
                                    isClick[i] = true;
                                    IsButtonClicked = true;
                                    IsHomeNextClicked = true;
                                    break;
                                }
                            }
                        }
                    }

                }
            }                                          // Gesture Side Ended......
            // Called after this screen's own input handling on every frame.
            base.Update(gameTime);
        }
        /************************************************** Update Part End **************************************************/
    }
}
