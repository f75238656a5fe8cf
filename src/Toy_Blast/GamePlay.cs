/*
 * Holds the gameplay screen's state and some of its lifecycle methods. The state is a large set of
 * fields, and the static ones (moves, canShoot, levelNumber and others) are reached through the
 * type name, as RewardUserMoves does with GamePlay.moves. LoadAssetOnThread fills the texture
 * arrays and creates the spine objects while raising the splash screen's progress value, and it
 * finishes by forcing that value to 100. Action_After_Effect, IceCreationComplete and the two
 * rewarded-video handlers are callbacks. Each one changes the board or move state and then either
 * hands control back through screenManager.swapScreen or, for ice creation, calls Rearrange_finish
 * once no other board work is queued.
 */
using System.Xml.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoGame.Extended.BitmapFonts;
using MonoGameLightningDemoLib;
using Penguin_Rescue;
using System.Runtime.Serialization.Formatters.Binary;
using Android.Content;
using Microsoft.Xna.Framework.Media;
using Android.Gms.Ads;
using Android.Content.Res;
using TweenAccesors;
using Toy_Blast.Code_Files;
using TweenEngine;
using Microsoft.AppCenter.Crashes;

namespace Toy_Blast
{
    /// <summary>
    /// This class handles the game play. 
    /// This class serves as a easy way to keep track of all the game object and data.
    /// </summary>
    sealed partial class GamePlay : Shared.GameScreen
    {
        #region Variables

        #region  public
        /// <summary>
        /// Static fields such as this one belong to the type rather than to a single screen object,
        /// so every GamePlay instance reads and writes the same value.
        /// </summary>
        public static bool isGameSummaryPage;
        public static int levelNumber;
        public static int moves;
        public static int targetScore;
        public static int starCount;
        private TweenTexture2D _crystal_star;
        private TweenTexture2D _achievement_text;
        public static int levelStar;
        public static int levelScore;
        public float bar_length;
        private Mapping_Image _image_data;
        public static int upperGap;
        public static int leftGap;
        public static int imageWidth;
        public static int imageHeight;
        public static int rows;
        public static int cols;
        private int extraYGap;
        private Particle_Animation _animation;
        private Xml_Animation _light;
        private SpineAnimation _bonus_time;
        private Xml_Animation _ice_create;
        private TweenAccesors.TweenTexture2D _no_more_match;
        /// <summary>
        /// this is used for game timer.
        /// </summary>
        private GameTime _gametime;
        private int previousRow, previousCol;
        private bool isRearrangementDone;
        public bool canDetectTouch;
        private string _currentColor;
        private int countGap;
        private float rotation;
        private int delay, index;
        public static bool canShoot;
        private bool canGrow;
        public static float stepSize;
        private bool isGoalScreen;
        public static bool goalScreenCanMove;
        public static bool canFinalTry;
        private bool canTypeChange;
        private bool showMovesBonusText;
        public bool canGoFurther;
        private bool noMoreMatch,noMoreMatchText;
        public static bool is_user_rewarded;
        private static GamePlay gamePage;
        /// <summary>
        /// Only retry_count has an explicit initializer; pet_rescued_count and
        /// noOfTreasureAvaliable start at the int default of zero.
        /// </summary>
        public int retry_count=0,pet_rescued_count, noOfTreasureAvaliable;
        public static float timerOffset;
        #endregion



        #region private
        private Xml_Animation _butter_fly;
        private Xml_Animation _ice_shine;
        private int xHelp, yHelp, sourceRectColumn, helpTextNumber;
        private int max_help_number;
        #endregion

        #region Spine_Variable__
        public Penguin_Rescue.SpineAnimation _video_ad, _video_ad_back;
        #endregion

        //For No More Match
        NoMoreMatchSwap temp_swap;
        int comboSound;
        bool canMove;
        int delayForGoal;
        bool isBannerShow;
        int bannerDelay;
        public bool isDrawHelp;
        #endregion

        #region Properties
        public TweenObject _tweenObject;
        public int currentTreasureIndex;
        Texture2D gameBackground;
        Rectangle gameBackgroundSource;
        public int worldNumber;
        private bool _DrawHelp;
        #endregion

        #region World_1
        bool movesBonus;
        bool isUpdateTween;
        TweenObject _tweenObjectMovement;
        public int calCulateLevel;
        #endregion
        bool istimerStart;

        int girlNumber;
        public int special_Collect_type;

        //For World 2
        public int secondTreasureIndex;
        Vector2 girlPosition;
        Rectangle _boardRectangle;

        #region world_3
        #region public
        public static float delayCollect;
        public static bool canSetMoveindexMatrix;

