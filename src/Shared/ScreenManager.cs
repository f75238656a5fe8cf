/*
 * Runs the game's screens as a MonoGame component. It keeps every GameScreen it has been handed
 * and tracks three of them: the one that gets Update, the one that is drawn, and an optional faded
 * screen drawn underneath it. setCurrentScreen, swapScreen and onBackKey switch between them.
 * LoadContent sets a fixed 480x800 (or 800x480) virtual resolution through a boxing camera, and
 * hit tests use that camera to map touches into it. A one-second timer counts toward banner
 * refreshes and, when game code raises flags, posts interstitial and rewarded ad loads to the
 * Android UI thread. Tween helpers build common animation sequences, and immersive fullscreen
 * flags are reapplied after screen changes and dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.Xml.Linq;
using Android.OS;
using Microsoft.AppCenter.Analytics;
using Com.Unity3d.Ads.Android;
using System.Timers;
using Android.Views;
using System.Diagnostics;
using Android.Content.PM;
using Microsoft.AppCenter.Crashes;
using Android.App;
using Android.Gms.Ads.Reward;
using Android.Gms.Ads;
using Android.Content;
using Spine;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using MyCamera.ViewportAdapters;
using MyCamera;
using Shared.Helpers;
using MonoGame.Extended.BitmapFonts;

namespace Shared
{
    /// <summary>
    /// Built once per game; the constructor stores the first instance in _instance so other code
    /// can reach it statically.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        /// <summary>
        /// Every screen that has been shown at least once, in first-shown order. Draw and Update
        /// find the current screen here with IndexOf, so a screen must go through setCurrentScreen
        /// before it can become current.
        /// </summary>
        public static List<GameScreen> gameScreens = new List<GameScreen>();
        #region  Variables
        // declear this variable for language choice
        public enum Language
        {
            English,
            NonEnglish
        }
        public static Language language;
        // declear this variable for device orientation, "use this in The folllowing code"
        public enum Orientation
        {
            Portrait,
            Landscape
        }
        /// <summary>
        /// Set in LoadContent and read by UpdateConfiguration to choose the virtual size: 480x800
        /// for portrait, 800x480 for landscape.
        /// </summary>
        public Orientation screen_orientation;
        public int device_width;
        public int device_height;
        public ContentManager screenManagerContent;
        public SpriteBatch spriteBatch;
        public static SpriteFont GameFont;
        public static SpriteFont ArialFont;
        // To Get All Gestures Performed On Touch Screen
        public static GestureSample currentGesture;

        /// <summary>
        /// Texture loaded as "blank" and stretched over fadedRect by fade, tinted black with
        /// partial alpha, to dim whatever was drawn before.
        /// </summary>
        public Texture2D blank;
        public static Texture2D massageBox;
        private static List<string> workingList = new List<string>();
        public static MouseState currentMouseState;
        public TweenEngine.TweenManager tweenManager;
        /// <summary>
        /// Screen that receives Update and the back key. setCurrentScreen and swapScreen set it
        /// together with drawableGameScreen, so after either call both point at the same screen.
        /// </summary>
        public static GameScreen updateableGameScreen;
        public static GameScreen drawableGameScreen;
        /// <summary>
        /// Previous screen kept visible beneath a popup. When non-null, Draw paints it first and
        /// the current screen on top, and swapScreen restores it as the current screen.
        /// </summary>
        public static GameScreen fadedGameScreen;
        /// <summary>
        /// Reassigned to drawableGameScreen on every Draw call.
        /// </summary>
        public static GameScreen AddPageGameScreen;
        public BitmapFont _bitmapFont;
        public BitmapFont _newFont;
        /// <summary>
        /// Covers the physical viewport as measured in LoadContent; fade draws without the camera
        /// matrix, so this rectangle is in backbuffer pixels.
        /// </summary>
        Rectangle fadedRect;
        public static XDocument languageManagerDocument;
        public static XDocument launguageDocument;
        private String currentCulture;
        public static String Game_Name;
        private float Button_BorderPercentage;
        private float TextScaling_Limit;
        /// <summary>
        /// Hit area tested by isClickOnAdd, in virtual coordinates, because checkPoints converts
        /// the touch through the camera first.
        /// </summary>
        public Rectangle adProviderRectangle;
        public static bool isBrowserLaunch = false;
        bool isMicrosoftAddAvailable;
        public static bool isScreenChange = false;
        /// <summary>
        /// Shared by the static Rectangle helper. Rectangle is a struct, so each return is a copy
        /// and later calls don't alter rectangles already handed out.
        /// </summary>
        static Rectangle rect = new Rectangle(0, 0, 0, 0);
        public static bool is_successful_connected = false;
        public static int GameVersion;
        public static bool isNewVersionAvailable = false;
        public static float _backgoundScale = 1f;
        #region Video AD Variable
        /// <summary>
        /// Raised by game code; the timer clears it on its next tick and posts LoadFullScreenAd to
        /// the UI thread, so each raise leads to one load attempt.
        /// </summary>
        public bool requestInterstitial = false;
        private System.Timers.Timer adTimer;
        /// <summary>
        /// Ticks of adTimer since the last banner request. It counts 1 to 600, and the tick after
        /// that resets it and requests a banner, so a request goes out about every 601 seconds.
        /// </summary>
        int bannerAdCount;
        public AdRequest _bannerAd;
        public Coin _coin_reward = new Coin();
        public Texture2D coin_back;
        public Matrix skeleton_projection;
        /// <summary>
        /// Left at its default, the first enum value, ShowRewardedVideo takes its default branch
        /// and tries the activity's reward ad before UnityAds.
        /// </summary>
        public RewardPriorityFirst _reward_priority;
        public Activity1 _activiy;
        #endregion
        #region Select Ad
        public static ScreenManager _instance;
        public Camera2D _camera;

        #region Variables
        public enum RewardPriorityFirst
        {
            Google, Unity
        }
        #endregion
        /// <summary>
        /// Same handshake as requestInterstitial: the timer clears it and posts LoadRewardAd to the
        /// UI thread.
        /// </summary>
        public static bool can_load_reward_video = false;
        #endregion
        #region Spine

        public Spine.SkeletonRenderer skeletonRenderer;
        #endregion
        #region  Initialization

        /// <summary>
        /// Level passed to ShowInterstitialAd, kept so ShowFullScreenAd can read it when it later
        /// runs on the UI thread without arguments.
        /// </summary>
        private int currentLevel;
        private int MaxLevelFromLocalDevice;
        private int MaxLevelNumberFromServer;
        /// <summary>
        /// The activity instance is read here and used by every ad and UI call below, so
        /// Activity1._instance has to be set before this component is built. The constructor also
        /// sends a first banner request at once instead of waiting 600 timer ticks.
        /// </summary>
        public ScreenManager(Game game)
            : base(game)
        {
            if (_instance == null)
            {
                _instance = this;
            }
            isNewVersionAvailable = false;
            Game_Name = "Fruit Mania";
            GameVersion = 5;
            _activiy = Activity1._instance;
            MainPage.GetCScoreList();
            _bannerAd = new AdRequest(this, "");                      

            _bannerAd.RequestAd();
        }

        /// <summary>
        /// Clears screens left from an earlier run. The null check keeps a second Initialize call
        /// from creating another timer and another Elapsed handler.
        /// </summary>
        public override void Initialize()
        {
            gameScreens.Clear();

           
                bannerAdCount = 0;
                if (adTimer == null)
                {
                    adTimer = new System.Timers.Timer();
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
                    // adTimer_Elapsed posts ad work through RunOnUiThread instead of calling the
                    // ad objects directly.
                    adTimer.Interval = 1000;
                    adTimer.Elapsed += adTimer_Elapsed;
                    adTimer.Start();
                }
                base.Initialize();
        }

        #region Video AD function
        /// <summary>
        /// Runs once per second off the game thread. Any exception is swallowed, so a throw
        /// part-way through skips the remaining checks until the next tick.
        /// </summary>
        protected void adTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (bannerAdCount < 600)
                { bannerAdCount++; }
                else
                {
                    bannerAdCount = 0;
                    _bannerAd.RequestAd();
                }


                if (requestInterstitial)
                {
                    // The flag is cleared before posting, so the following tick doesn't queue a
                    // second load.
                    requestInterstitial = false;
                    _activiy.RunOnUiThread(LoadFullScreenAd);
                }

                if (can_load_reward_video)
                {
                    can_load_reward_video = false;
                    _activiy.RunOnUiThread(LoadRewardAd);
                }
            }
            catch (Exception )
            {  }    

        }

        void LoadFullScreenAd()
        {

            // A request is built only when no interstitial is loaded yet; it carries the
            // activity's test device id.
            if (!_activiy.mInterstitialAd.IsLoaded)
            {
                    Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().AddTestDevice(_activiy.test_device_id).Build();
                    _activiy.mInterstitialAd.LoadAd(adRequest);
            }
        }
        public bool Is_Interstitial_Loaded()
        {
            if (_activiy.mInterstitialAd.IsLoaded)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Same pattern as LoadFullScreenAd, for the rewarded video unit named by the activity's
        /// rewarded_videoID.
        /// </summary>
        void LoadRewardAd()
        {
            if (!_activiy.reward.IsLoaded)
            {
                _activiy.reward.LoadAd(_activiy.rewarded_videoID, new Android.Gms.Ads.AdRequest.Builder().AddTestDevice(_activiy.test_device_id).Build());
            }
        }
        /// <summary>
        /// Tries the preferred network first and falls back to the other. If neither has a video
        /// ready, nothing is shown and Activity1.free_coins is set false.
        /// </summary>
        public void ShowRewardedVideo()
        {

            switch (_reward_priority)
            {
                case RewardPriorityFirst.Unity:
                    if (UnityAds.CanShow())
                    {
                        // Rewarded videos use the "rewardedVideo" zone, while ShowFullScreenAd
                        // uses "video".
                        UnityAds.SetZone("rewardedVideo");
                        UnityAds.Show();
                    }
                    else if (_activiy.reward.IsLoaded)
                    {

                        _activiy.reward.Show();
                    }
                    else
                    {
                        Activity1.free_coins = false;
                    }
                    break;
                default:
                    {
                        if (_activiy.reward.IsLoaded)
                        {

                            _activiy.reward.Show();
                        }
                        else if (UnityAds.CanShow())
                        {
                            UnityAds.SetZone("rewardedVideo");
                            UnityAds.Show();
                        }
                        else
                        {
                            Activity1.free_coins = false;
                        }
                    }
                    break;

            }        
           
        }

        public bool IsRewardLoaded()
        {
            return _activiy.reward.IsLoaded;

        }
        /// <summary>
        /// True when either source ShowRewardedVideo can fall back to has a video ready.
        /// </summary>
        public bool Is_Any_Vidoe_Ad_Available()
        {
            return _activiy.reward.IsLoaded || UnityAds.CanShow();
        }
        
        /// <summary>
        /// Stores the level and posts ShowFullScreenAd to the UI thread; the level decides whether
        /// any ad appears.
        /// </summary>
        public void ShowInterstitialAd(int level)
        {
            currentLevel = level;
            _activiy.RunOnUiThread(ShowFullScreenAd);
        }

        /// <summary>
        /// With an interstitial loaded, levels divisible by 9 show a Unity video if one can show,
        /// and other multiples of 3 show the interstitial. Without one, multiples of 3 show a Unity
        /// video if available. Examples: level 9 with Unity ready gives Unity; level 9 with Unity
        /// not ready gives the interstitial, since 9 % 3 == 0; level 6 gives the interstitial;
        /// level 4 shows nothing.
        /// </summary>
        void ShowFullScreenAd()
        {
            if (_activiy.mInterstitialAd.IsLoaded)
            {
                if (currentLevel % 9 == 0 && UnityAds.CanShow())
                {
                    UnityAds.SetZone("video");
                    UnityAds.Show();
                }
                else
                 if (currentLevel % 3 == 0)
                {
                    _activiy.mInterstitialAd.Show();
                }
            }
            else
              if (currentLevel % 3 == 0 && UnityAds.CanShow())
            {
                UnityAds.SetZone("video");
                UnityAds.Show();
            }
        }
        #endregion

        /// <summary>
        /// Order matters: the camera and Spine projection need device_width and device_height set
        /// first, and fadedRect reads the viewport size at this moment.
        /// </summary>
        protected override void LoadContent()
        {

            // Getting Device Width And Height On The Basis Of Orientation
            if (GetOrientation() == Orientation.Landscape)
            {
                device_width = 800;
                device_height = 480;
                screen_orientation = Orientation.Landscape;
            }
            else
            {
                device_width = 480;
                device_height = 800;
                screen_orientation = Orientation.Portrait;
            }

            // The boxing adapter letterboxes the fixed virtual size into the window. The camera
            // built on it supplies the view matrix for Draw and the ScreenToWorld mapping used by
            // checkPoints.
            var viewportadapter = new BoxingViewportAdapter(Game.Window, GraphicsDevice, device_width, device_height);
            _camera = new Camera2D(viewportadapter);
            _camera.Zoom = 1;

            #region Spine
            skeletonRenderer = new SkeletonRenderer(this.GraphicsDevice);
            skeletonRenderer.PremultipliedAlpha = false;
            // Top-left origin with y pointing down over the virtual size, so Spine skeletons line
            // up with SpriteBatch coordinates.
            skeleton_projection = Matrix.CreateOrthographicOffCenter(0, device_width, device_height, 0, 1, 0);

            #endregion
            screenManagerContent = Game.Content;
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);

            _bitmapFont = screenManagerContent.Load<BitmapFont>("custom_font");
            _newFont = screenManagerContent.Load<BitmapFont>("font3");

            // Loading The Custom GameFont From The Game Content
             GameFont = screenManagerContent.Load<SpriteFont>("game_font");

            blank = screenManagerContent.Load<Texture2D>("blank");


           coin_back = screenManagerContent.Load<Texture2D>(@"gamePage\33");


            fadedRect = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            // Created only once. Accessor registration applies to the tween engine globally, and
            // the try ignores any error from registering accessors or setting the waypoint limit.
            if (tweenManager == null)
            {
                tweenManager = new TweenEngine.TweenManager();

                try
                {
                    TweenEngine.Tween.registerAccessor(typeof(TweenAccesors.TweenObject), new TweenAccesors.Vector2Accessor());
                    TweenEngine.Tween.registerAccessor(typeof(TweenAccesors.TweenTexture2D), new TweenAccesors.SpriteAccessor());
                    TweenEngine.Tween.setWaypointsLimit(10);
                }
                catch { }
            }
            base.LoadContent();
        }


        #region GetOrientation
        /// <summary>
        /// getOrientation
        /// The game always runs in portrait orientation
        /// </summary>
        /// <returns></returns>
        private Orientation GetOrientation()
        {
            return Orientation.Portrait;
        }
        #endregion

        #region UpdateConfiguration
         // To Update Any change in Device's Orientation At Runtime
        public void UpdateConfiguration()
        {
            // Recomputes the virtual size from screen_orientation and rebuilds the camera. Each
            // known screen then relays out, the current screen's ad visibility is reapplied, and
            // the Spine projection is rebuilt last to match the new size.
            if (screen_orientation == Orientation.Landscape)
            {
                device_width = 800;
                device_height = 480;
            }
            else
            {
                device_width = 480;
                device_height = 800;
            }

            var viewportadapter = new BoxingViewportAdapter(Game.Window, GraphicsDevice, device_width,device_height);
            _camera = new Camera2D(viewportadapter);
            _camera.Zoom = 1;

            for (int i = 0; i < gameScreens.Count; i++)
            {
                gameScreens[i].UpdateConfiguration();
            }
            if (updateableGameScreen != null)
            {
                UpdateAds(updateableGameScreen.isTopAddAvailable, updateableGameScreen.isBottomAddAvailable);
            }
            skeleton_projection = Matrix.CreateOrthographicOffCenter(0, device_width, device_height, 0, 1, 0);

        }
        #endregion
        #endregion
        #endregion
        #region Work On GameScreens

        #region Draw
        /// <summary>
        /// Everything goes into one camera-transformed batch: the faded screen first if there is
        /// one, then the current screen over it, then the coin reward overlay last so it sits on
        /// top.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            
            GraphicsDevice.Clear(Color.Black);    // Clearing The Device 'ss

            // Deferred sort mode draws in call order, which is what produces this layering.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, _camera.GetViewMatrix(Vector2.Zero));
            // Function To Handle Screen Changes
            if (fadedGameScreen == null)
            {
                // drawableGameScreen must already be in gameScreens; IndexOf would return -1 and
                // the indexer would throw ArgumentOutOfRangeException.
                gameScreens[gameScreens.IndexOf(drawableGameScreen)].Draw(gameTime);   // Start To Drawing The Assets In Current Screen   
                AddPageGameScreen = drawableGameScreen;

            }
            else
            {
                gameScreens[gameScreens.IndexOf(fadedGameScreen)].Draw(gameTime);   // Start To Drawing The Assets In Current Screen
                AddPageGameScreen = drawableGameScreen;
                gameScreens[gameScreens.IndexOf(drawableGameScreen)].Draw(gameTime);   // Start To Drawing The Assets In Current Screen   
            }

            _coin_reward.Draw(spriteBatch, _bitmapFont, this);
            spriteBatch.End();           

            // Draw
            base.Draw(gameTime);
        }
        #endregion

        #region Update
        public override void Update(GameTime gameTime)
        {

            // On Handling Back Key From Game Exit Event
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                // Handled before the screen update, so a screen switch made by onBackKey applies
                // to this frame's Update call.
                onBackKey();
            }
            // Updation Of Screens On The Basic Of Screens Index
            gameScreens[gameScreens.IndexOf(updateableGameScreen)].Update(gameTime);
            // Tweens advance by real elapsed seconds, e.g. about 0.0167 per frame at 60 fps.
            tweenManager.update((float)gameTime.ElapsedGameTime.TotalSeconds);  // Update Tween Values On The Basis Of GameTime
            _coin_reward.Update(this);
            base.Update(gameTime);
        }
        #endregion

        /// <summary>
        /// Starts the coin animation that Update and Draw advance every frame.
        /// </summary>
        public void RewardCoin(int coin_count)
        {
            _coin_reward.Initialize(coin_count, this);
        }
        /// <summary>
        /// targetRelative adds the given amount to the starting value, e.g. 100 on a value of 50
        /// ends at 150.
        /// </summary>
        public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, float relativeTargetPosition)
        {
            TweenEngine.Tween.to(_tweenObject, _accessor, duration).ease(_tweenObject.Equation).targetRelative(relativeTargetPosition).start(tweenManager);

        }

        /// <summary>
        /// target() makes relativeTargetPosition an absolute end value here, unlike the overload
        /// above.
        /// </summary>
        public void UpdateTweenTarget(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, float relativeTargetPosition)
        {
            TweenEngine.Tween.to(_tweenObject, _accessor, duration).ease(_tweenObject.Equation).target(relativeTargetPosition).start(tweenManager);
        }
        public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, Vector2 _target_position)
        {
            TweenEngine.Tween.to(_tweenObject, _accessor, duration).ease(_tweenObject.Equation).target(_target_position.X, _target_position.Y).start(tweenManager);
        }
        /// <summary>
        /// With isReward_load the object slides to (0,0) over 1 s and stays there. Otherwise it
        /// slides to (0,0) in 0.5 s, waits 2 s, then moves to (-510,-510) in 0.5 s, taking it off
        /// screen.
        /// </summary>
        public void UpdateComplete(TweenAccesors.TweenObject _tweenObject,bool isReward_load=false)
        {
            if (isReward_load)
            {
                var line = TweenEngine.Tween.to(_tweenObject, 0, 1f).target(0f, 0f).ease(_tweenObject.Equation);
                line.start(tweenManager);
            }
            else
            {
                var hideLine = TweenEngine.Timeline.createSequence()
                   .push(TweenEngine.Tween.to(_tweenObject, 0, 0.5f).target(0f, 0f).ease(_tweenObject.Equation))
                    .push(TweenEngine.Tween.to(_tweenObject, 0, 0.5f).target(-510f, -510f).ease(_tweenObject.Equation).Delay(2))
                    ;
                hideLine.start(tweenManager);
            }
        }
       
        /// <summary>
        /// Resets the texture to invisible, scale 0, at the screen centre. It then grows to 1.5
        /// while fading in over 1.5 s, and moves to target while scaling to scale over 1 s, for 2.5
        /// s in total.
        /// </summary>
        public void Update_Power(TweenAccesors.TweenTexture2D _tweenObject, Vector2 target,float scale)
        {
            _tweenObject.setTransparency(0f);
            _tweenObject.setPosition(device_width / 2, device_height / 2);
            _tweenObject.setScale(0f, 0f);
            var hideLine = TweenEngine.Timeline.createSequence()
                .beginParallel()
                    .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.scale, 1.5f).target(1.5f, 1.5f).ease(TweenEngine.TweenEquations.easeOutBack))
                    .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.Transparency, 1.5f).target(1f).ease(TweenEngine.TweenEquations.easeNone))// while scale the opacity from 0f to 1f. 
               .end()
                .beginParallel()
                   .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.position, 1f).target(target.X, target.Y).ease(TweenEngine.TweenEquations.easeInSine))
                    .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.scale, 1f).target(scale, scale).ease(TweenEngine.TweenEquations.easeInSine))
               .end();
            hideLine.start(tweenManager);
        }

        /// <summary>
        /// Starts from whatever state the caller left. Scales to 1 over 1 s, then flies to target
        /// while fading to transparent over 0.75 s.
        /// </summary>
        public void Update_Point(TweenAccesors.TweenTexture2D _tweenObject, Vector2 target)
        {
            var hideLine = TweenEngine.Timeline.createSequence()
                .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.scale, 1f).target(1f, 1f).ease(TweenEngine.TweenEquations.easeOutBack))
                .beginParallel()
                    .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.position, 0.75f).target(target.X, target.Y).ease(TweenEngine.TweenEquations.easeInSine))
                    .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.Transparency, 0.75f).target(0f).ease(TweenEngine.TweenEquations.easeInSine))
               .end();

            hideLine.start(tweenManager);
        }
        public void UpdateTween(TweenAccesors.TweenTexture2D _tweenObject, int _accessor, float duration, Vector2 _targetPosition,TweenEngine.TweenEquation _equation)
        {

            TweenEngine.Tween.to(_tweenObject, _accessor, duration).ease(_equation).target(_targetPosition.X, _targetPosition.Y).start(tweenManager);
        }

        /// <summary>
        /// Starts from scale 0.5. The rotate case pulses scale between 0.5 and 0.3 with 100 yoyo
        /// repeats. The other case moves to target over 1 s while fading toward 0.1 over 2 s,
        /// repeating that pair 100 times from its start values.
        /// </summary>
        public void UpdateHand(TweenAccesors.TweenTexture2D _tweenObject, Vector2 target,bool isRotateBolck=false)
        {
            _tweenObject.setScale(0.5f, 0.5f);
            if (isRotateBolck)
            {
                var hideLine = TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.scale, 1f).target(0.3f, 0.3f).ease(TweenEngine.TweenEquations.easeNone)
                   .Delay(0f)
                   .repeatYoyo(100, 0);
                hideLine.start(tweenManager);

            }
            else
            {
                var hideLine = TweenEngine.Timeline.createParallel()
                    .beginParallel()
                        .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.position, 1f).target(target.X, target.Y).ease(TweenEngine.TweenEquations.easeNone))
                        .push(TweenEngine.Tween.to(_tweenObject, TweenAccesors.TweenType.Transparency, 2f).target(0.1f, 0.1f).ease(TweenEngine.TweenEquations.easeNone))
                   .end().Delay(0f)
                     .repeat(100, 0);

                hideLine.start(tweenManager);
            }
           
        }
        protected override void UnloadContent()
        {
            base.UnloadContent();
        }
        #endregion
               
        /// <summary>
        /// Tests the last recorded gesture against the button through the camera, as
        /// checkPoints(Rectangle) does.
        /// </summary>
        public bool IsClickBackKey(Rectangle _backButton)
        {
            if (checkPoints(_backButton))
            {
                return true;
            }

            return false;
        }
        public List<GameScreen> screenList { get { return gameScreens; } }

        #region setCurrentScreen
        // change screen with addtional feature of faded screen
        public void setCurrentScreen(GameScreen ScreenInstance, bool isPreviousScreenFaded = false,  bool isWordListAlwaysUpdates = false)
        {
           
            // A faded switch keeps the screen currently drawn underneath as fadedGameScreen; any
            // other switch drops the faded screen.
            if (isPreviousScreenFaded)
            {
                if (isPreviousScreenFaded == true)
                {
                    fadedGameScreen = drawableGameScreen;
                }
            }
            else
            {
                fadedGameScreen = null;
            }

            // First use of a screen: it is registered, given this manager, loaded and initialised
            // once. Later switches skip this block and only call ReInitialize.
            if (!gameScreens.Contains(ScreenInstance))
            {
                gameScreens.Add(ScreenInstance);
                ScreenInstance.screenManager = this;
                ScreenInstance.LoadContent();

                updateableGameScreen = ScreenInstance;

                updateableGameScreen.Initialize();
            }
            updateableGameScreen = ScreenInstance;
            drawableGameScreen = updateableGameScreen;
            updateableGameScreen.myGestureType = drawableGameScreen.myGestureType;


            updateableGameScreen.ReInitialize();  // Reinitalize Every (Pause , Lose , Win) Screen After It's Active 

            // The screen's ad rectangle is set before the ad views are updated at the end of this
            // method.
            updateableGameScreen.SetAdRectangle();
            isScreenChange = true;

            // Fullscreen flags are reapplied on every switch, then the ad layout follows the new
            // screen.
            Do_full_screen();
            UpdateAds(updateableGameScreen.isTopAddAvailable, updateableGameScreen.isBottomAddAvailable);
             
        }
        #endregion

        #region swapScreen
        // revert back to last faded screen
        public void swapScreen()
        {
            // Does nothing when no screen is faded. Otherwise the faded screen becomes current
            // again without ReInitialize, so it resumes in the state it was left in.
            if (fadedGameScreen != null)
            {
                updateableGameScreen = fadedGameScreen;
                updateableGameScreen.SetAdRectangle();
                updateableGameScreen.myGestureType = fadedGameScreen.myGestureType;
                drawableGameScreen = updateableGameScreen;
                fadedGameScreen = null;
                isScreenChange = true;
                UpdateAds(updateableGameScreen.isTopAddAvailable, updateableGameScreen.isBottomAddAvailable);
                Do_full_screen();
               
            }
        }
        #endregion

        /// <summary>
        /// Only isTopadd is read: it shows or hides the activity's layoutBottom view, and
        /// isBottomAd does not affect the result.
        /// </summary>
        public void UpdateAds(bool isTopadd, bool isBottomAd)
        {
            if (isTopadd)
            {
                _activiy.layoutBottom.Visibility = ViewStates.Visible;
            }
            else
            {
                _activiy.layoutBottom.Visibility = ViewStates.Invisible;
            }

        }

        #region checkPoints
        /// <summary>
        /// Maps the last gesture position through the camera into virtual coordinates and converts
        /// it to ints for Contains. Convert.ToInt32 rounds halves to even, e.g. 10.5 becomes 10,
        /// and Contains counts the left and top edges but not the right and bottom.
        /// </summary>
        public bool checkPoints(Rectangle hitBox)
        {

            Vector2 TouchPoint = _camera.ScreenToWorld(currentGesture.Position);
            return hitBox.Contains(Convert.ToInt32(TouchPoint.X), Convert.ToInt32(TouchPoint.Y));// For checking User Touch, its position and particular rectangle
        }

        #region checkPoints for flat color rect (availble from start to any)
        /// <summary>
        /// Strict comparisons leave out all four edges, unlike the Rectangle overload: a touch
        /// exactly at topLeft.X misses.
        /// </summary>
        public bool checkPoints(Vector2 topLeft, int assets_Width, int assets_height)
        {
            Vector2 TouchPoint = _camera.ScreenToWorld(currentGesture.Position);
            if (TouchPoint.X > topLeft.X && TouchPoint.X < topLeft.X + assets_Width)
            {
                if (TouchPoint.Y > topLeft.Y && TouchPoint.Y < topLeft.Y + assets_height)
                {
                    return true;
                }
            }


            return false;
        }
        #endregion

        /// <summary>
        /// Takes an explicit screen position instead of the last gesture, and uses the float
        /// Contains, so nothing is rounded.
        /// </summary>
        public bool checkPoints(Rectangle hitBox,Vector2 tappingPos)
        {

            Vector2 TouchPoint = _camera.ScreenToWorld(tappingPos);
            return hitBox.Contains(TouchPoint.X,TouchPoint.Y);// For checking User Touch, its position and particular rectangle
        }
        #endregion
        // creates rectangle with x ,y ,width and height 
        public static Rectangle Rectangle(int x, int y, int width, int height)
        {

            // Writes into the shared static rect and returns it by value.
            rect.X = x;
            rect.Y = y;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }

        #region fadeScreen
        // Fades screen by drawing a alpha texture on that screen
        public void fade(float fading_percentage)
        {
            // Uses its own batch without the camera matrix and covers the whole backbuffer. Alpha
            // is the percentage over 100, e.g. 60 gives Color.Black * 0.6.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, null);
            spriteBatch.Draw(blank, fadedRect, Color.Black * (fading_percentage / 100));
            spriteBatch.End();
        }
        #endregion
        /// <summary>
        /// Function to check the click on add
        /// </summary>
        /// <returns>Returns True if add is clicked</returns>
        public bool isClickOnAdd()
        {
            // Returns true whenever a server ad is shown and the touch lands in
            // adProviderRectangle, even if the click URL is null or empty. The link opens only if
            // some activity can handle the view intent; an exception on this path makes the method
            // return false.
            if (updateableGameScreen.isServerAddAvailable)
            {
                if (checkPoints(adProviderRectangle))
                {
                    try
                    {
                        if (_bannerAd.CLickURL != null)
                        {
                            if (_bannerAd.CLickURL != "")
                            {
                                Android.Net.Uri uri = Android.Net.Uri.Parse(_bannerAd.CLickURL);
                                Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                                if (Activity1._instance.PackageManager.QueryIntentActivities(intent, 0).Count > 0)
                                {
                                    Activity1._instance.StartActivity(intent);
                                }
                            }
                        }
                        return true;
                    }
                    catch { }
                }
            }
            return false;
        }
        #region onBackKey
        // On Click Back Key Funtion 
        public void onBackKey()
        {
            // The level page shows the exit dialog. Any other screen that is neither the splash
            // screen nor the game summary goes through the popup logic below. Remaining cases fall
            // to the final else.
            if (updateableGameScreen == LevelPage.Instance)
                ShowExitDialog();
            else if (updateableGameScreen != LevelPage.Instance && updateableGameScreen != SplashScreen.Instance && !(Toy_Blast.GamePlay.isGameSummaryPage))
            {
                // With nothing faded, the back key opens the MessageBox popup over the current
                // screen.
                if (fadedGameScreen == null)
                {
                    setCurrentScreen(MessageBox.Instance, true);
                }
                else
                {
                    // Reward and buy popups report a video closed without reward to GamePlay
                    // instead of swapping back; other popups return to the faded screen.
                    if (updateableGameScreen == RewardVideoPopUp.Instance || updateableGameScreen == Toy_Blast.BuyScreen.Instance)
                    {
                        Toy_Blast.GamePlay.Instance.UserClosedVideoWithoutReward();
                    }
                    else
                    {
                        swapScreen();
                    }
                }
            }
            else
            {
                if (updateableGameScreen == LevelPage.Instance)
                {
                    LevelPage.Instance.onBackKey();
                }
                else if (Toy_Blast.GamePlay.isGameSummaryPage)
                {
                    Toy_Blast.GamePlay.isGameSummaryPage = false;
                    setCurrentScreen(LevelPage.Instance, false, false);
                }
            }
        }

       

        /// <summary>
        /// Yes moves the task to the background instead of finishing it; No reapplies the immersive
        /// flags. The dialog can't be cancelled by touching outside, and it is shown from the UI
        /// thread.
        /// </summary>
        private void ShowExitDialog()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(Activity1._instance);

            alert.SetTitle("Do you want to exit ?");

            alert.SetPositiveButton("Yes", (senderAlert, args) =>
            {
                Game.Activity.MoveTaskToBack(true);
            });

            alert.SetNegativeButton("No", (senderAlert, args) =>
            {

                Do_full_screen();
            });

            alert.SetCancelable(false);

            alert.SetOnCancelListener(_activiy);
            _activiy.RunOnUiThread(() =>
            {
                alert.Show();
            });
        }

        /// <summary>
        /// ORs hide-navigation, immersive-sticky, fullscreen and low-profile into the current decor
        /// flags. Existing flags are kept, and repeated calls leave the same result.
        /// </summary>
        public void Do_full_screen()
        {
            int uiOptions = (int)_activiy.Window.DecorView.SystemUiVisibility;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
                uiOptions |= (int)SystemUiFlags.LowProfile;
            _activiy.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }

        #endregion
    }
}
