using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended.BitmapFonts;
using Toy_Blast;

namespace Shared
{
    /// <summary>
    /// Base class for all game screens
    /// </summary>
    public abstract class GameScreen
    {
        #region Properties

        private int ButtonWidth = 200;
        private int ButtonHeight = 70;
        private float TextScaling = 1.0f;
        private List<string> WordsString = new List<string>();


        // indicates of microsoft test ad is available
        private bool isMicrosoftAd = false;

        // indicates of server ad is available
        private bool isServerAd = false;

        // indicates of google ad is available
        private bool isGoogleAd = false;

        // indicates mouse is pressed
        private bool isMousePressed;

        // GameFont
        static SpriteFont font;

        static Rectangle rect = new Rectangle(0, 0, 0, 0);

        static Vector2 vect = new Vector2(0, 0);

        static Color _color = Color.White;

        bool isButtonClicked;
        private int buttonNumber = -1;
        public int ButtonNumber
        {
            get
            {
                return buttonNumber;
            }
            set
            {
                buttonNumber = value;
            }
        }

        public bool IsButtonClicked
        {
            get
            {
                return isButtonClicked;
            }
            set
            {
                isButtonClicked = value;
            }
        }


        public int Button_Width
        {
            get
            {
                return ButtonWidth;
            }

            set
            {
                ButtonWidth = value;
            }
        }

        public bool isMouse_Pressed
        {
            get { return isMousePressed; }
            set { isMousePressed = value; }
        }

        public BitmapFont Bitmap_Font
        {
            get {
                return screenManager._bitmapFont;
            }
        }
        public BitmapFont NEW_FONT
        {
            get
            {
                return screenManager._newFont;
            }
        }
        public int Button_Height
        {
            get
            {
                return ButtonHeight;
            }

            set
            {
                ButtonHeight = value;
            }
        }

        public float Text_Scaling
        {
            get
            {
                return TextScaling;
            }

            set
            {
                TextScaling = value;
            }
        }
        public List<string> wordsList
        {
            get
            {
                return WordsString;
            }

            set
            {
                WordsString = value;
            }
        }

        /// <summary>
        /// indicates of server ad is available
        /// </summary>
        public bool isServerAddAvailable
        {
            get { return isServerAd; }
            set { isServerAd = value; }
        }
        /// <summary>
        /// indicates of microsoft test ad is available
        /// </summary>
        public bool isTopAddAvailable
        {
            get { return isMicrosoftAd; }
            protected set { isMicrosoftAd = value; }
        }

        /// <summary>
        /// indicates of google ad is available
        /// </summary>
        public bool isBottomAddAvailable
        {
            get { return isGoogleAd; }
            protected set { isGoogleAd = value; }
        }
        /// <summary>
        /// Gets the sprite batch of the current screen manager
        /// </summary>
        public SpriteBatch spriteBatch
        {
            get { return screenManager.spriteBatch; }
        }
        /// <summary>
        /// Set or get the screenManager property of the code
        /// Indicates the screen this spriteBatch belongs to
        /// </summary>
        public ScreenManager screenManager
        {
            get { return myScreenManager; }
            set { myScreenManager = value; }

        }

        ScreenManager myScreenManager;

        // gets the GameFont
        public static SpriteFont gameFont
        {
            get { return ScreenManager.GameFont; }
        }

        // gets the ArialFont;
        public static SpriteFont ArialFont
        {
            get { return ScreenManager.ArialFont; }
        }

        GestureType gestureType;
        /// <summary>
        /// Set up a value for GestureType
        /// </summary>
        public GestureType myGestureType
        {
            get
            {
                return gestureType;
            }
            set
            {
                gestureType = value;

                TouchPanel.EnabledGestures = value;
            }
        }
        /// <summary>
        /// Set a value to the products gesture variable
        /// </summary>
        public GestureSample gesture
        {
            get { return ScreenManager.currentGesture; }
            protected set { ScreenManager.currentGesture = value; }
        }

        /// <summary>
        /// Single object of the MouseState declared for the code
        /// </summary>
        public MouseState MouseState
        {
            get { return ScreenManager.currentMouseState; }
            protected set { ScreenManager.currentMouseState = value; }
        }