        #endregion



        #region private
        private int virtualMoves;
        public bool isIceDeleted;

        public int _bombMovesCount, _generated_ball;
        private int power_selected;
        private bool available_match;
        private string selected_corner;
        public static bool is_generate_toys;
        public int counter_for_generate_toys;
        private bool create_special;

        #endregion
        #endregion

        #region world_4
        public static int rotor_leaf, stack_ring_count;
        private int bullet_number, sides;
        private float light_rotate;
        private BitmapFont _description_font;
        public bool is_all_blast;
        private bool show_you_win_text;
        private bool update_matrix;
        #endregion

        private int alpha_crystal;
        public bool isCrystalChange;


        #region Ice_Creation
        public bool isCreateIce;
        private string index_to_update;
        #endregion

        public Shared.GamePets panda_game; 
        public float scale_for_orientation;

        bool continue_screen;
        public int max_counter_for_toys;
        Vector2 eyePostion, eyeScale;
        float help_box_scale;
        Shared.GamePets _hand_spine;
        int help_block_value;
        string help_block_value_string;
        private int color_cube_row, color_cube_col;
        bool is_cube_color_change;
        OnComlpete _no_match_callback;
        private bool isReinitializeMethod;
        Microsoft.Xna.Framework.Vector2 moves_bonus_position;
        float bar_start_x;
        internal float bar_total_width;
        float scal_bomb_effect;
        public SuperNova_Particle_Effect _rope_burn;
        #region cross rocket_new
        bool isBomb_available;
        #endregion
        bool is_bomb_explode;
        internal static bool is_cross_rocket, is_rocket_tool;


