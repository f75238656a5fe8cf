/*
 * Runs the game's title screen and loads and saves the player's progress. Static fields
 * (settingArray, _power_count, LevelNumber, TotalCoins) and the singleton's per-level star and
 * score arrays are filled by GetCScoreList from database rows. The update and store helpers write
 * them back, and each helper opens its own DatabaseHelperClass. On screen, ReInitialize places the
 * play button and starts a two-step scale pulse, which Update restarts whenever the pulse's
 * completion callback reports it finished. A tap in Update only records IsButtonClicked and
 * ButtonNumber; the next Update passes that number to UpdteButtons, which changes screen, opens a
 * review or toggles sound and music.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Toy_Blast.Code_Files;
using MonoGame.Extended.BitmapFonts;
using Microsoft.Xna.Framework.Input.Touch;
using Toy_Blast;
using DBHelper;
using Microsoft.Xna.Framework.Content;
using Shared.Helpers;
using TweenEngine;

namespace Shared
{
    /// <summary>
    /// The private constructor and the Instance property make this one shared object; the static
    /// methods reach the per-level arrays through Instance.
    /// </summary>
    sealed class MainPage : GameScreen                          //MainPage Class Declaration
    {
        #region Declaration

        /// <summary>
        /// The play-button loop in Update runs once, with i equal to 0.
        /// </summary>
        private const int numberOfButton = 1;
        private int X_gap;
        private const int Buttons_gap = 17;

        private int buttonGap;
        private int About_HelpImageButton_Width;
        public Texture2D[] _texture;
        public Texture2D[] _fb_buttons;

        /// <summary>
        /// UpdateConfiguration overwrites this with 400, and ReInitialize calls UpdateConfiguration
        /// before it uses Y_gap to place the play button.
        /// </summary>
        private int Y_gap = 225;

        public Texture2D button;
        public int[] adventure_starList_;
        public int[] score_list;
        /// <summary>
        /// settingArray holds, in order, the Sound, Music, Review, Launch and Language columns of
        /// the first score row; Language reads as -1 when empty and the others as 0. _power_count
        /// holds the five counts read by AssignToyBlastValues.
        /// </summary>
        public static int[] settingArray = new int[5], _power_count = new int[5];
        /// <summary>
        /// The one-based current level; storeLevelAndTotalScore writes this static value rather
        /// than a parameter.
        /// </summary>
        public static int LevelNumber;
        public static int TotalScoreUpdate = 0;
        /// <summary>
        /// Loaded from the TotalCoin column of score row 1 only when the table has exactly four
        /// rows; reset to 0 when the table is empty.
        /// </summary>
        public static int TotalCoins = 0;
        public static Random ran = new Random();
        Color AllColor = new Color(255,243,0);
        enum Sound {
            On,Off
        }
        public float fb_scale = 0.65f;
        public float y_gap_fb = 350;
        public static bool isSettingButton;
        /// <summary>
        /// Backing field for Instance, created lazily on first access.
        /// </summary>
        private static MainPage mainPage;
        public Texture2D textBackground;
        /// <summary>
        /// Completion callback of the pulse sequence; Update polls its is_finished flag, so
        /// ReInitialize must have created it before the first Update.
        /// </summary>
        private OnComlpete onComlpete;
        private TweenAccesors.TweenTexture2D _play_button;
        private int buttonNumber;
        private bool initialize_spine;
        public string button_text = "";
        #endregion




        #region Constructor

        private MainPage()
        {
            // Text scale depends on the language chosen in ScreenManager at the time the singleton
            // is first built, not on later changes.
            switch (ScreenManager.language)
            {
                case ScreenManager.Language.English: Text_Scaling = 0.9f;
                    break;
                case ScreenManager.Language.NonEnglish: Text_Scaling = 0.7f;
                    break;
            }
            myGestureType = GestureType.Tap;
            isBottomAddAvailable = false;
            _texture = new Texture2D[5];
            _fb_buttons = new Texture2D[2];
            // Best star count and best score per level, indexed by level number minus one, so
            // level numbers 1 to 1100 fit.
            adventure_starList_ = new int[1100];
            score_list = new int[1100];

        }

        /// <summary>
        /// The first access builds the screen; every later access returns the same object.
        /// </summary>
        public static MainPage Instance
        {
            get
            {
                if (mainPage == null)
                {
                    mainPage = new MainPage();
                }
                return mainPage;
            }
        }
        #endregion



        #region Initialization

        public override void Initialize()                       //Initialization of all objects
        {
            TotalScoreUpdate = 0;
            // _texture[4] must already be loaded by LoadContent when this runs, because the tween
            // keeps it as the image that is drawn and hit-tested for the play button; ReInitialize
            // replaces the starting position set here.
            _play_button = new TweenAccesors.TweenTexture2D(_texture[4],new Vector2(Device_Width/2, Device_Height/2-100),new Vector2(1,1),0,Color.White);
            base.Initialize();
        }

        public override void ReInitialize()                  //ReInitialize playButton and Buttons
        {
            isSettingButton = true;
            X_gap = (Device_Width - Button_Width) / 2;
            About_HelpImageButton_Width = 80;
            buttonGap = 20;


            GamePlay.isGameSummaryPage = false;
            GetTotalScore();
            buttonNumber = 0;
            this.initialize_spine = false;
            UpdateConfiguration();
            // IndexOf gives -1 when LevelPage is not in the list. It is looked up here and removed
            // further down, so the level screen is dropped from the screen list whenever this page
            // is shown again.
            int screenNumber = ScreenManager.gameScreens.IndexOf(LevelPage.Instance);
            // Killing earlier tweens on the button first stops a sequence from a previous visit
            // from still writing its scale after the reset below.
            screenManager.tweenManager.killTarget(_play_button);
            // With Y_gap set to 400 by UpdateConfiguration, the button centre lands at
            // (Device_Width / 2, 520).
            _play_button.setPosition(Device_Width / 2, Y_gap + 120);
            _play_button.setScale(1, 1);
            this.onComlpete = new OnComlpete();
            // Scale goes to (0.93, 1.07) over one time unit, then to (1.07, 0.93), giving a
            // squash-and-stretch pulse; the callback marks the end so Update can start the next
            // round.
            Timeline.createSequence().beginSequence().
                                push(Tween.to(_play_button, TweenAccesors.TweenType.scale, 1).target(0.93f, 1.07f)
           .ease(TweenEquations.easeNone))
           .push(Tween.to(_play_button, TweenAccesors.TweenType.scale, 1).target(1.07f, 0.93f)
           .ease(TweenEquations.easeNone)).end().start(screenManager.tweenManager).setCallback(this.onComlpete);

            if (screenNumber != -1)
            {
                ScreenManager.gameScreens.RemoveAt(screenNumber);
            }

            

            base.ReInitialize();
        }

        #endregion

        #region Save Data to Database
        /// <summary>
        /// This function updates the following values: music, sound, review, launcht-sound, language,
        /// Updates the power-ups stored in the database.
        /// </summary>
        /// <param name="power">Specifies the equivlant ID of the module on which should be updated.</param>
        /// <param name="updatedValue">Specifies the value which module should be updated to.</param>
        /// <param name="id">Equivalent Id of the module which should be updated.</param>
        /// <param name="coins">Total Number of coins available for the particular user.</param>
        public static void UpdateDatabaseInfo(int power, int updatedValue, int id,int coins)
        {
            // Integers are turned into strings by concatenating them with an empty string, because
            // the helper takes strings. Any exception from the database is caught and dropped, so
            // the call returns normally either way.
            try
            {
                DatabaseHelperClass db = new DatabaseHelperClass();
                db.UpdatePowerInfo(power, id, "" + updatedValue, "" + coins);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates the values of the following infos stored in the database:
        /// Music,Sound,Review,Launch-Sound,Language
        /// </summary>
        /// <param name="infoToUpdate">Specifies the module that should be updated.</param>
        /// <param name="updatedValue">Specifies the value which module should be updated to.</param>
        public void UpdateInfo(int infoToUpdate,String updatedValue)
        {
            // infoToUpdate selects the stored setting; this class passes 0 for the sound toggle
            // and 1 for the music toggle, matching the settingArray indexes. Exceptions are caught
            // and dropped.
            try
            {
                DatabaseHelperClass db = new DatabaseHelperClass();
                db.UpdateInfo(infoToUpdate, updatedValue);
            }
            catch
            {
            }
        }
        #endregion

        #region Get Stored values from Database
        /// <summary>
        /// Gets the following values stored in the database
        /// Music,Sound,Review,launch Image,Launch Text,Language,Total Coins,Power values, Level Stars and Scores
        /// </summary>
        public static void GetCScoreList()
        {
            // Default Level Initialization....
            for (int p = 0; p < Instance.adventure_starList_.Length; p++)
            {
                // Every level starts at zero stars and zero score, so levels with no star row read
                // as unplayed.
                Instance.adventure_starList_[p] = 0;
                Instance.score_list[p] = 0;
            }

            // Unlike the store helpers, this method has no try block. A failed read, or a
            // non-numeric value passed to Convert.ToInt32 (which throws FormatException), reaches
            // the caller.
            DatabaseHelperClass db = new DatabaseHelperClass();
            IList<tblScore> scoreRows = db.ReadModeInformation();
            IList<tblStar> starRows = db.ReadLevelInformation();

            // Row 0 holds the level and the five settings. Only when the table has exactly four
            // rows do rows 1 to 3 supply the other data, so a count of 2 or 3 loads row 0 alone.
            if (scoreRows.Count > 0)
            {
                // Level has no empty-string check, so it must be numeric; a null string converts
                // to 0.
                LevelNumber = Convert.ToInt32(scoreRows[0].Level);
                // A null column also passes this not-empty test, and Convert.ToInt32 turns a null
                // string into 0.
                if (scoreRows[0].Sound != "")
                {
                    settingArray[0] = Convert.ToInt32(scoreRows[0].Sound);
                }
                else
                {
                    settingArray[0] = 0;
                }
                if (scoreRows[0].Music != "")
                {
                    settingArray[1] = Convert.ToInt32(scoreRows[0].Music);
                }
                else
                {
                    settingArray[1] = 0;
                }
                if (scoreRows[0].Review != "")
                {
                    settingArray[2] = Convert.ToInt32(scoreRows[0].Review);
                }
                else
                {
                    settingArray[2] = 0;
                }
                if (scoreRows[0].Launch != "")
                {
                    settingArray[3] = Convert.ToInt32(scoreRows[0].Launch);
                }
                else
                {
                    settingArray[3] = 0;
                }
                if (scoreRows[0].Language != "")
                {
                    settingArray[4] = Convert.ToInt32(scoreRows[0].Language);
                }
                else
                {
                    // Only Language defaults to -1 rather than 0 when empty, both here and in the
                    // no-row branch below.
                    settingArray[4] = -1;
                }

                if (scoreRows.Count == 4)
                {
                    #region Getting Toyblast Values
                    // Row 1 supplies the coin total and the five counts in _power_count.
                    AssignToyBlastValues(scoreRows[1]);
                    #endregion

                    #region Getting Level Page
                     // Row 2 supplies LevelPage's three power counts and three active flags.
                     AssignLevelPagePower(scoreRows[2]);
                    #endregion

                    #region Getting Game Values
                    // Row 3 supplies the five in-game power flags on GamePlay.
                    AssignGamePowerStatus(scoreRows[3]);
                    #endregion
                }

            }
            else
            {
                // With no saved rows, the player starts at level 1 with no coins, all settings 0
                // except Language at -1, and no powers; the LevelPage and GamePlay arrays keep
                // whatever they held.
                LevelNumber = 1;
                TotalCoins = 0;
                settingArray[0] = 0;
                settingArray[1] = 0;
                settingArray[2] = 0;
                settingArray[3] = 0;
                settingArray[4] = -1;
                _power_count[0] = 0;
                _power_count[1] = 0;
                _power_count[2] = 0;
                _power_count[3] = 0;
                _power_count[4] = 0;
            }
            if (starRows.Count > 0)
            {
                // The Level column is one-based: a row with Level "3", Star "2" and Score "450"
                // sets adventure_starList_[2] to 2 and score_list[2] to 450. A Level below 1 or
                // above 1100 throws IndexOutOfRangeException.
                for (int j = 0; j < starRows.Count; j++)
                {
                    if (starRows[j].Star == "")
                    {
                        Instance.adventure_starList_[j] = 0;
                    }
                    else
                    {
                        Instance.adventure_starList_[Convert.ToInt32(starRows[j].Level) - 1] = Convert.ToInt32(starRows[j].Star);
                    }
                    if (starRows[j].Score == "")
                    {
                        Instance.score_list[j] = 0;
                    }
                    else
                    {
                        Instance.score_list[Convert.ToInt32(starRows[j].Level) - 1] = Convert.ToInt32(starRows[j].Score);
                    }
                }
            }
            
        }

        /// <summary>
        /// Gets the Game Power Values and assigns it to the variables in Game Screen.
        /// </summary>
        /// <param name="tblScore">Struture storing the information after retrieving it from the database.</param>
        private static void AssignGamePowerStatus(tblScore tblScore)
        {
                // Columns map to is_power_active slots as Language 0, Launch 1, Music 2, Review 3
                // and Sound 4. Empty text or "0" gives false, and any other text, such as "1" or
                // "7", gives true.
                if (tblScore.Language != "")
                {
                    if (tblScore.Language == "0")
                    {
                        GamePlay.Instance.is_power_active[0] = false;
                    }
                    else
                    {
                        GamePlay.Instance.is_power_active[0] = true;
                    }
                }
                else
                {
                    GamePlay.Instance.is_power_active[0] = false;
                }

                if (tblScore.Launch != "")
                {
                    if (tblScore.Launch == "0")
                    {
                        GamePlay.Instance.is_power_active[1] = false;
                    }
                    else
                    {
                        GamePlay.Instance.is_power_active[1] = true;
                    }
                }
                else
                {
                    GamePlay.Instance.is_power_active[1] = false;
                }

                if (tblScore.Music != "")
                {
                    if (tblScore.Music == "0")
                    {
                        GamePlay.Instance.is_power_active[2] = false;
                    }
                    else
                    {
                        GamePlay.Instance.is_power_active[2] = true;
                    }
                }
                else
                {
                    GamePlay.Instance.is_power_active[2] = false;
                }

                if (tblScore.Review != "")
                {
                    if (tblScore.Review == "0")
                    {
                        GamePlay.Instance.is_power_active[3] = false;
                    }
                    else
                    {
                        GamePlay.Instance.is_power_active[3] = true;
                    }
                }
                else
                {
                    GamePlay.Instance.is_power_active[3] = false;
                }
                if (tblScore.Sound != "")
                {
                    if (tblScore.Sound == "0")
                    {
                        GamePlay.Instance.is_power_active[4] = false;
                    }
                    else
                    {
                        GamePlay.Instance.is_power_active[4] = true;
                    }
                }
                else
                {
                    GamePlay.Instance.is_power_active[4] = false;
                }
        }

        /// <summary>
        /// Retrieving and Updating Power Counts and Total Coins
        /// </summary>
        /// <param name="tblScore">Struture storing the information after retrieving it from the database.</param>
        private static void AssignToyBlastValues(tblScore tblScore)
        {
            // TotalCoin is converted without an empty check, so an empty string here throws
            // FormatException before any power count is read; null converts to 0.
            TotalCoins = Convert.ToInt32(tblScore.TotalCoin);
            // Language, Launch, Music, Review and Sound fill _power_count slots 0 to 4 in that
            // order, with empty text read as 0.
            if (tblScore.Language != "")
            {
                _power_count[0] = Convert.ToInt32(tblScore.Language);
            }
            else
            {
                _power_count[0] = 0;
            }
            if (tblScore.Launch != "")
            {
                _power_count[1] = Convert.ToInt32(tblScore.Launch);
            }
            else
            {
                _power_count[1] = 0;
            }
            if (tblScore.Music != "")
            {
                _power_count[2] = Convert.ToInt32(tblScore.Music);
            }
            else
            {
                _power_count[2] = 0;
            }
            if (tblScore.Review != "")
            {
                _power_count[3] = Convert.ToInt32(tblScore.Review);
            }
            else
            {
                _power_count[3] = 0;
            }
            if (tblScore.Sound != "")
            {
                _power_count[4] = Convert.ToInt32(tblScore.Sound);
            }
            else
            {
                _power_count[4] = 0;
            }
        }

        /// <summary>
        /// Retrieving and Updating the Level Page power counts and active powers
        /// </summary>
        /// <param name="tblScore">Struture storing the information after retrieving it from the database.</param>
        private static void AssignLevelPagePower(tblScore tblScore)
        {
            // Language, Launch and Music give LevelPage's three power counts; Review, Sound and
            // TotalCoin give its three active flags.
            if (tblScore.Language != "")
            {
                LevelPage.Instance._power_count[0] = Convert.ToInt32(tblScore.Language);
            }
            else
            {
                LevelPage.Instance._power_count[0] = 0;
            }
            if (tblScore.Launch != "")
            {
                LevelPage.Instance._power_count[1] = Convert.ToInt32(tblScore.Launch);
            }
            else
            {
                LevelPage.Instance._power_count[1] = 0;
            }
            if (tblScore.Music != "")
            {
                LevelPage.Instance._power_count[2] = Convert.ToInt32(tblScore.Music);
            }
            else
            {
                LevelPage.Instance._power_count[2] = 0;
            }
            if (tblScore.Review != "")
            {
                if (tblScore.Review == "0")
                {
                    LevelPage.Instance.is_active_power[0] = false;
                }
                else
                {
                    LevelPage.Instance.is_active_power[0] = true;
                }
            }
            else
            {
                LevelPage.Instance.is_active_power[0] = false;
            }
            if (tblScore.Sound != "")
            {
                if (tblScore.Sound == "0")
                {
                    LevelPage.Instance.is_active_power[1] = false;
                }
                else
                {
                    LevelPage.Instance.is_active_power[1] = true;
                }
            }
            else
            {
                LevelPage.Instance.is_active_power[1] = false;
            }

            // TotalCoin changes the flag only for "0" or "1". Any other non-empty value leaves
            // is_active_power[2] as it was, unlike the two flags above, which treat any text other
            // than "0" as true.
            if (tblScore.TotalCoin != "")
            {
                if (tblScore.TotalCoin == "0")
                {
                    LevelPage.Instance.is_active_power[2] = false;
                }
                else if (tblScore.TotalCoin == "1")
                {
                    LevelPage.Instance.is_active_power[2] = true;
                }
            }
            else
            {
                LevelPage.Instance.is_active_power[2] = false;
            }
        }
        #endregion

        #region Getting Total Score
        void GetTotalScore()
        { 
        
        }
        #endregion


        #region Store Level and Total Score

        /// <summary>
        /// Stores the Level against the ID of the user in the database.
        /// </summary>
        /// <param name="ID">User ID for which LevelNumber should be updated.</param>
        public static void storeLevelAndTotalScore(int ID)                          // This Function is used to store the Level number to DataBase
        {
            // Set LevelNumber before calling, since that static field is what gets saved for row
            // ID; exceptions are caught and dropped.
            try
            {
                DatabaseHelperClass db = new DatabaseHelperClass();
                db.UpdateMainLevel("" + LevelNumber, ID);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the Level and the total coins against the ID of the user.
        /// </summary>
        /// <param name="ID">User ID for which LevelNumber and TotalCoins should be updated.</param>
        /// <param name="totalCoins">Total Coins as per the user ID input.</param>
        public static void storeLevelAndTotalScore(int ID,int totalCoins)                          // This Function is used to store the Level number and total coins to DataBase
        {
            // Works like the one-argument overload but also writes totalCoins; the static
            // TotalCoins field is neither read nor changed here.
            try
            {
                DatabaseHelperClass db = new DatabaseHelperClass();
                db.UpdateMainLevel("" + LevelNumber, ID, "" + totalCoins);
            }
            catch
            {
            }
        }
        #endregion


        #region Store Coins and Number of Stars for a Level
        /// <summary>
        /// Stores the Level Star value and Level Scored for a Level in the DB table for Level and Stars.
        /// </summary>
        public static void storeCoinForLevel()
        {
            // GamePlay.levelNumber is one-based, so level 1 uses slot 0. A value of 0 or above
            // 1100 throws IndexOutOfRangeException, which the catch discards before anything is
            // saved.
            try
            {
                // A stored star count of zero is taken to mean the level has no row yet, so this
                // result is inserted as a new row and also becomes the in-memory best.
                if (Instance.adventure_starList_[GamePlay.levelNumber - 1] == 0)
                {
                    Instance.adventure_starList_[GamePlay.levelNumber - 1] = GamePlay.levelStar;
                    Instance.score_list[GamePlay.levelNumber - 1] = GamePlay.levelScore;
                    DatabaseHelperClass db = new DatabaseHelperClass();
                    db.Insert(new tblStar("" + GamePlay.levelNumber, Convert.ToString(GamePlay.levelStar), Convert.ToString(GamePlay.levelScore)));
                }
                else
                {
                    // Otherwise stars and score are each kept at their own best: stored 2 stars
                    // and 500 with a new run of 1 star and 800 leaves 2 stars and 800, and that
                    // pair is written back.
                    if (Instance.adventure_starList_[GamePlay.levelNumber - 1] < GamePlay.levelStar)
                    {
                        Instance.adventure_starList_[GamePlay.levelNumber - 1] = GamePlay.levelStar;
                    }
                    if (Instance.score_list[GamePlay.levelNumber - 1] < GamePlay.levelScore)
                    {
                        Instance.score_list[GamePlay.levelNumber - 1] = GamePlay.levelScore;
                    }

                    DatabaseHelperClass db = new DatabaseHelperClass();
                    db.UpdateLevelInfo("" + GamePlay.levelNumber, "" + Instance.adventure_starList_[GamePlay.levelNumber - 1], "" + Instance.score_list[GamePlay.levelNumber - 1]);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Load, Update and Draw

        public override void LoadContent()                                          //Load Content For - background, playButton, facebook buttons and setting buttons
        {
            textBackground = LoadAsset<Texture2D>("mainPageBackGround");

            button = LoadAsset<Texture2D>("MainPage\\play1");
            _fb_buttons[0] = LoadAsset<Texture2D>("fb_signin");
            _fb_buttons[1] = LoadAsset<Texture2D>("fb_share");

            // Loads MainPage\0 to MainPage\4. Slots 0 and 1 are picked by settingArray[0], slots 2
            // and 3 by settingArray[1], and slot 4 becomes the play button image in Initialize.
            for (int k = 0; k < _texture.Length; k++)                               // Looping For All Other Textures
            {
                _texture[k] = LoadAsset<Texture2D>("MainPage\\" + k);
            }

            base.LoadContent();
        }

        public override void Draw(GameTime gameTime)
        {
            // The background is stretched to fill the whole device area.
            spriteBatch.Draw(textBackground, Rectangle(0, 0, Device_Width, Device_Height), Color.White);
            // The review button uses LevelPage's texture 1, so LevelPage's content must be loaded
            // first. With x_for_other_button at 210 and y at 710, it sits at (10, 710).
            spriteBatch.Draw(LevelPage.Instance._textures[1], Vector2(220-x_for_other_button,y_for_other_button), Color.White);
            // settingArray[0], which UpdteButtons toggles between 0 and 1, picks texture 0 or 1,
            // drawn at (100, 710).
            spriteBatch.Draw(Instance._texture[settingArray[0]], Vector2(310 - x_for_other_button,y_for_other_button), null, Color.White, 0, new Vector2(), 1, 0, 0);
            
                // Music uses texture 2 plus settingArray[1], so 0 gives texture 2 and 1 gives
                // texture 3, drawn at (180, 710).
                spriteBatch.Draw(Instance._texture[2+settingArray[1]], Vector2(390 - x_for_other_button, y_for_other_button), null, Color.White, 0, new Vector2(), 1, 0, 0);
               
            
            // The button is drawn around its centre at the tween's scale times 0.65, so a tween
            // scale of 1.07 draws the image at about 0.70 of its size.
            spriteBatch.Draw(_play_button._image, _play_button.getPosition(), null, _play_button.getColor(), _play_button.getRotation(), new Vector2(_play_button._image.Width / 2, _play_button._image.Height / 2), _play_button.getScale()*0.65f, 0, 0);



            base.Draw(gameTime);
        }

        public override void UpdateConfiguration()
        {
            // ReInitialize calls this method. Its fixed positions replace the field defaults and
            // are shared by Draw and the hit tests in Update.
            Y_gap = 400;
            y_for_other_button = 710;
            x_for_other_button = 210;
            base.UpdateConfiguration();
        }

        public override void Update(GameTime gameTime)                                  //Update Function For pressing the button
        {
            if (!this.initialize_spine)
            {
               
                this.initialize_spine = true;
            }
            // The pulse sequence's callback sets is_finished. Clearing it and starting the same
            // two-step sequence keeps the button pulsing for as long as the page updates.
            if (this.onComlpete.is_finished)
            {
                this.onComlpete.is_finished = false;
                Timeline.createSequence().beginSequence().
                                push(Tween.to(_play_button, TweenAccesors.TweenType.scale, 1).target(0.93f, 1.07f)
               .ease(TweenEquations.easeNone))
               .push(Tween.to(_play_button, TweenAccesors.TweenType.scale, 1).target(1.07f, 0.93f)
               .ease(TweenEquations.easeNone)).end().start(screenManager.tweenManager).setCallback(this.onComlpete);
            }
            // A tap recorded on an earlier Update is acted on here, so screen changes happen one
            // frame after the touch and outside the gesture loop.
            if (IsButtonClicked)
            {
                IsButtonClicked = false;
                UpdteButtons(ButtonNumber);
            }
            // Each branch that reacts ends with break, which leaves any further queued gestures
            // for the next Update.
            while (TouchPanel.IsGestureAvailable)                                   //Analysing TouchScreen
            {
                this.gesture = TouchPanel.ReadGesture();                            //Getting TouchScreen Info
                // A touch on the ad area consumes this gesture and ends the loop.
                if (screenManager.isClickOnAdd())                                   //Check Ad Rewards
                {
                    break;
                }
                // A tap at (400, 20), inside an area the size of the sign-in texture, is consumed
                // here and ends the loop.
                if (screenManager.checkPoints(new Vector2(400, 20), _fb_buttons[0].Width, _fb_buttons[0].Height))
                {
                    switch (Activity1._instance.login_status_button)
                    {
                        case 0:
                            
                            break;
                        case 1:
                         
                            break;
                        default:
                           
                            break;
                    }
                    break;
                }
                else if (screenManager._activiy.fb_login_start)
                {
                    // While a login is in progress, every gesture ends the loop. Once connected, a
                    // tap in the 160 by 60 box at x (Device_Width - 160) / 2 + 10, y 470 clears
                    // the login flags and the status text; for example, the box is at x 170 on a
                    // 480-wide screen.
                    if (ScreenManager.is_successful_connected)                                
                    {
                        if (screenManager.checkPoints(new Rectangle((Device_Width - 160) / 2 + 10, 470, 160, 60)))
                        {


                            screenManager._activiy.fb_login_start = false;
                            screenManager._activiy.connecting_status = "";
                            ScreenManager.is_successful_connected = false;
                        }
                    }
                    break;


                }
                else if (!IsButtonClicked)
                {
                    for (int i = 0; i < numberOfButton; i++)
                    {
                        // The play button's hit box is its full unscaled texture centred on the
                        // tween position, so it does not follow the 0.65 draw scale or the pulse.
                        if (screenManager.checkPoints(new Rectangle((int)(_play_button.getPosition().X - _play_button._image.Width / 2), (int)(_play_button.getPosition().Y - _play_button._image.Height / 2), _play_button._image.Width, _play_button._image.Height)))
                        {
                            switch (i)
                            {
                                case 0:
                                    // ButtonNumber 2 makes UpdteButtons open the level page.
                                    IsButtonClicked = true;
                                    ButtonNumber = 2;
                                    AudioManager.PlaySound("click");
                                    break;
                                case 1:
                                    IsButtonClicked = true;
                                    ButtonNumber = 2;
                                    AudioManager.PlaySound("click");
                                    break;
                            }
                            break;
                        }

                    }
                    // These hit tests reuse Draw's positions: review at (10, 710), sound at (100,
                    // 710) and music at (180, 710), each sized by the texture currently shown.
                    if (screenManager.checkPoints(new Vector2(220 - x_for_other_button, y_for_other_button), LevelPage.Instance._textures[1].Width, LevelPage.Instance._textures[1].Height))
                    {
                        IsButtonClicked = true;
                        ButtonNumber = 1;
                        AudioManager.PlaySound("click");
                        break;

                    }
                    else if (screenManager.checkPoints(new Vector2(310 - x_for_other_button, y_for_other_button), _texture[settingArray[0]].Width, _texture[settingArray[0]].Height))
                    {
                        IsButtonClicked = true;
                        ButtonNumber = 5;
                        AudioManager.PlaySound("click");
                        break;
                    }
                    else if (screenManager.checkPoints(new Vector2(390 - x_for_other_button, y_for_other_button), _texture[2 + settingArray[1]].Width, _texture[2 + settingArray[1]].Height))
                    {
                        IsButtonClicked = true;
                        ButtonNumber = 6;
                        AudioManager.PlaySound("click");
                        break;
                    }

                    else if (screenManager.checkPoints(new Rectangle( 130 - x_for_other_button + 10,(int)y_for_other_button+5,70,70 ))){
                        break;

                    }

                }
            }
            base.Update(gameTime);
        }



        public void drawButtonsAndTexts()
        {
            Texture2D barTexture = _texture[4];
            for (int i = 0; i < numberOfButton; i++)                                //Looping for TotalButtons
            {
                
            }

        }


        #endregion

        /// <summary>
        /// UpdateConfiguration sets these to 710 and 210; Draw and Update subtract
        /// x_for_other_button from fixed x values to place the bottom row of buttons.
        /// </summary>
        private float y_for_other_button;
        private int x_for_other_button;
        

       
        #region Update Buttons (not UPDATE screen based on buttons)

        /// <summary>
        /// This function updattes the screen based on the button pressed.
        /// </summary>
        /// <param name="buttonNumber">Equivlanet which determines the screen to be called is stored.</param>
        public void UpdteButtons(int buttonNumber)                                     //Takes different actions for On Button Click
        {
            // The numbers match those set in Update: 2 is play, 1 is review, 5 is sound and 6 is
            // music; 0 only stops the play button's tweens.
            switch (buttonNumber)
            {
                case 0:
                    {
                        this.screenManager.tweenManager.killTarget(_play_button);
                        break;
                    }
                case 2:
                    {
                        // The play button's tweens are stopped before the screen changes, so the
                        // pulse does not keep running while the level page is shown.
                        this.screenManager.tweenManager.killTarget(_play_button);
                        screenManager.setCurrentScreen(LevelPage.Instance, false, false);
                        break;
                    }
                case 1:
                    {
                        
                        FeedbackHelper.Default.Review();
                        break;
                    }
                
                case 5:
                    {
                        // Flips settingArray[0] between 0 and 1 and saves the new value under info
                        // 0. Any other value is left unchanged and nothing is saved.
                        switch (settingArray[0])
                        {
                            case 0:

                                UpdateInfo(0, "1");
                                settingArray[0] = 1;
                                break;
                            case 1:

                                UpdateInfo(0, "0");
                                settingArray[0] = 0;
                                break;
                        }
                        break;
                    }
                case 6:
                    {
                        // Judging by the calls below, music setting 1 means stopped and 0 means
                        // playing. The flag and the database are updated before the audio changes.
                        switch (settingArray[1])
                        {
                            case 0:

                                UpdateInfo(1, "1");
                                settingArray[1] = 1;
                                AudioManager.StopMusic();                      //Turn Off Music From All Screens
                                break;
                            case 1:

                                UpdateInfo(1, "0");
                                settingArray[1] = 0;
                                AudioManager.PlayMusic("bg", true);                      //Turn On Music From All Screens
                                break;
                        }
                        break;
                    }
            }
        }
        #endregion



        #region Draw Setting Button on Screen
        public void drawSetting()
        {

        }
        #endregion


        public static void ResetGame()
        {
           

        }
    }
}
