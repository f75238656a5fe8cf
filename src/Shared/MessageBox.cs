/*
 * Shows a pause overlay: a dimmed screen, a panel with a title, and three 80-pixel buttons that
 * all move by one shared tween offset. ReInitialize resets the buttons and sets the offset to (0,
 * -600) before handing it to the tween manager. A tap on a button in Update marks it; UpdateScale
 * then grows and shrinks that button over several frames and, once it is back to normal size,
 * tweens the offset toward a Y of 850. When Update sees the offset at exactly 850, it stops the
 * tween and calls updtion with the button's index to choose the next screen.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using MonoGame.Extended.BitmapFonts;
using Microsoft.Xna.Framework.Input.Touch;
using Toy_Blast.Code_Files;
using Toy_Blast;

namespace Shared
{
    /// <summary>
    /// Like MainPage, this screen is one shared object reached through Instance.
    /// </summary>
    sealed class MessageBox : GameScreen
    {


        #region Declarations

        private const int massageBox_Width = 470;
        private const int massageBox_Height = 532;

        private int Outer_gap;
        private int massageBoxBorderLine = 30;

        private int Buttons_InnerGap = 30;
        private int offsetForInnerText = 6;

        private float innerTextsScaling = 0.8f;

        private int numberOfButton;
        public massageState drawMassageOn;
        private Texture2D[] Button;
        private int[] button = { 13, 12,14};


        /// <summary>
        /// _scale is each button's growth in pixels on every side (0 to 4); isClick marks a button
        /// that is still growing.
        /// </summary>
        public int[] _scale = new int[3];
        public bool[] isClick = new bool[3];
        /// <summary>
        /// The index of the button whose action is pending, or -1 when none is; Update resets it
        /// after running the action.
        /// </summary>
        private int clickedButton;
        public bool isButtonClicked;

        public Texture2D massageBoxImage;

        private bool isPauseScreen;
        public static int leftGap;

        private static MessageBox massageBox;

        private bool canDetectTouch;

        private TweenAccesors.TweenObject _tweenObject;
        #endregion




        #region Constructor

        private MessageBox()
        {
            isBottomAddAvailable = true;
            isTopAddAvailable = true;
            isServerAddAvailable = false;
            Button = new Texture2D[2];
            myGestureType = GestureType.Tap;
            // Between the two languages, only Text_Scaling and offsetForInnerText differ here.
            switch (ScreenManager.language)
            {
                case ScreenManager.Language.English:
                    massageBoxBorderLine = 30;
                    Buttons_InnerGap = 25;
                    offsetForInnerText = 6;
                    innerTextsScaling = 0.8f;
                    Text_Scaling = 0.75f;
                    break;
                case ScreenManager.Language.NonEnglish:
                    massageBoxBorderLine = 30;
                    Buttons_InnerGap = 25;
                    offsetForInnerText = 0;
                    innerTextsScaling = 0.8f;
                    Text_Scaling = 0.6f;
                    break;
            }
        }

        public static MessageBox Instance
        {
            get
            {
                if (massageBox == null)
                {
                    massageBox = new MessageBox();
                }
                return massageBox;
            }
        }
        #endregion


        #region Initialization

        public override void Initialize()
        {
            _tweenObject =  new TweenAccesors.TweenObject();
            numberOfButton = 3;
            base.Initialize();
        }

        public override void ReInitialize()                                     // Reset button states and start the slide-in animation
        {
            // Every button returns to normal size and unmarked each time the box is shown.
            for (int k = 0; k < isClick.Length; k++)
            {
                isClick[k] = false;
                _scale[k] = 0;
            }
            isButtonClicked = false;

            // leftGap is a public static field, reset to the screen width on every showing.
            leftGap = Device_Width;
            clickedButton = -1;
            _tweenObject.Equation = TweenEngine.TweenEquations.easeOutBack;
            // The panel and buttons are drawn shifted by this offset, so -600 starts them 600
            // pixels above their resting place.
            _tweenObject.Location = new Vector2(0, -600);
            this.screenManager.UpdateTweenTarget(_tweenObject, 1, 1, 0);
            
            
            base.ReInitialize();
        }

        #endregion

        #region Load, Update and Draw
        public override void LoadContent()
        {


            base.LoadContent();
        }
        /// <summary>
        /// Sets the adds Rectangle dimensions
        /// </summary>
        public override void SetAdRectangle()
        {
            // Ads use an 80-pixel strip along the top of the screen.
            screenManager.adProviderRectangle = new Rectangle(0, 0, Device_Width, 80);


            base.SetAdRectangle();
        }
        public override void Draw(GameTime gameTime)                            // Draw Your Textures Here
        {

            // Dims everything behind the box to 15 percent brightness.
            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.85f);//Draw The Background
            spriteBatch.Draw(GamePlay.Instance.SpriteArray[29], new Vector2(Device_Width / 2, Device_Height / 2) + this._tweenObject.Location, null, Color.White, 0
                            , new Vector2(GamePlay.Instance.SpriteArray[29].Width / 2, GamePlay.Instance.SpriteArray[29].Height / 2), 1f, 0, 0);
            // The title is centred using its measured width at 0.65 scale, then moved 80 pixels
            // right, at y 360 plus the offset.
            spriteBatch.DrawString(Bitmap_Font, "GAME PAUSED", new Vector2((Device_Width - Bitmap_Font.MeasureString("GAME PAUSED").Width * 0.65f) / 2 + 80, 360) + this._tweenObject.Location, Color.White, 0, new Vector2(0, 0), 0.65f, 0, 0);

            for (int i = 0; i < 3; i++)
            {

                                    // Button i sits at x 175 + 90i (175, 265 or 355) and y 422
                                    // plus the offset, and grows by _scale on every side: at
                                    // _scale 4 it becomes 88 by 88, with its corner moved 4 pixels
                                    // up and left.
                                    spriteBatch.Draw(GamePlay.Instance._assets[31+i], Rectangle(175 + i * (90) - _scale[i], 422 + (int)_tweenObject.Location.Y - _scale[i], 80 + 2 * _scale[i], 80 + 2 * _scale[i]), Color.White);
                             



            }


            base.Draw(gameTime);
        }

        public override void Update(GameTime gameTime)                          // To Catch user Touch Here
        {
            // The comparison is exact, so the action runs only on a frame where the offset's Y
            // equals 850; clickedButton is then reset to -1, so the action fires once.
            if (_tweenObject.Location.Y==850)
            {
                this.screenManager.tweenManager.killTarget(this._tweenObject);
                this.updtion(clickedButton);
                clickedButton = -1;
            }
            // The press animation advances one step per frame, before new taps are read.
            UpdateScale();

            while (TouchPanel.IsGestureAvailable)                               //Get TouchResults
            {
                this.gesture = TouchPanel.ReadGesture();                        //From TouchPanel

                if (gesture.GestureType == GestureType.Tap)                     //Catch TouchResult
                {

                    if (screenManager.isClickOnAdd())
                    {
                        break;
                    }
                            // Taps are ignored while a press animates or an action is pending, so
                            // one tap picks one button until the press and the slide-out finish.
                            if (!isButtonClicked && this.clickedButton == -1)                       //Is before animtion is finished
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    // Hit boxes are the unscaled 80 by 80 rectangles, moved with
                                    // the offset.
                                    if (screenManager.checkPoints(Rectangle(175 + j * (90), 422 + (int)this._tweenObject.Location.Y, 80, 80)))
                                    {
                                        AudioManager.PlaySound("click");
                                        this.isButtonClicked = true;
                                        this.isClick[j] = true;
                                        this.clickedButton = j;
                                        break;
                                    }
                                }
                            }



                     
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// This function is used to update/animate the click on the button.
        /// </summary>
        public void UpdateScale(int screenNumber = 0)
        {
            if (isButtonClicked)
            {                                                  //Button Clicked Animation
                for (int i = 0; i < isClick.Length; i++)
                {
                    if (isClick[i])
                    {
                        // A marked button grows one pixel per call (1, 2, 3, then 4, when its mark
                        // is cleared) and then shrinks one pixel per call back to 0.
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
                            // Only with screenNumber 0, the default that Update uses, does the
                            // clicked button's return to 0 start the exit tween: from offset (0,
                            // 0), with an elastic ease, toward the 850 that Update waits for.
                            if (screenNumber == 0)
                            {
                                if (i == clickedButton)
                                {
                                    isButtonClicked = false;

                                    this.screenManager.tweenManager.killTarget(this._tweenObject);
                                    _tweenObject.Equation = TweenEngine.TweenEquations.easeInOutElastic;
                                    _tweenObject.Location = new Vector2(0, 0);
                                    this.screenManager.UpdateTweenTarget(_tweenObject, 1, 1, 850);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Updates the clicked screen.
        /// </summary>
        /// <param name="updationValue">Pass a value depending on the screen that should be clicked.</param>
        public void updtion(int updationValue)
        {
            // The index is the button's column: 0 opens the level page, 1 swaps screens and then
            // reinitialises GamePlay, and 2 only swaps screens; -1 or any other value does
            // nothing.
            switch (updationValue)
            {
                case 2:
                    {
                        this.screenManager.swapScreen();
                        break;
                    }
                case 1:
                    {


                        this.screenManager.swapScreen();
                        GamePlay.Instance.ReInitialize();
                        break;
                    }
                case 0:
                    {
                       screenManager.setCurrentScreen(LevelPage.Instance, false, false);
                        break;
                    }

            }
        }
        #endregion

    }
}