        #region Method
        /// <summary>
        /// Loads textures in a fixed order into _particle, _assets, SpriteArray, _animation_assets,
        /// textCorner and textShadows, then loads the spine files, the bonus-time animation and the
        /// board pet. It raises Shared.SplashScreen.progressvalue between steps. The order of the
        /// steps matters because later assignments overwrite slots that earlier loops fill.
        /// </summary>
        internal void LoadAssetOnThread()
        {
            // The first 24 particle slots map to asset numbers that do not follow the slot index,
            // so slot 0 holds particle_4 and slot 5 holds particle_0.
            _particle[0] = LoadAsset<Texture2D>("Particles\\particle_" + 4);
            _particle[1] = LoadAsset<Texture2D>("Particles\\particle_" + 2);
            _particle[2] = LoadAsset<Texture2D>("Particles\\particle_" + 3);
            Shared.SplashScreen.progressvalue++;
            _particle[3] = LoadAsset<Texture2D>("Particles\\particle_" + 1);
            _particle[4] = LoadAsset<Texture2D>("Particles\\particle_" + 17);
            _particle[5] = LoadAsset<Texture2D>("Particles\\particle_" + 0);
            _particle[6] = LoadAsset<Texture2D>("Particles\\particle_" + 18);
            Shared.SplashScreen.progressvalue++;

            _particle[7] = LoadAsset<Texture2D>("Particles\\particle_" + 19);
            _particle[8] = LoadAsset<Texture2D>("Particles\\particle_" + 20);
            _particle[9] = LoadAsset<Texture2D>("Particles\\particle_" + 21);
            _particle[10] = LoadAsset<Texture2D>("Particles\\particle_" + 22);
            _particle[11] = LoadAsset<Texture2D>("Particles\\particle_" + 11);
            _particle[12] = LoadAsset<Texture2D>("Particles\\particle_" + 12);
            _particle[13] = LoadAsset<Texture2D>("Particles\\particle_" + 13);
            Shared.SplashScreen.progressvalue++;

            _particle[14] = LoadAsset<Texture2D>("Particles\\particle_" + 14);
            _particle[15] = LoadAsset<Texture2D>("Particles\\particle_" + 15);
            _particle[16] = LoadAsset<Texture2D>("Particles\\particle_" + 16);
            _particle[17] = LoadAsset<Texture2D>("Particles\\particle_" + 23);
            _particle[18] = LoadAsset<Texture2D>("Particles\\particle_" + 24);
            _particle[19] = LoadAsset<Texture2D>("Particles\\particle_" + 25);
            _particle[20] = LoadAsset<Texture2D>("Particles\\particle_" + 26);
            _particle[21] = LoadAsset<Texture2D>("Particles\\particle_" + 27);
            _particle[22] = LoadAsset<Texture2D>("Particles\\particle_" + 28);
            _particle[23] = LoadAsset<Texture2D>("Particles\\particle_" + 29);
            // From slot 24 on, the asset number is the slot index plus 6. Slot 24 loads
            // particle_30 and slot 30 loads particle_36, and this continues up to the array
            // length.
            for (int i = 24; i < _particle.Length; i++)
            {
                _particle[i] = LoadAsset<Texture2D>("Particles\\particle_" + (i + 6));
                // Progress only rises on indices divisible by 5. In this loop those are 25, 30 and
                // so on, which keeps the progress count well below the number of files loaded.
                if (i % 5 == 0)
                    Shared.SplashScreen.progressvalue++;
            }
            Shared.SplashScreen.progressvalue++;
            // Loads Assets\0 up to Assets\(length-1). This includes slots 12 and 13, which the
            // following lines replace.
            for (int i = 0; i < _assets.Length; i++)
            {
                _assets[i] = LoadAsset<Texture2D>("Assets\\" + i);
                if (i % 5 == 0)
                    Shared.SplashScreen.progressvalue++;
            }
            Shared.SplashScreen.progressvalue++;
            // Replaces the loop-loaded textures in slots 12 and 13 with the level page's textures.
            // Shared.LevelPage.Instance must therefore exist and hold at least 14 textures before
            // this runs. If the loop were moved after these lines, the level page's textures would
            // be overwritten.
            _assets[12] = Shared.LevelPage.Instance._textures[12];
            Shared.SplashScreen.progressvalue++;
            _assets[13] = Shared.LevelPage.Instance._textures[13];
            Shared.SplashScreen.progressvalue++;
            for (int i = 0; i < SpriteArray.Length; i++)
            {
                // Progress rises on even indices only, so one step counts for every two gamePage
                // textures.
                SpriteArray[i] = LoadAsset<Texture2D>("gamePage\\" + i);
                if (i % 2 == 0)
                    Shared.SplashScreen.progressvalue++;
            }
            Shared.SplashScreen.progressvalue++;
            Shared.GameSummary.Instance.gameSummaryImage = LoadAsset<Texture2D>("Frame");
            Shared.SplashScreen.progressvalue++;
            Shared.GameSummary.Instance.effect = LoadAsset<Texture2D>("XML_Files\\effect_2");
            Shared.SplashScreen.progressvalue++;
            _animation_assets[1] = LoadAsset<Texture2D>("XML_Files\\CrossBombEffect");
            Shared.SplashScreen.progressvalue++;
            _animation_assets[6] = LoadAsset<Texture2D>("blank");
            Shared.SplashScreen.progressvalue++;
            Shared.GameSummary.Instance.effect = LoadAsset<Texture2D>("XML_Files\\effect_2");
            Shared.SplashScreen.progressvalue++;
            _animation_assets[1] = LoadAsset<Texture2D>("XML_Files\\CrossBombEffect");
            Shared.SplashScreen.progressvalue++;
            _animation_assets[2] = LoadAsset<Texture2D>("XML_Files\\bubble_animation");
            Shared.SplashScreen.progressvalue++;
            _animation_assets[6] = LoadAsset<Texture2D>("blank");
            _animation_assets[5] = LoadAsset<Texture2D>("blank");
            Shared.SplashScreen.progressvalue++;
            // These PNGs are read through the Android asset manager of the running activity, not
            // through the content pipeline that LoadAsset uses. This is why the activity instance
            // is cast to Context here.
            _animation_assets[3] = LoadImage("anim.png", ((Context)Shared.Activity1._instance).Assets);
            Shared.SplashScreen.progressvalue++;
            _animation_assets[7] = LoadImage("light.png", ((Context)Shared.Activity1._instance).Assets);
            _animation_assets[4] = LoadImage("anim2.png", ((Context)Shared.Activity1._instance).Assets);
            Shared.SplashScreen.progressvalue++;
            // Every corner texture advances progress by one, unlike the other loops, which advance
            // it only every few items.
            for (int i = 0; i < textCorner.Length; i++)
            {
                textCorner[i] = LoadAsset<Texture2D>("corner\\"+ i);
                Shared.SplashScreen.progressvalue++;
            }
            textShadows[0] = LoadAsset<Texture2D>("shadow0");
            textShadows[1] = LoadAsset<Texture2D>("shadow1");
            // Art loads its own content from the screen manager's content manager.
            Art.Load(screenManager.screenManagerContent);
            Shared.SplashScreen.progressvalue++;
            Shared.SplashScreen.progressvalue++;
            Shared.SplashScreen.progressvalue++;
            // Each spine file advances progress by one after it is loaded.
            for (int i = 0; i < _spine_files.Length; i++)
            {
                LoadSpine(_spine_files[i]);
                Shared.SplashScreen.progressvalue++;
            }

            Shared.SplashScreen.progressvalue++;
            // The second constructor argument here is false.
            _bonus_time = new SpineAnimation("tongguan_jiemian", false);
            Shared.SplashScreen.progressvalue++;
            // The board pet is created here, so RewardUserMoves, which calls
            // panda_game.Initialize, depends on this loader having already run.
            panda_game = new Shared.GamePets("board_girl");
            Shared.SplashScreen.progressvalue++;
            Shared.SplashScreen.progressvalue++;
            Shared.SplashScreen.progressvalue++;
            Shared.SplashScreen.progressvalue++;
            // Sets progress to exactly 100 at the end, whatever total the increments above
            // reached. The splash screen therefore sees completion only after every load in this
            // method has returned.
            Shared.SplashScreen.progressvalue = 100;
        }

