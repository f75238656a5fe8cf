/*
 * Holds the play screen's shared state and its one-time setup. The fields are the board-wide
 * stores that the other parts of the GamePlay class read and change: 10-by-9 per-cell matrices,
 * lists of live board objects and effects, texture arrays, sound effects, the list of playable
 * level numbers, and the power names. The single instance is created lazily through Instance.
 * Initialize picks a text scale for the language, builds the tween and animation objects, and
 * fills the image mapping and toy lookup once before calling the base setup.
 * Initialize_Achievement restarts a pop-up animation and plays a matching sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Pet_Blast_Rescue.Script.Code_Files;
using Shared;
using Spine;
using System;
using System.Collections.Generic;
using TweenAccesors;
using TweenEngine;
using Color = Microsoft.Xna.Framework.Color;
using Panda_Farm_Rescue.Toy_Blast_Mode;
using Toy_Blast.Code_Files;
using Point = Microsoft.Xna.Framework.Point;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Counters keyed by string. They start empty with the screen and persist, because the
        /// singleton instance is reused between plays.
        /// </summary>
        public Dictionary<string, int> _remaining_new_resource_count = new Dictionary<string, int>();
        public Dictionary<string, int> _max_element_in_board = new Dictionary<string, int>();
        public Dictionary<int, List<string>> specific_colmun_element = new Dictionary<int, List<string>>();
        public List<Target> _list_of_target = new List<Target>();
        public List<Collect> _listOfCollect = new List<Collect>();
        public List<Point> _listOfIce = new List<Point>();
        public List<Rotor> _listOfRotor = new List<Rotor>();
        public List<StackerRing> _listOfStack = new List<StackerRing>();
        public List<Statue> _listOfStatue = new List<Statue>();
        public List<SwapObjects> _listofSwapObjects = new List<SwapObjects>();
        public List<Bowling_Board> _listOfBowling = new List<Bowling_Board>();
        public List<SpecialGemCreation> _listOfSpecialCreate = new List<SpecialGemCreation>();
        /// <summary>
        /// Each sound effect is built once, when the singleton is created, and reused for every
        /// later play of the screen.
        /// </summary>
        private AudioEffect match = new AudioEffect("match", 3);
        public AudioEffect colored_brick = new AudioEffect("colored_brick", 3);
        public AudioEffect small_bomb = new AudioEffect("TNT", 3);
        private AudioEffect  pet = new AudioEffect("pet", 3);
        public AudioEffect ice = new AudioEffect("ice", 3);
        public AudioEffect brick = new AudioEffect("bricks", 3);
        public List<string> _random_indexes = new List<string>();
        public List<int> _initial_indexes = new List<int>();
        /// <summary>
        /// The texture arrays here are only allocated, with every slot null. Initialize reads
        /// _particle[16], _assets[27] and _assets[22], so those slots must already hold textures
        /// when it runs. An index at or past an array's length, such as 152 here, throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Texture2D[] _particle = new Texture2D[152];
        public List<FixedGrid> _list_of_fixed_items = new List<FixedGrid>();
        public List<NewBlock> _list_of_new_created_blocks = new List<NewBlock>();
        public List<Xml_Animation> _xml_animations = new List<Xml_Animation>();
        public List<Xml_Animation> _xml_animations_to_complete = new List<Xml_Animation>();
        public List<SpineAnimation> _listOfSpineAnimations = new List<SpineAnimation>();
        public List<int> specific_column_for_toys = new List<int>();
        public List<Teddy_Animation> teddy_animations = new List<Teddy_Animation>();
        public List<Tick> _list_of_tick = new List<Tick>();
        public List<string> _pet_generate_indexes = new List<string>();
        public List<MatrixUpdateObjects> _listOfMatrixUpdation = new List<MatrixUpdateObjects>();
        private Stack<int> stack = new Stack<int>();
        /// <summary>
        /// Every per-cell matrix in this group is 10 by 9, so valid indexes are 0-9 for the first
        /// dimension and 0-8 for the second. All of them must stay the same shape so that one cell
        /// position addresses the same spot in each.
        /// </summary>
        public string[,] _crystal_animation = new string[10, 9];
        public bool[,] _Bubble_matrix = new bool[10, 9];
        public bool[,] _ufo_matrix = new bool[10, 9];
        public int[,] _bombMovesMatrix = new int[10, 9];
        public string[,] borderMatrix = new string[10, 9];
        private string[,] borderMatrix_above = new string[10, 9];
        private string[,] _matrix_previous_state = new string[10, 9];
        public bool[,] _is_adjacent_touch = new bool[10, 9];
        public bool[,] _is_toy_matrix = new bool[10, 9];
        private Texture2D[] textCorner = new Texture2D[12];
        public List<Point> bonusGemsList = new List<Point>();
        public List<Rocket> line_Bullets = new List<Rocket>();
        public List<int> _crystal_indexes = new List<int>();
        public Texture2D[] _assets = new Texture2D[34];
        public Texture2D[] SpriteArray = new Texture2D[38];
        public List<SuperNova_Particle_Effect> _supernova_particle_effects = new List<SuperNova_Particle_Effect>();
        public List<ShowPoints> listOfMovingScore = new List<ShowPoints>();
        public List<ProjectileMotion> listOfProjectileStone = new List<ProjectileMotion>();
        /// <summary>
        /// Holds exactly three entries, the same count as _star_xy and _intersect_xy below.
        /// </summary>
        int[] starImage = new int[3];
        public Texture2D[] _BreakLightning = new Texture2D[10];
        public Texture2D[] _animation_assets = new Texture2D[8];
        public List<Merge_Power_Action> _list_Of_Merge_Power = new List<Merge_Power_Action>();
        private Texture2D[] textShadows = new Texture2D[2];
        private List<Xml_Animation> _star_anim = new List<Xml_Animation>();
        public Dictionary<string, Mapping_Image> _image_mapping_data = new Dictionary<string, Mapping_Image>();
        private Dictionary<String, int> _matching_mapping = new Dictionary<string, int>();
        /// <summary>
        /// Playable level numbers, written in ascending order with gaps. For example, 46 through 50
        /// are absent while 45 and 51 are present. A membership check must search this array,
        /// because a level number is not its position in it.
        /// </summary>
        public int[] valid_levels = new int[] {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22,
                23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45,
                51, 53, 57, 59,
                61, 62, 63, 64, 
                66, 67, 68, 69, 70, 72, 73,
                75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86, 
                88,
                91, 92, 93, 94, 95, 96, 97, 98, 99,
                102, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115,
                117, 118, 119, 120, 121, 122, 123, 124, 125, 126, 127, 128, 129, 130, 131,
                134, 135, 136, 137, 138,
                139 ,140, 141, 142, 143,
                145, 146, 147, 148, 149, 150, 151, 152, 153, 154, 155, 156, 157, 158, 159, 160
                ,162, 163, 164, 165, 166, 167, 168, 169, 170, 171, 172, 173, 174,
                176, 177, 178, 179, 180,
                187, 188,
                190, 192, 193, 194, 195, 196, 198, 199, 200, 201, 202, 203, 204, 205, 206, 207, 208, 209, 210,
                211, 212, 213, 215, 216, 217, 218, 219, 220, 221, 222, 223, 224, 225, 226, 227, 228, 229,
                230, 231, 232, 233, 234, 235,
                237, 238, 239, 240, 241, 242, 243, 244, 245, 246,
                248, 249,250,251,
                253, 254, 255, 256, 257, 258, 259, 260,
                269, 270, 271, 273, 274,
                277,
                279, 281, 282, 283, 284,
                285,286,287,288,289,290,
                296, 297, 298, 299, 300,
                302, 303, 304, 305, 306, 307,
                308,
                309,310,311,
                313, 314, 317, 318, 319, 320, 321, 322, 323, 324, 325, 326, 327, 
                328,329,330,331,332,
                334,335,336,337,
                338,339,340,
                341, 342, 343, 344, 345,
                346, 347, 
                349, 350, 351,
                353, 354, 355, 356, 357, 358, 359,
                361, 
                362, 363, 364, 365, 366, 367, 368,
                370, 371, 372, 373, 374, 375,
                378,379, 380, 381, 382, 383,384,385,386,387,
                388,389, 390,
                393, 394, 395, 396, 
                397,
                399, 400, 
                401, 402, 403, 404, 405, 406, 407, 408, 409, 410, 411,
                413, 414,
                416, 417,  
                425, 426,
                429,
                431, 432,
                435,
                437, 438, 439, 440,
                442, 444,
                447, 448, 
                450, 451, 452, 453, 454, 455, 456,
                458,459,
                464,
                466, 467, 468, 469, 470,
                474,475,477,479,480,481,
                484, 485, 487, 488, 489, 490, 491, 492, 493, 494, 496, 497, 498, 499, 500,
                502,503,504,
                507, 508,
                510, 511, 512, 513, 514, 515, 516,
                519,520, 522, 523, 524, 525,
                526, 527, 528, 529, 530, 531, 532, 533, 534, 535, 536, 537,
                540, 541, 542, 
                544, 545, 546, 547, 
                550, 551, 552, 553, 554, 555, 556, 557, 559,
                560, 561,
                563, 564, 565, 566, 567, 568, 569, 570, 571, 572,
                574,575, 577,
                579, 580,581,
                583, 584, 585, 587, 588, 589, 590, 591, 592, 593, 594,
                596, 597, 598, 599, 600, 601, 602, 603, 604, 605, 606, 607, 608,
                610, 611,
                613, 614, 
                616, 617, 618, 619,620,621, 622, 623,624, 625,
                627,
                629,630,631, 
                633, 634, 635, 636, 637, 638,
                640, 641, 642, 643, 644, 645,
                647, 648, 649, 650, 651, 652, 653,
                655,656, 657, 658, 659, 660, 
                662, 664, 665, 666, 667, 668,
                670,671, 672, 673, 674, 675, 676, 677,678,679,
                681,
                683, 684, 685, 686, 687, 
                689, 690, 691,692,693,694,
                697,698, 699, 700, 701,
                703,704, 
                705,706, 707, 708, 709,
                710,711, 712, 713,
                714, 715,
                717,718,
                720, 721, 722, 723,724,
                726, 727, 728,
                731,
                733,
                734,
                736, 737, 738, 739,
                741, 742, 743, 744, 745, 746,
                748,749, 750, 751,752,753,
                755,756, 757,758, 759, 760,
                762, 763, 764,
                766,
                767,
                771, 772, 773, 774, 775, 776,
                778, 779, 780, 781, 782, 783, 784, 785, 786, 787,788,789,790,791,792,793,794,795,
                796,
                798,
                800,
                802,
                804,
                806, 807, 808,
                812, 813, 814, 815, 816,
                818, 819, 820,
                822, 823, 824, 825, 826, 827, 828, 829, 830, 831, 832, 833, 834, 835,
                837, 838, 839, 840,
                842,
                844, 845, 846, 847, 848, 849, 850,
                852, 853, 854,
                856,
                858, 859, 860, 861,
                864, 865, 866, 867, 868, 869,
                871,
                873, 874, 875, 876,
                878, 879, 880, 881, 882,
                884, 885, 886, 887, 888,
                890,
                892, 893, 894,
                897, 898, 899, 900,
                902, 903, 904, 905, 906, 907, 908, 909, 910, 911, 912, 913, 914, 915,
                917, 918,
                920, 921, 922, 923,
                926, 927, 928, 929
                };
        /// <summary>
        /// Three slots, filled with goal text during play.
        /// </summary>
        public string[] _goalString = new string[3];
        public Dictionary<string, Spine.SkeletonData> _skeletonData = new Dictionary<string, Spine.SkeletonData>();
        /// <summary>
        /// Sixteen Spine file names. Adding or removing a name changes which skeletons can be
        /// loaded by name.
        /// </summary>
        private string[] _spine_files = new string[] { "tongguan_jiemian", "ui_tuto_hand", "bao_lan", "sky_gift_effect", "board_girl", "tnt", "missile_up", "missile_down", "missile_left", "missile_right", "biscuits_effect", "double_rubik_effect",
            "tnt_big_effect","tnt_small_effect","star_effect","special_general"
        };
        private string assetsFolder = "";
        /// <summary>
        /// Five flags, the same length as _power_titles and _power_description, so an index can
        /// refer to the same power in all three arrays.
        /// </summary>
        public bool[] is_power_active = new bool[5];



        public string[] _power_titles = new string[] { "Hammer", "Row Cleaner", "Column Cleaner", "Magic Wand", "Syringe"};
        /// <summary>
        /// Lines up by index with _power_titles. For example, index 3 pairs "Magic Wand" with the
        /// same-colored-cubes text. Every entry except the first contains a '#' between two
        /// phrases.
        /// </summary>
        private string[] _power_description = new string[] { "Tap any item to remove it!", "Tap any item to remove all#items in that row!", "Tap any item to remove all#items in that column!", "Tap any cube to remove all#the same colored cubes!", "Tap any cube to change#it's color!"};

        public List<Block> _listOfMatchedBlock = new List<Block>();
        private List<Toy_Blast.Code_Files.Fixed_Items.Bubble_Shoot> items_to_shoot = new List<Toy_Blast.Code_Files.Fixed_Items.Bubble_Shoot>();
        private List<int> block_indexes = new List<int>();
        private List<int> color_cube_change = new List<int>();
        private Color _border_Color = Color.Orange;
        /// <summary>
        /// Treasure indexes still to collect. _remain_treasuresToCollect below is a second list of
        /// the same element type.
        /// </summary>
        public List<int> _treasuresToCollect = new List<int>();



        public List<int> _remain_treasuresToCollect = new List<int>();

        /// <summary>
        /// Six source rectangles, each 205 by 257, drawn from only four distinct positions: entry 4
        /// repeats entry 2, and entry 5 repeats entry 1.
        /// </summary>
        private Rectangle[] _girl = new Rectangle[] {new Rectangle(483, 485, 205, 257), new Rectangle(483, 226, 205, 257),
            new Rectangle(690, 485, 205, 257), new Rectangle(690, 226, 205, 257), new Rectangle(690, 485, 205, 257),
            new Rectangle(483, 226, 205, 257)};

        private Point[] _star_xy = new Point[3];
        private int[] _intersect_xy = new int[3];
        /// <summary>
        /// The constructor is private, so Instance is the only way to get the screen. It turns off
        /// the bottom ad slot, turns on the top one, and listens for taps only.
        /// </summary>
        private GamePlay()
        {
            isBottomAddAvailable = false;
            isTopAddAvailable = true;
            myGestureType = GestureType.Tap;
        }

        /// <summary>
        /// Builds the screen on first access and returns that same object on every later access.
        /// Field initializers therefore run once, and the lists and dictionaries keep their
        /// contents until other code clears them.
        /// </summary>
        public static GamePlay Instance
        {
            get
            {
                if (gamePage == null)
                {
                    gamePage = new GamePlay();
                }
                return gamePage;
            }
        }
        /// <summary>
        /// The three colour arrays follow one order. Index 0, for instance, is "Blue1", "blue" and
        /// DeepSkyBlue, and index 3 is "Red1", "red" and Red. _spine_COlor_Index is also six long,
        /// so the same index stays valid in it.
        /// </summary>
        public string[] _blocks_color = new string[] { "Blue1", "Green1", "Yellow1", "Red1", "Orange1", "Purple1" };
        public string[] _timer_bomb_moves_color = new string[] { "blue", "green", "yellow", "red", "orange", "purple"};
        public Microsoft.Xna.Framework.Color[] _timer_bomb_moves_color_actual = new Microsoft.Xna.Framework.Color[] { Microsoft.Xna.Framework.Color.DeepSkyBlue,
            Microsoft.Xna.Framework.Color.Green, Microsoft.Xna.Framework.Color.Yellow, Microsoft.Xna.Framework.Color.Red, Microsoft.Xna.Framework.Color.Orange, Microsoft.Xna.Framework.Color.Purple };
        public int[] _spine_COlor_Index = new int[] { 10, 6, 9, 8, 7, 11 };
        /// <summary>
        /// Maps toy names to Vector3 values. Each Move_ name and its Fixed_ partner share one
        /// vector, and the third component counts 0 to 3 from toy one to toy four.
        /// </summary>
        public Dictionary<String, Vector3> toy_string_to_list_index = new Dictionary<string, Vector3>();
        public override void Initialize()
        {
            // Only the two listed languages set Text_Scaling. Any other value leaves the scale as
            // it was.
            switch (ScreenManager.language)
            {
                case ScreenManager.Language.English:
                    Text_Scaling = .65f;
                    break;
                case ScreenManager.Language.NonEnglish:
                    Text_Scaling = .45f;
                    break;
            }

            _tweenObject = new TweenObject();
            _tweenObjectMovement = new TweenObject();
            // Only the movement tween gets bounce easing. _tweenObject keeps whatever equation
            // TweenObject starts with.
            _tweenObjectMovement.Equation = TweenEquations.easeOutBounce;
            // Placed at (-200, -200), left of and above the screen origin.
            _crystal_star = new TweenTexture2D(_particle[16], Vector2(-200, -200), Vector2(0, 0), 0, Color.White, "");
            // Centred at half the device width and height, with zero origin and rotation.
            _no_more_match = new TweenTexture2D(_assets[27], Vector2(Device_Width/2,Device_Height/2), Vector2(0, 0), 0, Color.White);
            // Runs only while the mapping is empty, so a second Initialize of the reused instance
            // keeps the existing mapping instead of rebuilding it.
            if (_image_mapping_data.Count == 0)
            {
                CreateImageMapping();
            }
            // Recreated on every Initialize, as are the animation objects below, so their state
            // from earlier plays does not carry over.
            _no_match_callback = new Toy_Blast.Code_Files.OnComlpete();
            _animation = new Particle_Animation(Vector2(240, 400));
            _achievement_text = new TweenTexture2D(Instance._assets[22], Vector2(0, 0), Vector2(0, 0), 0, Color.White, "");
            _light = new Xml_Animation(5, 4, "dianhu_", true, false);
            _butter_fly = new Xml_Animation(5, 4, "effects_ladybugEffect_", true,false);
            _rope_burn = new SuperNova_Particle_Effect("bomb_rope", Vector2(0, 0));
            _ice_shine = new Xml_Animation(5, 4, "gems_icedidle_", true, false);
            // This guard matters because Dictionary.Add throws ArgumentException on a duplicate
            // key. Without the guard, a second Initialize call would fail on "Move_Toy_One".
            if (toy_string_to_list_index.Count == 0)
            {
                toy_string_to_list_index.Add("Move_Toy_One", new Vector3(0, -6, 0));
                toy_string_to_list_index.Add("Fixed_Toy_One", new Vector3(0, -6, 0));
                toy_string_to_list_index.Add("Move_Toy_Two", new Vector3(0, -6, 1));
                toy_string_to_list_index.Add("Fixed_Toy_Two", new Vector3(0, -6, 1));
                toy_string_to_list_index.Add("Move_Toy_Three", new Vector3(0, 2, 2));
                toy_string_to_list_index.Add("Fixed_Toy_Three", new Vector3(0, 2, 2));
                toy_string_to_list_index.Add("Move_Toy_Four", new Vector3(5, 0, 3));
                toy_string_to_list_index.Add("Fixed_Toy_Four", new Vector3(5, 0, 3));
            }
            // Called last, after every field the base setup might use has been assigned.
            base.Initialize();
        }

        /// <summary>
        /// Plays the achievement pop-up with sprite set_image. Calling it while a pop-up is still
        /// running restarts it from the beginning instead of stacking a second animation.
        /// </summary>
        public void Initialize_Achievement(int set_image)
        {
            // Stops tweens still running on the pop-up. Otherwise the old fade and drift would
            // keep writing to the same object while the new sequence starts.
            screenManager.tweenManager.killTarget(_achievement_text);
            _achievement_text.setPosition(Vector2(Device_Width / 2, Device_Height / 2));
            _achievement_text.SetImage(SpriteArray[set_image]);
            // Starts at zero scale and full opacity, so each call grows from nothing whatever
            // state the last pop-up left behind.
            _achievement_text.setScale(0, 0f);
            _achievement_text.setTransparency(1);
            // The sequence first grows the pop-up to 0.75 scale over 0.5 s. Then two tweens run
            // together, each after a 0.05 s delay: a 2 s drift along a path and a 1.25 s fade to
            // zero. The path's waypoints read the just-reset centre position and alternate between
            // X+10 and X while rising. For a centre at Y=400, they pass 390, 380, 360, 340 and 320
            // before ending at 300. The fade finishes before the drift does.
            Timeline.createSequence().beginSequence().
                push(
                        Tween.to(_achievement_text, (int)AccessorTexture.SCALE, .5f).target(.75f, .75f).ease(TweenEquations.easeNone)
                ).beginParallel().
                push(
                        Tween.to(_achievement_text, (int)AccessorTexture.POSITION_BEZIER, 2f).target(_achievement_text.getPosition().X + 10
                                , _achievement_text.getPosition().Y - 100).ease(TweenEquations.easeNone).waypoint
                                (_achievement_text.getPosition().X + 10
                                 , _achievement_text.getPosition().Y - 10).waypoint
                                  (_achievement_text.getPosition().X
                                 , _achievement_text.getPosition().Y - 20).waypoint
                                 (_achievement_text.getPosition().X + 10
                                 , _achievement_text.getPosition().Y - 40).waypoint
                                 (_achievement_text.getPosition().X
                                 , _achievement_text.getPosition().Y - 60).waypoint
                                 (_achievement_text.getPosition().X + 10
                                 , _achievement_text.getPosition().Y - 80)
                        .Delay(.05f)
                ).push(
                        Tween.to(_achievement_text, (int)AccessorTexture.Transparency,1.25f).target(0).ease(TweenEquations.easeNone)
                    .Delay(0.05f)
                ).end().end().start(Instance.screenManager.tweenManager);
            // The animation runs for any index, but only 24 to 28 play a sound. 26 and 28 both
            // play "pop_fantastic", and any other value is silent.
            switch (set_image)
            {
                case 24:
                    AudioManager.PlaySound("pop_nice");
                    break;
                case 25:
                    AudioManager.PlaySound("pop_great");
                    break;
                case 26:
                    AudioManager.PlaySound("pop_fantastic");
                    break;
                case 27:
                    AudioManager.PlaySound("pop_wonderful");
                    break;
                case 28:
                    AudioManager.PlaySound("pop_fantastic");
                    break;
            }
        }
        
        

        /// <summary>
        /// Scratch matrices with 20 rows, twice the 10 of the board matrices, but the same 9 in the
        /// second dimension.
        /// </summary>
        private string[,] temp_calculation_matrix = new string[20, 9];
        private int[,] temp_move_index_matrix = new int[20, 9];
        public List<Toy_Blast.Code_Files.Color_Blast> _list_of_color_blast = new List<Toy_Blast.Code_Files.Color_Blast>();


        /// <summary>
        /// Jump entries and swap entries, both created empty with the instance.
        /// </summary>
        public List<JumpingMatrixObjects> _listOfJumping = new List<JumpingMatrixObjects>();
        private List<NoMoreMatchSwap> _list_of_swap_elements = new List<NoMoreMatchSwap>();
    }
}
