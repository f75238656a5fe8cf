using Microsoft.Xna.Framework;

namespace Shared
{
    /// <summary>
    /// The game that Activity1 creates and runs: a 480x800 portrait screen, the content built beside
    /// the program, and the ScreenManager component that runs every screen, starting with SplashScreen.
    /// </summary>
    public class Start : Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Start()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
            graphics.SupportedOrientations = DisplayOrientation.Portrait;
            Content.RootDirectory = "Content";
            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
        }

        protected override void Initialize()
        {
            // base.Initialize initializes ScreenManager, which loads its content (sprite batch, camera,
            // fonts, tween manager); the splash screen needs it and must be current before the first
            // Update or Draw, which index the current screen.
            base.Initialize();
            screenManager.setCurrentScreen(SplashScreen.Instance);
        }
    }
}