        /// <summary>
        /// Only an effect value of 0 has any result here, and any other value is ignored. For 0,
        /// the cell at previousRow and previousCol is removed from the board, and one stored count
        /// of power 0 is used up if any are left.
        /// </summary>
        internal void Action_After_Effect(int effect)
        {
            if (effect == 0)
            {
                // A temporary Block is created for the stored cell so that its DeleteBlockFromList
                // can run. The next line reads index 0, so the list must be empty before this Add.
                // Otherwise index 0 would point at an older block and the wrong cell would be
                // deleted.
                _listOfMatchedBlock.Add(new Block(previousRow, previousCol, ""));
                _listOfMatchedBlock[0].DeleteBlockFromList(previousRow, previousCol, false);
                // Clearing the list straight away keeps the temporary block from remaining in the
                // matched list.
                _listOfMatchedBlock.Clear();
                canSetMoveindexMatrix = true;
                // The greater-than-zero guard keeps the count from going below zero. When a power
                // is used, the new count and the current coin total are passed to
                // UpdateDatabaseInfo.
                if (Shared.MainPage._power_count[0] > 0)
                {
                    Shared.MainPage._power_count[0]--;
                    Shared.MainPage.UpdateDatabaseInfo(0, Shared.MainPage._power_count[0], 2, Shared.MainPage.TotalCoins);
                }
            }
        }

        //When Some Ice Is Created On The Board
        internal void IceCreationComplete()
        {
            isCreateIce = false;
            // The newest ice entry is the last one in _listOfIce. If the list is empty, pos is -1
            // and the indexer throws, so at least one ice entry must be added before this callback
            // runs.
            int pos = _listOfIce.Count - 1;
            // index_to_update must be set before this callback runs, because its value is written
            // as-is into the board cell of the newest ice piece.
            _matrix[_listOfIce[pos].X,_listOfIce[pos].Y] = index_to_update;
            int _fixed_ice_index = -1;
            // When the level has a Fixed_Ice target, both its displayed count and its required
            // count are set to the total number of ice pieces. With three pieces in _listOfIce,
            // both become 3.
            if (ResourcesToCollect("Fixed_Ice", out _fixed_ice_index))
            {
                _list_of_target[_fixed_ice_index].Level_display_count = _listOfIce.Count;
                _list_of_target[_fixed_ice_index].Target_count = _listOfIce.Count;
            }
            // Rearrange_finish is called only when no crystal change is in progress and both the
            // matrix-update list and the swap list are empty. If any of these is still busy, the
            // rearrangement is not finished here.
            if (!isCrystalChange && _listOfMatrixUpdation.Count == 0 && _listofSwapObjects.Count == 0)
            {
                Rearrange_finish();
            }


        }


        #region Golden Toy On End Tween
        /// <summary>
        /// Runs when the rewarded video is closed without a reward. It sets canGoFurther, clears
        /// isRearrangementDone and returns to the previous screen through swapScreen without
        /// changing moves.
        /// </summary>
        internal void UserClosedVideoWithoutReward()
        {
            canGoFurther = true;
            isRearrangementDone = false;
            this.screenManager.swapScreen();
        }


        /// <summary>
        /// Runs when the video reward is granted. It marks the reward in a static flag, adds 5
        /// moves, re-enables touch and resets the board pet. For example, 0 moves left becomes 5.
        /// </summary>
        internal void RewardUserMoves()
        {
            GamePlay.is_user_rewarded = true;
            GamePlay.moves += 5;
            canDetectTouch = true;
            // panda_game must already exist, which LoadAssetOnThread ensures, or this call throws.
            panda_game.Initialize();
            // The screen swap comes last, so the extra moves and the touch flag are already set
            // when control returns to play.
            this.screenManager.swapScreen();
        }
        #endregion
        #endregion
    }
}
