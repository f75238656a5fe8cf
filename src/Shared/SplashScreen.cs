/*
 * Loading screen shown first. It loads sounds, music, the loading image and level page textures on
 * the calling thread, then starts a background thread for the level map and gameplay assets. Draw
 * shows the loading image with the shared progressvalue centred as a percentage. Once that value
 * reaches 100, Update moves to the main page, starts music, switches to the level page and sets up
 * feedback.
 */
using Shared;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Threading;
using Shared.Helpers;
using MonoGame.Extended.BitmapFonts;

namespace Shared
{
    /// <summary>
    /// Singleton reached through Instance; the private constructor prevents other instances.
    /// </summary>
    sealed class SplashScreen : GameScreen
    {
        /// <summary>
        /// Set outside this class; Update leaves the splash only after it reaches 100.
        /// </summary>
        public static int progressvalue = 0;
        Texture2D Logo, loading;
        private static SplashScreen splashScreen;
        
        public static bool isSplash = false;
        bool loadedAsset = false;
        #region Singleton
        SplashScreen()
            : base()
        { }

        public static SplashScreen Instance
        {
            get
            {
                if (splashScreen == null)
                {
                    splashScreen = new SplashScreen();
                }
                return splashScreen;
            }
        }
        #endregion

        #region Intialization

       

        public override void Initialize()
        {
            base.Initialize();                    
        }

        public override void LoadContent()
        {
            AudioManager.LoadSounds(screenManager.screenManagerContent);
            AudioManager.LoadMusic(screenManager.screenManagerContent);

           
            loading = LoadAsset<Texture2D>("loading");
            for (int i = 0; i < LevelPage.Instance._textures.Length; i++)
            {
                LevelPage.Instance._textures[i] = LoadAsset<Texture2D>(@"LevelPage\" + i);
            }

            LevelPage.Instance.Load_Files_Per_Mode();


            LoadAssetOnBackgroundThread();

            base.LoadContent();
        }

        void LoadAssetOnBackgroundThread()
        {
            // The thread gives LevelPage and GamePlay this screen manager before loading, because
            // those screens have not yet gone through setCurrentScreen. It runs while the game
            // loop keeps drawing this screen.
            Thread loadThread = new Thread(()=>
            {
                #region Loading Level page

                LevelPage.Instance.screenManager = screenManager;
                LevelPage.Instance.LoadLevelPageMap();

                #endregion

                #region Loading Game Play

                Toy_Blast.GamePlay.Instance.screenManager = screenManager;

                Toy_Blast.GamePlay.Instance.LoadAssetOnThread();

                #endregion

            });
            loadThread.Start();            
        }
        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(loading, Rectangle(0, 0, Device_Width, Device_Height), Color.White);
            // Text x is (Device_Width - measured width) / 2, which centres it horizontally; y is
            // fixed at 375.
            spriteBatch.DrawString(Bitmap_Font, progressvalue.ToString() + " %", Vector2((Device_Width - 1.0f * Bitmap_Font.MeasureString(progressvalue.ToString() + " %").Width) / 2, 375), ColorUpdate(20, 200, 255, 255), 0f, Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
            base.Draw(gameTime);
        }
        #endregion

        #region Update
        public override void Update(GameTime gameTime)
        {
            if (progressvalue >= 100)
            {
                // MainPage is registered and initialised first, then LevelPage becomes current
                // within the same frame.
                screenManager.setCurrentScreen(MainPage.Instance);
                AudioManager.PlayMusic("bg",true);
                screenManager.setCurrentScreen(LevelPage.Instance);

                FeedbackHelper.Default.Initialise(screenManager, false);

                // Reset so the switch happens only once.
                progressvalue = 0;

              
            }
            base.Update(gameTime);
        }
        #endregion
    }
}