        /// <summary>
        /// Get the width of the device
        /// This check is implemented using the screenManager property
        /// </summary>
        public int Device_Width
        {
            get { return screenManager.device_width; }
        }

        /// <summary>
        /// Get the height of the device
        /// This check is implemented using the screenManager property
        /// </summary>
        public int Device_Height
        {
            get { return screenManager.device_height; }
        }

        #endregion

        /// <summary>
        /// Default constructor for GameScreen
        /// </summary>
        protected GameScreen()
        {
           
        }

        /// <summary>
        /// GameScreen method to initialize with all variables and values set at the start
        /// </summary>
        public virtual void Initialize()
        {
            
        }
        public virtual void ReInitialize()
        {

        }
        /// <summary>
        /// Load the content needed
        /// </summary>
        public virtual void LoadContent()
        {
            

        }

        /// <summary>
        /// Common method to draw all objects related to the game screen
        /// </summary>
        /// <param name="gameTime">Information collected from the time the game started</param>
        public virtual void Draw(GameTime gameTime)
        {
            if (isServerAddAvailable && screenManager._bannerAd.CLickURL != null && screenManager._bannerAd.CLickURL != "")
            {
                spriteBatch.Draw(screenManager._bannerAd.Adimage, screenManager.adProviderRectangle, null, Color.White);
            }
            
        }

        public virtual void SetAdRectangle()
        {

        }

        /// <summary>
        /// Common method to update all objects related to the game screen
        /// </summary>
        /// <param name="gameTime">Information collected from the time the game started</param>
        public virtual void Update(GameTime gameTime)
        {


            
        }

        public virtual void UpdateConfiguration()
        {

        }

        /// <summary>
        /// UnloadC content for the game screen
        /// </summary>
        public virtual void UnloadContent()
        {


        }

        /// <summary>
        /// Generic method to load assets
        /// </summary>
        /// <typeparam name="T">Template for the type of class to be loaded</typeparam>
        /// <param name="assetsName">Name of the asset to be loaded</param>
        public T LoadAsset<T>(string assetsName)
        {
            return screenManager.screenManagerContent.Load<T>(assetsName);
        }

        /// <summary>
        /// Generic method to load individual screen based assets
        /// </summary>
        /// <typeparam name="T">Template for the type of class to be loaded</typeparam>
        /// <param name="assetsName">Name of the asset to be loaded</param>
        /// <param name="screenManager">Screen the assets belongs to</param>
        public T LoadAsset<T>(string assetsName, ScreenManager screenManager)
        {
            return screenManager.screenManagerContent.Load<T>(assetsName);
        }

        /// <summary>
        /// Method to declare object information for a Rectangle variable
        /// </summary>
        /// <param name="x">The x value of the rectangle (position)</param>
        /// <param name="y">The y value of the rectangle (position)</param>
        /// <param name="width">The width of the rectangle</param>
        /// <param name="height">The height of the rectangle</param>
        /// <returns>Rectangle with the specified x value, y value, width and height value</returns>
        public Rectangle Rectangle(int x, int y, int width, int height)
        {
            rect.X = x;
            rect.Y = y;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }

        /// <summary>
        /// Method to declare object information for a Vector2 variable
        /// </summary>
        /// <param name="x">The x value of the Vector2</param>
        /// <param name="y">The y value of the Vector2</param>
        /// <returns>Vector2 with the specified x and y values</returns>
        public Vector2 Vector2(float x, float y)
        {
            vect.X = x;
            vect.Y = y;
            return vect;
        }

        /// <summary>
        /// Method to colour information for a Color object
        /// </summary>
        /// <param name="R">The red color value of the color object (0-255)</param>
        /// <param name="G">The green color value of the color object (0-255)</param>
        /// <param name="B">The blue color value of the color object (0-255)</param>
        /// <param name="A">The alpha color value of the color object (0-255)</param>
        public Color ColorUpdate(byte R, byte G, byte B, byte A = 255)
        {
            _color.R = R;
            _color.G = G;
            _color.B = B;
            _color.A = A;
            return _color;
        }
    }


}
