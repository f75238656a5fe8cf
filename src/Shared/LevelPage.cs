/*
 * Runs the chapter map screen, where the player scrolls a vertical map of level nodes, picks an
 * unlocked level and opens a popup that shows its stars and goals before starting play. Levels
 * come in pages of Max_Level nodes. ReInitialize and ReInitializeNew work out the page, the scroll
 * offset and the animated marker from MainPage.LevelNumber. Each Update reads touch gestures in
 * updateLevel, which scrolls the map, handles settings, page arrows and popup buttons, and records
 * a pending tap. checkTapping then turns that tap into a level choice. Draw stacks the background
 * tiles, nodes, marker, navigation and any open popup, and all of them shift by the shared
 * CurrentYCord scroll offset.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using MonoGame.Extended;
using MonoGame.Extended.BitmapFonts;
using SpriteReader;
using Toy_Blast;
using TweenAccesors;
using TweenEngine;
using SpineAnimation = Penguin_Rescue.SpineAnimation;
using Android.App;
using Shared.Helpers;

namespace Shared
{
	/// <summary>
	/// Singleton screen reached through Instance; the private constructor keeps other code from
	/// creating a second copy.
	/// </summary>
	sealed class LevelPage : GameScreen
	{
		/// <summary>
		/// Index 1 is drawn in every star slot as the empty background, and index 0 is drawn on top
		/// once for each star the level has earned.
		/// </summary>
		public static Texture2D[] star = new Texture2D[2];
		/// <summary>
		/// After ReInitializeNew runs, this holds the position of the highest reached level within
		/// its own page (1..Max_Level), not the absolute level number.
		/// </summary>
		public static int actualLevel = 0;

		/// <summary>
		/// Reset to zero whenever no gesture is waiting at the start of updateLevel.
		/// </summary>
		int gestureCounter;
		/// <summary>
		/// Number of map pages. With Max_Level 46 this gives 552 reachable levels; higher progress
		/// is clamped to the last page.
		/// </summary>
		public int noOfPages = 12;
		/// <summary>
		/// One texture per map tile, loaded from map_1.jpg to map_8.jpg by LoadLevelPageMap and
		/// stacked upward in Draw.
		/// </summary>
		public Texture2D[] _backGround = new Texture2D[8];
		/// <summary>
		/// Node centres in map coordinates, where negative Y lies further up the map. Slot i shows
		/// level initialNumber_of_page + i + 1, and CurrentYCord is added when it is drawn or
		/// hit-tested.
		/// </summary>
		List<Vector2> _levelPositions = new List<Vector2>();

		int xGapBetweenButtons = 15;
		int yGapBetweenButtons = 15;
		int NumberOfRow = 6;
		int NumberOfColoumn = 4;

		int button_height = 88;
		int button_width = 88;
		int xGap;
		int ygap = 130;

		bool isSettingScreen = false;

		/// <summary>
		/// Vertical scroll offset added to every node, tile and marker. Dragging keeps it between 0
		/// and the value that puts the last node 150 px from the top.
		/// </summary>
		float CurrentYCord = 0;
		Vector2 tappingPosition;
		bool isTap = false;
		/// <summary>
		/// Node index used to centre the view. It is capped at 42 so the scroll start stays within
		/// the upper part of the page.
		/// </summary>
		int tempLevelNumber = 0;

		public Texture2D[] _textures = new Texture2D[14];

		/// <summary>
		/// Remaining uses of each of the three boosters. The count is lowered when a selected
		/// booster is spent on Play.
		/// </summary>
		public int[] _power_count = new int[3];

		/// <summary>
		/// Boosters the player has toggled on for the next level in the popup.
		/// </summary>
		public bool[] selected_power = new bool[3];
		/// <summary>
		/// Boosters unlocked for the player. Locked ones ignore taps in the popup and draw a
		/// different slot.
		/// </summary>
		public bool[] is_active_power = new bool[3];

		SpineAnimation _video_ad;

		/// <summary>
		/// Levels per map page. DrawLevel and checkTapping index _levelPositions up to this count,
		/// so the list must hold at least that many entries.
		/// </summary>
		int Max_Level = 46;
		int episode_number = 0;
		private static LevelPage levelPage;

		Color _bak_goal = new Color(54, 23, 15);

		public Texture2D textCoin;

		int TotalStars = 0;

		string str1;
		int storer;

		/// <summary>
		/// Tween whose Equation is set in ReInitialize, before any scene is shown.
		/// </summary>
		TweenObject _tween;
		/// <summary>
		/// Offset of the popup panels. It is set to y = -500 and tweened to 0 so the settings or
		/// level popup drops in with an elastic ease. Its X is also read as an extra scale factor
		/// for some popup parts.
		/// </summary>
		TweenObject _tweenObject;
		/// <summary>
		/// Direction of the Play and Rate button pulse in UpdateButton: true while growing, false
		/// while shrinking.
		/// </summary>
		bool up;
		float _scale_button;
		int play_button_y;
		Point _close_button_position;
		/// <summary>
		/// Set just before switching to gameplay from the Play button, so other screens can see the
		/// level was started from this map.
		/// </summary>
		internal static bool camefromLevelPage;
		Texture2D _button;
		bool isTweenUpdate;
		int currentPage;
		/// <summary>
		/// Count of levels on all earlier pages, i.e. (currentPage - 1) * Max_Level. Adding it to a
		/// slot index gives the absolute level number.
		/// </summary>
		int initialNumber_of_page;
		/// <summary>
		/// Sum of stars filled in by Update_Chapter_Stars.
		/// </summary>
		int star_per_chapter;

		/// <summary>
		/// Turns off the top, bottom and server ad slots for this screen.
		/// </summary>
		LevelPage()
		{
			isTopAddAvailable = false;
			isBottomAddAvailable = false;
			isServerAddAvailable = false;
		}

		/// <summary>
		/// Creates the screen on first access and returns that same object afterwards.
		/// </summary>
		public static LevelPage Instance
		{
			get
			{
				if (levelPage == null)
				{
					levelPage = new LevelPage();
				}
				return levelPage;
			}
		}

		Texture2D lock_image, unlock_image;

		int bossDelay = 0;

		public bool isPlayScreen = false;

		/// <summary>
		/// Alpha of the current-level marker. At 0 the marker is not drawn, which happens when the
		/// shown page does not hold the highest reached level.
		/// </summary>
		float icon_transparency = 0f;

		/// <summary>
		/// Position tween for the marker that walks from the previous node to the current one.
		/// </summary>
		TweenObject _icon_move = new TweenObject();

		/// <summary>
		/// True while the marker animation is pending. Update opens the level popup once the marker
		/// reaches iconFinal and then clears this flag.
		/// </summary>
		bool is_first_time = false;
		Texture2D textIcon;

		/// <summary>
		/// Target of the marker tween: the current node, raised 60 px, at the scroll offset in
		/// effect when the tween started.
		/// </summary>
		Vector2 iconFinal;
		float ICON_SCALE = 0.65f;

		/// <summary>
		/// Counter that Update advances by one each frame and wraps at 360.
		/// </summary>
		float rotation = 0;
		/// <summary>
		/// Creates the tweens, resets the layout, builds the two free-coin spine animations on the
		/// shared GamePlay instance and fills the portrait node positions. This runs before the
		/// base initialisation.
		/// </summary>
		public override void Initialize()
		{
			_tweenObject = new TweenObject();
			_tween = new TweenObject();
			UpdateConfiguration();
			GamePlay.Instance._video_ad = new SpineAnimation(new Vector2(0, 0), "bao_lan", 0, 0, true, 3);
			_icon_move = new TweenObject();
			GamePlay.Instance._video_ad_back = new SpineAnimation(new Vector2(0, 0), "sky_gift_effect", 0, 0, true, 0);
			AddLevelPositions();
			base.Initialize();
		}

		/// <summary>
		/// Fills the 46 portrait node centres in level order. The map winds upward, so Y falls from
		/// about 688 to about -2792 across the page. This list is reused for every page; only the
		/// level numbers change.
		/// </summary>
		void AddLevelPositions()
		{
			_levelPositions.Clear();
			_levelPositions.Add(new Vector2(322.9834f, 640.1456f));
			_levelPositions.Add(new Vector2(187.998f, 688.5262f));
			_levelPositions.Add(new Vector2(114.9902f, 604.0269f));
			_levelPositions.Add(new Vector2(141.3526f, 482.0443f));
			_levelPositions.Add(new Vector2(260.4932f, 419.0316f));
			_levelPositions.Add(new Vector2(382.7566f, 369.4141f));
			_levelPositions.Add(new Vector2(351.9101f, 263.4326f));
			_levelPositions.Add(new Vector2(213.8606f, 228.5472f));
			_levelPositions.Add(new Vector2(102.9932f, 169.3221f));
			_levelPositions.Add(new Vector2(191.9824f, 74.41896f));
			_levelPositions.Add(new Vector2(273.0391f, -13.23907f));
			_levelPositions.Add(new Vector2(179.9989f, -114.2654f));
			_levelPositions.Add(new Vector2(178.9819f, -238.2644f));
			_levelPositions.Add(new Vector2(283.1119f, -304.1216f));
			_levelPositions.Add(new Vector2(360.8138f, -387.2634f));
			_levelPositions.Add(new Vector2(254.9156f, -461.2625f));
			_levelPositions.Add(new Vector2(188.9679f, -557.5577f));
			_levelPositions.Add(new Vector2(275.9164f, -640.5656f));
			_levelPositions.Add(new Vector2(406.0011f, -686.5616f));
			_levelPositions.Add(new Vector2(338.9795f, -771.6508f));
			_levelPositions.Add(new Vector2(210.4761f, -795.546f));
			_levelPositions.Add(new Vector2(140.9839f, -881.5568f));
			_levelPositions.Add(new Vector2(167.0588f, -1004.621f));
			_levelPositions.Add(new Vector2(234.9902f, -1090.875f));
			_levelPositions.Add(new Vector2(338.9795f, -1166.92f));
			_levelPositions.Add(new Vector2(284.978f, -1264.418f));
			_levelPositions.Add(new Vector2(170.9025f, -1300.404f));
			_levelPositions.Add(new Vector2(88.69678f, -1376.405f));
			_levelPositions.Add(new Vector2(161.297f, -1480.877f));
			_levelPositions.Add(new Vector2(276.9873f, -1530.561f));
			_levelPositions.Add(new Vector2(241.6414f, -1627.009f));
			_levelPositions.Add(new Vector2(143.4961f, -1709.344f));
			_levelPositions.Add(new Vector2(178.9819f, -1833.843f));
			_levelPositions.Add(new Vector2(292.0353f, -1903.338f));
			_levelPositions.Add(new Vector2(293.9941f, -1995.129f));
			_levelPositions.Add(new Vector2(216.9873f, -2069.069f));
			_levelPositions.Add(new Vector2(138.8023f, -2141.125f));
			_levelPositions.Add(new Vector2(122.9883f, -2237.529f));
			_levelPositions.Add(new Vector2(181.9323f, -2340.124f));
			_levelPositions.Add(new Vector2(308.017f, -2379.695f));
			_levelPositions.Add(new Vector2(364.8884f, -2470.687f));
			_levelPositions.Add(new Vector2(276.9873f, -2543.675f));
			_levelPositions.Add(new Vector2(151.9922f, -2561.301f));
			_levelPositions.Add(new Vector2(145.6314f, -2665.108f));
			_levelPositions.Add(new Vector2(225.9814f, -2749.588f));
			_levelPositions.Add(new Vector2(326.9044f, -2792.713f));

		}
		/// <summary>
		/// Prepares the screen each time it is shown. It enables tap and drag gestures, syncs
		/// progress from MainPage.LevelNumber, asks for a rewarded video load if none is ready,
		/// picks the page holding that level, then rebuilds scroll and marker state through
		/// ReInitializeNew.
		/// </summary>
		public override void ReInitialize()
		{
			myGestureType = GestureType.Tap | GestureType.HorizontalDrag | GestureType.VerticalDrag;
			ICON_SCALE = 0.65f;
			actualLevel = MainPage.LevelNumber;
			icon_transparency = 1f;

			if (!screenManager.IsRewardLoaded())
			{
				ScreenManager.can_load_reward_video = true;
			}
			int numOfLevels = 0;
			isSettingScreen = false;
			isTweenUpdate = false;

			bool found = false;
			// Adds Max_Level per page until the running total reaches the level. For example,
			// level 50 gives 46 on page 1 (too small) and 92 on page 2, so currentPage becomes 2.
			for (int j = 1; j <= noOfPages; j++)
			{
				numOfLevels += Max_Level;
				if (actualLevel <= numOfLevels)
				{
					currentPage = j;
					found = true;
					break;
				}
			}
			// Progress past the last page's range, over 552, falls back to showing the final page.
			if (!found)
			{
				currentPage = noOfPages;
			}
			// Must run after currentPage is set, because it derives initialNumber_of_page and the
			// scroll position from it.
			ReInitializeNew();
			isPlayScreen = false;
			isTap = false;
			TotalStars = 0;

			_tween.Equation = TweenEngine.TweenEquations.easeOutBack;
			_tween.Location = new Vector2(0, 0);
			Update_Chapter_Stars();
			base.ReInitialize();
		}


		/// <summary>
		/// Unlocks booster 0, 1 or 2 when the stored level is exactly 40, 50 or 60. A booster that
		/// is not yet active gets one free use, and two database records are written: indices
		/// power_number and power_number + 3. Any other level, or a booster that is already active,
		/// leaves everything unchanged.
		/// </summary>
		void EnablePowers()
		{
			int power_number = -1;
			if (actualLevel == 40)
			{
				power_number = 0;
			}
			else if (actualLevel == 50)
			{
				power_number = 1;
			}
			else if (actualLevel == 60)
			{
				power_number = 2;
			}

			if (power_number != -1)
			{
				if (is_active_power[power_number] == false)
				{
					_power_count[power_number] = 1;
					is_active_power[power_number] = true;
					MainPage.UpdateDatabaseInfo(power_number, 1, 3, 0);
					MainPage.UpdateDatabaseInfo(power_number + 3, 1, 3, 0);
				}
			}
		}



		/// <summary>
		/// Loads the star and arrow textures and takes the node images from the shared GamePlay
		/// sprite array, so GamePlay's sprites must already be loaded.
		/// </summary>
		public override void LoadContent()
		{
			// Left margin that centres a 4-column grid of 88 px buttons with 15 px gaps, a total
			// of 397 px. With a width of 480 this gives (480 - 397) / 2 = 41.
			xGap = (Device_Width - (button_width * NumberOfColoumn + xGapBetweenButtons * (NumberOfColoumn - 1))) / 2;

			star[0] = LoadAsset<Texture2D>("gamePage\\star");
			star[1] = LoadAsset<Texture2D>("gamePage\\star1");
			_button = LoadAsset<Texture2D>("LevelPage\\button");
			lock_image = GamePlay.Instance.SpriteArray[36];
			unlock_image = GamePlay.Instance.SpriteArray[37];
			textIcon = _textures[9];
			base.LoadContent();
		}

		/// <summary>
		/// Reads each map tile JPEG from the Android asset folder and creates a texture from it.
		/// The using block closes each stream once its texture exists, and the graphics device must
		/// already be available.
		/// </summary>
		public void LoadLevelPageMap()
		{
			var _assets = Activity1._instance.Assets;
			for (int i = 0; i < _backGround.Length; i++)
			{
				using (var stream = _assets.Open("map_" + (i + 1) + ".jpg"))
				{
					_backGround[i] = Texture2D.FromStream(screenManager.GraphicsDevice, stream);
				}
			}
		}

		/// <summary>
		/// Clears the shared GamePlay sprite table and refills it from three frame-sheet
		/// descriptions. Each entry under "frames" becomes a SpriteFrame named by its key without
		/// ".png", built from its frame rectangle string and rotation flag.
		/// </summary>
		public void Load_Files_Per_Mode()
		{
			GamePlay._sprites.Clear();
			PList p = new PList();

			PList frames = new PList();
			string[] sheetFiles = new string[] { "_images.xml", "animation.xml", "numbers.xml" };
			for (int i = 0; i < sheetFiles.Length; i++)
			{
				PList plist = new PList();
				plist.Load(sheetFiles[i]);
				frames = (PList)plist["frames"];
				foreach (var entry in frames)
				{
					string name = entry.Key.Replace(".png", "");
					PList meta = (PList)frames[entry.Key];
					string frame = (string)meta["frame"];
					bool rotated = (bool)meta["rotated"];
					if (sheetFiles[i] == "bubble_animation.xml")
					{
						GamePlay._sprites.Add(name, new SpriteFrame(frame, rotated, false, true));
					}
					else
					{
						GamePlay._sprites.Add(name, new SpriteFrame(frame, rotated, false));
					}
				}
			}
		}

		/// <summary>
		/// Adds frames from one more sheet to the shared sprite table without clearing it first.
		/// This sheet format stores the rectangle and rotation under "textureRect" and
		/// "textureRotated".
		/// </summary>
		void LoadNewPlist()
		{
			PList p = new PList();

			PList frames = new PList();
			string[] sheetFiles = new string[] { "480X320_3.xml" };
			for (int i = 0; i < sheetFiles.Length; i++)
			{
				PList plist = new PList();
				plist.Load(sheetFiles[i]);
				frames = (PList)plist["frames"];
				foreach (var entry in frames)
				{
					string name = entry.Key.Replace(".png", "");
					PList meta = (PList)frames[entry.Key];
					string frame = (string)meta["textureRect"];
					bool rotated = (bool)meta["textureRotated"];
					GamePlay._sprites.Add(name, new SpriteFrame(frame, rotated, false));
				}
			}
		}

		/// <summary>
		/// Resets layout constants: the popup Play button height, the close button corner, the node
		/// scale and the scroll offset back to 0.
		/// </summary>
		public override void UpdateConfiguration()
		{
			play_button_y = 540;
			_close_button_position = new Point(365, 190);
			level_button_scale = 0.4f;
			CurrentYCord = 0;
			base.UpdateConfiguration();
		}

		/// <summary>
		/// The page argument is zero-based and incremented here. Only page 0 refills the list, with
		/// 22 landscape node centres; for any other page the list is left empty.
		/// </summary>
		void AddLevelPositionsForLandScape(int currentPage)
		{
			currentPage++;
			_levelPositions.Clear();
			if (currentPage == 1)
			{
				_levelPositions.Add(new Vector2(446.9727f, 177.0235f));
				_levelPositions.Add(new Vector2(557.959f, 125.4847f));
				_levelPositions.Add(new Vector2(663.9648f, 57.56094f));
				_levelPositions.Add(new Vector2(711.2288f, -43.4379f));
				_levelPositions.Add(new Vector2(610.4614f, -118.4379f));
				_levelPositions.Add(new Vector2(447.9736f, -115.4496f));
				_levelPositions.Add(new Vector2(313.9893f, -87.47629f));
				_levelPositions.Add(new Vector2(190.8998f, -81.43594f));
				_levelPositions.Add(new Vector2(94.15874f, -140.6868f));
				_levelPositions.Add(new Vector2(82.97314f, -249.931f));
				_levelPositions.Add(new Vector2(186.4868f, -329.428f));
				_levelPositions.Add(new Vector2(334.9709f, -335.9027f));
				_levelPositions.Add(new Vector2(476.9775f, -320.9319f));
				_levelPositions.Add(new Vector2(614.9812f, -312.9193f));
				_levelPositions.Add(new Vector2(705.957f, -385.9893f));
				_levelPositions.Add(new Vector2(593.9697f, -461.9095f));
				_levelPositions.Add(new Vector2(466.9341f, -477.9193f));
				_levelPositions.Add(new Vector2(343.9182f, -480.7836f));
				_levelPositions.Add(new Vector2(231.9159f, -500.7617f));
				_levelPositions.Add(new Vector2(141.9922f, -560.4651f));
				_levelPositions.Add(new Vector2(210.9619f, -645.718f));
				_levelPositions.Add(new Vector2(313.8833f, -714.7607f));
			}
		}

		/// <summary>
		/// Draws the scene from back to front: map tiles, nodes, marker, chapter banner, page
		/// arrows, settings icon, any open popup and, last, the free-coins badge.
		/// </summary>
		public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
		{
			int screenWidth = 480;
			// The target width is 480, so the scale factor is 1 and this is simply the first
			// tile's height.
			int BackGroudHeight = (int)((screenWidth * 1.0f) / 480.0f * _backGround[0].Height);
			// Places the bottom of the first tile at y = 800 before scrolling.
			int yVal = 800 - BackGroudHeight;
			for (int i = 0; i < _backGround.Length; i++)
			{
				// Each tile is drawn one pixel taller than its texture so it overlaps the tile
				// above it.
				spriteBatch.Draw(_backGround[i], new Rectangle(0, (int)(yVal + CurrentYCord), screenWidth, _backGround[i].Height + 1), Color.White);
				if (i + 1 < _backGround.Length)
				{
					// The next tile goes directly above this one, so the start point moves up by
					// the next tile's height.
					yVal -= _backGround[i + 1].Height;
				}
			}

			DrawLevel();

			if (icon_transparency != 0f)
			{
				// Once the tween has arrived, the marker is drawn from the node position plus the
				// live scroll offset, so it moves with the map. Mid-tween it stays at the tween's
				// screen position.
				if (_icon_move.Location == iconFinal)
				{
					spriteBatch.Draw(textIcon, _levelPositions[actualLevel - 1] + new Vector2(3, CurrentYCord - 60), null, Color.White * icon_transparency, 0f, new Vector2(textIcon.Height / 2, textIcon.Height / 2), 0.75f, SpriteEffects.None, 0);
				}
				else
				{
					spriteBatch.Draw(textIcon, _icon_move.Location, null, Color.White * icon_transparency, 0f, new Vector2(textIcon.Height / 2, textIcon.Height / 2), 0.75f, SpriteEffects.None, 0);
				}
			}

			spriteBatch.Draw(GamePlay.Instance.SpriteArray[37], new Vector2(Device_Width / 2, 750), null, Color.White, 0, new Vector2(GamePlay.Instance.SpriteArray[37].Width / 2, GamePlay.Instance.SpriteArray[37].Height / 2), 0.75f, SpriteEffects.None, 0f);

			// The chapter label is centred by measuring the string at the same 0.6 scale used to
			// draw it.
			spriteBatch.DrawString(gameFont, "Chapter " + currentPage, new Vector2((Device_Width - 0.6f * gameFont.MeasureString("Chapter " + currentPage).X) / 2, 727), Color.White, 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0f);

			// The previous-page arrow is shown only when a lower page exists. The next-page arrow
			// below is the same texture flipped horizontally, shown only before the last page.
			// Their positions match the 76x55 tap boxes in updateLevel.
			if (currentPage > 1)
			{
				spriteBatch.Draw(_button, new Vector2(Device_Width / 2 - 190, Device_Height - 50), null, Color.White, 0, new Vector2(_button.Width / 2, _button.Height / 2), 1f, SpriteEffects.None, 0f);
			}

			if (currentPage < noOfPages)
			{
				spriteBatch.Draw(_button, new Vector2(Device_Width / 2 + 190, Device_Height - 50), null, Color.White, 0, new Vector2(_button.Width / 2, _button.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0f);
			}

			// Settings icon in the top-left corner. Its texture bounds at (-7, -7) are also its
			// tap area in updateLevel.
			spriteBatch.Draw(GamePlay.Instance.SpriteArray[30], new Vector2(-7, -7), Color.White);

			if (isPlayScreen)
			{
				Target_Screen_Draw();
			}

			if (isSettingScreen)
			{
				Setting_Screen_Draw();
			}
			Show_Free_Coins(gameTime);
			base.Draw(gameTime);
		}

		/// <summary>
		/// Only when a video ad can be shown, this draws the two animated layers and a "Free Coins"
		/// label around the corner where a tap at (385, 45, 65, 65) starts the rewarded video.
		/// </summary>
		private void Show_Free_Coins(GameTime gameTime)
		{
			if (screenManager.Is_Any_Vidoe_Ad_Available())
			{
				GamePlay.Instance._video_ad_back.UpdatePosition(gameTime);
				GamePlay.Instance._video_ad_back.Draw(gameTime, spriteBatch, screenManager, new Vector2(420, 65));
				GamePlay.Instance._video_ad.UpdatePosition(gameTime);
				GamePlay.Instance._video_ad.Draw(gameTime, spriteBatch, screenManager, new Vector2(420, 55));
				// Each word is drawn twice: black at scale 0.51 underneath, then white at 0.5,
				// which gives a thin dark outline.
				spriteBatch.DrawString(Bitmap_Font, "Free", new Vector2(400, 70), Color.Black, 0, new Vector2(0, 0), 0.51f, SpriteEffects.None, 0);
				spriteBatch.DrawString(Bitmap_Font, "Free", new Vector2(400, 70), Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
				spriteBatch.DrawString(Bitmap_Font, "Coins", new Vector2(395, 90), Color.Black, 0, new Vector2(0, 0), 0.51f, SpriteEffects.None, 0);
				spriteBatch.DrawString(Bitmap_Font, "Coins", new Vector2(395, 90), Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
			}
		}

		/// <summary>
		/// Draws the settings popup over a 70% black dim layer. The panel, close button and Rate
		/// button follow the full tween offset; the two toggle images follow only its Y part. The
		/// image for each toggle is picked from MainPage.settingArray.
		/// </summary>
		private void Setting_Screen_Draw()
		{
			Vector2 _extraY = new Vector2(0, _tweenObject.Location.Y);
			Vector2 finalLoaction = _tweenObject.Location;
			spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);
			spriteBatch.Draw(GamePlay.Instance.SpriteArray[11], new Vector2(Device_Width / 2, Device_Height / 2) + _tweenObject.Location, null, Color.White, 0, new Vector2(GamePlay.Instance.SpriteArray[11].Width /
				2, GamePlay.Instance.SpriteArray[11].Height / 2), new Vector2(1f, 1f), SpriteEffects.None, 0f);
			spriteBatch.DrawString(Bitmap_Font, "SETTINGS", new Vector2((Device_Width - 0.85f * Bitmap_Font.MeasureString("SETTINGS").Width) / 2, 190) + _tweenObject.Location, Color.White, 0, new Vector2(0, 0), 0.85f, SpriteEffects.None, 0);

			spriteBatch.Draw(MainPage.Instance._texture[MainPage.settingArray[0]], new Vector2(150, 300) + _extraY, null, Color.White, 0, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
			spriteBatch.Draw(MainPage.Instance._texture[2 + MainPage.settingArray[1]], new Vector2(270, 300) + _extraY, null, Color.White, 0, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);

			int width = (int)(MainPage.Instance.button.Width * _scale_button);
			int height = (int)(MainPage.Instance.button.Height * _scale_button);

			spriteBatch.Draw(_textures[10], new Vector2(_close_button_position.X, _close_button_position.Y) + _tweenObject.Location, Color.White);

			// The Rate button reuses the pulsing _scale_button, and its text is scaled 0.1 larger
			// and centred by measuring it at that scale.
			spriteBatch.Draw(MainPage.Instance.button, new Vector2(Device_Width / 2 , play_button_y) + _tweenObject.Location, null, Color.White, 0, new Vector2(MainPage.Instance.button.Width / 2, MainPage.Instance.button.Height / 2), _scale_button, 0, 0f);
			spriteBatch.DrawString(Bitmap_Font, "Rate us", new Vector2((Device_Width - (_scale_button + 0.1f) * Bitmap_Font.MeasureString("Rate us").Width) / 2, play_button_y - 15) + _tweenObject.Location, Color.White, 0, new Vector2(0, 0), _scale_button + 0.1f, SpriteEffects.None, 0);
		}

		/// <summary>
		/// Draws every slot of the current page. A slot is unlocked when MainPage.LevelNumber has
		/// reached its level: it gets the open node region of the sprite sheet plus 0 to 3 stars
		/// read from adventure_starList_. Otherwise it gets the padlock region. For example, on
		/// page 2 slot 0 is level 47.
		/// </summary>
		public void DrawLevel()
		{
			for (int i = 0; i < Max_Level; i++)
			{
				int levelNumber = initialNumber_of_page + i + 1;

				if (MainPage.LevelNumber >= levelNumber)
				{
					spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(0, CurrentYCord), new Rectangle(0, 0, 170, 131), Color.White, 0, new Vector2(85, 131 / 2.0f), level_button_scale, SpriteEffects.None, 0);
					// Star counts outside 1..3 draw no stars. The 2- and 3-star cases redraw the
					// earlier stars and add one more at a side offset.
					switch (MainPage.Instance.adventure_starList_[levelNumber - 1])
					{
						case 1:
							spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(0, CurrentYCord + 24), new Rectangle(272, 79, 56, 57), Color.White, 0, new Vector2(28, 28), level_button_scale, SpriteEffects.None, 0);
							break;
						case 2:
							spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(-18, CurrentYCord + 17), new Rectangle(172, 79, 52, 52), Color.White, 0, new Vector2(26, 26), level_button_scale, SpriteEffects.None, 0);
							spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(0, CurrentYCord + 24), new Rectangle(272, 79, 56, 57), Color.White, 0, new Vector2(28, 28), level_button_scale, SpriteEffects.None, 0);
							break;
						case 3:
							spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(-18, CurrentYCord + 17), new Rectangle(172, 79, 52, 52), Color.White, 0, new Vector2(26, 26), level_button_scale, SpriteEffects.None, 0);
							spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(0, CurrentYCord + 24), new Rectangle(272, 79, 56, 57), Color.White, 0, new Vector2(28, 28), level_button_scale, SpriteEffects.None, 0);
							spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(18, CurrentYCord + 17), new Rectangle(272, 138, 52, 52), Color.White, 0, new Vector2(26, 26), level_button_scale, SpriteEffects.None, 0);
							break;
						default:
							break;
					}
				}
				else
				{
					spriteBatch.Draw(GamePlay.Instance.SpriteArray[36], _levelPositions[i] + new Vector2(0, CurrentYCord), new Rectangle(0, 133, 134, 95), Color.White, 0, new Vector2(67, 95 / 2.0f), level_button_scale, SpriteEffects.None, 0);
				}
				string levelLabel = "" + levelNumber;
				// Shifts the label left by 5 px per digit and up 19 px so numbers of any length
				// sit roughly centred on the node.
				spriteBatch.DrawString(gameFont, levelLabel, _levelPositions[i] + new Vector2(0, CurrentYCord) - new Vector2(5 * levelLabel.Length, 19), Color.White, 0, new Vector2(0, 0), level_button_scale - 0.05f, SpriteEffects.None, 0);
			}
		}

		public int calculateLevel;
		int lengthOfInt;

		private int temp;
		Vector2 levelButtonPosition;

		/// <summary>
		/// Landscape layout of the level popup. It has a smaller summary panel, stars at 0.5 scale,
		/// goals spaced 65 px apart, and a row of three booster slots shifted 160 px right and up.
		/// </summary>
		private void Target_Screen_DrawforLandScape()
		{
			Vector2 _extraY = new Vector2(0, _tweenObject.Location.Y);
			float scalefactor = _tweenObject.Location.X;
			spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);
			spriteBatch.Draw(GameSummary.Instance.gameSummaryImage, new Vector2(Device_Width / 2, Device_Height / 2) + _tweenObject.Location, null, Color.White, 0, new Vector2(GameSummary.Instance.gameSummaryImage.Width / 2, GameSummary.Instance.gameSummaryImage.Height / 2), new Vector2(0.85f, 0.85f), SpriteEffects.None, 0f);
			spriteBatch.DrawString(Bitmap_Font, "LEVEL " + calculateLevel, new Vector2((Device_Width - 0.8f * Bitmap_Font.MeasureString("LEVEL " + calculateLevel).Width) / 2, 25) + _tweenObject.Location, Color.White, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);

			spriteBatch.Draw(star[1], new Vector2(305, 145) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.5f, SpriteEffects.None, 0f);
			spriteBatch.Draw(star[1], new Vector2(399, 125) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(0), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.5f, SpriteEffects.None, 0f);
			spriteBatch.Draw(star[1], new Vector2(493, 145) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(16), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.5f, SpriteEffects.None, 0f);

			switch (MainPage.Instance.adventure_starList_[calculateLevel - 1])
			{
				case 1:
					spriteBatch.Draw(star[0], new Vector2(305, 145) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0f);
					break;
				case 2:
					spriteBatch.Draw(star[0], new Vector2(305, 145) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0f);
					spriteBatch.Draw(star[0], new Vector2(399, 125) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0f);
					break;
				case 3:
					spriteBatch.Draw(star[0], new Vector2(305, 145) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0f);
					spriteBatch.Draw(star[0], new Vector2(399, 125) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0f);
					spriteBatch.Draw(star[0], new Vector2(493, 145) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(16), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0f);
					break;
			}

			//Goals

			_extraY = new Vector2(0, _tweenObject.Location.Y - 140);

			spriteBatch.Draw(_textures[0], new Vector2(Device_Width / 2 - 4, 375) + _extraY, null, Color.White, 0, new Vector2(_textures[0].Width / 2, _textures[0].Height / 2), 0.9f + scalefactor, SpriteEffects.None, 0f);
			spriteBatch.DrawString(Bitmap_Font, "Start Level With:", new Vector2((Device_Width - 0.65f * Bitmap_Font.MeasureString("Start Level With:").Width) / 2, 425) + _extraY, Color.White, 0, new Vector2(0, 0), 0.65f + scalefactor, SpriteEffects.None, 0);
			spriteBatch.DrawString(Bitmap_Font, "Goal", new Vector2((Device_Width - 0.65f * Bitmap_Font.MeasureString("Goal").Width) / 2, 320) + _extraY, Color.White, 0, new Vector2(0, 0), 0.65f + scalefactor, SpriteEffects.None, 0);
			// Centres the goal row using 65 px per goal, then moves it a further 2.5 px left for
			// each goal.
			float targetsX = (Device_Width - GamePlay.Instance._list_of_target.Count * 65) / 2 - 2.5f * GamePlay.Instance._list_of_target.Count;
			for (int i = 0; i < GamePlay.Instance._list_of_target.Count; i++)
			{
				GamePlay.Instance._list_of_target[i].Draw(spriteBatch, new Vector2(targetsX + i * 65, 350) + _extraY, 0.9f);
				spriteBatch.DrawString(Bitmap_Font, "" + GamePlay.Instance._list_of_target[i]._level_display_count, new Vector2(targetsX + i * 65, 350 + 27) + new Vector2(45, -10) + _extraY, Color.White, 0, new Vector2(0, 0), 0.5f + scalefactor, SpriteEffects.None, 0);
			}



			string[] type = { "Rotor", "Bomb", "Collect_Color_Blast" };
			float[] scale = { 0.83f, 0.86f, 0.74f };
			_extraY = new Vector2(160, _tweenObject.Location.Y - 160);
			scalefactor = -0.45f;
			spriteBatch.Draw(_textures[3], new Vector2(Device_Width / 2, 505 + _extraY.Y), null, Color.White, 0, new Vector2(_textures[3].Width / 2, _textures[3].Height / 2), new Vector2(0.85f, 0.88f), SpriteEffects.None, 0f);
			// An active booster shows its slot and icon, then one of three badges: a selected
			// mark, the remaining count, or the image shown when no uses are left. An inactive
			// booster shows only the locked slot.
			for (int i = 0; i < 3; i++)
			{
				if (is_active_power[i])
				{
					spriteBatch.Draw(_textures[2], new Vector2(175 + i * 65, 507f) + _extraY, null, Color.White, 0, new Vector2(_textures[2].Width / 2, _textures[2].Height / 2), 1f + scalefactor, SpriteEffects.None, 0f);
					spriteBatch.Draw(_textures[13], new Vector2(175 + i * 65, 508f) + _extraY, GamePlay._sprites[type[i]]._source, Color.White, GamePlay._sprites[type[i]].angle, new Vector2(GamePlay._sprites[type[i]].center.X, GamePlay._sprites[type[i]].center.Y), scale[i] + scalefactor, SpriteEffects.None, 0f);
					if (selected_power[i] == true)
					{
						spriteBatch.Draw(GamePlay.Instance._assets[9], new Vector2(190 + i * 65, 520f) + _extraY, null, Color.White, 0, new Vector2(GamePlay.Instance._assets[9].Width / 2, GamePlay.Instance._assets[9].Height / 2), 0.45f, SpriteEffects.None, 0f);
					}
					else
					{
						if (_power_count[i] > 0)
						{
							spriteBatch.DrawString(Bitmap_Font, "" + _power_count[i], new Vector2(180 + i * 65, 510) + _extraY, Color.White, 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0);
						}
						else
						{
							spriteBatch.Draw(GamePlay.Instance._assets[7], new Vector2(192 + i * 65, 525) + _extraY, null, Color.White, 0, new Vector2(GamePlay.Instance._assets[7].Width / 2, GamePlay.Instance._assets[7].Height / 2), 0.5f, SpriteEffects.None, 0);
						}
					}
				}
				else
				{
					spriteBatch.Draw(_textures[14], new Vector2(175 + i * 65, 507f) + _extraY, null, Color.White, 0, new Vector2(_textures[14].Width / 2, _textures[14].Height / 2), 1f + scalefactor, SpriteEffects.None, 0f);
				}
			}

			//close button


			int width = (int)(MainPage.Instance.button.Width * _scale_button);
			int height = (int)(MainPage.Instance.button.Height * _scale_button);

			spriteBatch.Draw(_textures[10], new Vector2(_close_button_position.X, _close_button_position.Y) + _tweenObject.Location, Color.White);

			spriteBatch.Draw(MainPage.Instance.button, new Vector2(Device_Width / 2, play_button_y) + _tweenObject.Location, null, Color.White, 0, new Vector2(MainPage.Instance.button.Width / 2, MainPage.Instance.button.Height / 2), _scale_button, 0, 0f);

			}

		float level_button_scale;

		/// <summary>
		/// Called every frame while the level popup is open. It moves the button scale 0.01 per
		/// call between 0.75 and 0.85 and reverses at each end, so a full pulse takes about 20
		/// frames.
		/// </summary>
		public void UpdateButton()
		{
			if (up == true)
			{
				if (_scale_button + (0.01f) < (0.85f))
				{
					_scale_button += 0.01f;
				}
				else
				{
					_scale_button = 0.85f;
					up = false;
				}
			}
			else
			{
				if (_scale_button - (0.01f) > (0.75))
				{
					_scale_button -= 0.01f;
				}
				else
				{
					_scale_button = 0.75f;
					up = true;
				}
			}
		}

		/// <summary>
		/// Portrait level popup. It dims the map, drops the panel with the tween offset, shows the
		/// absolute level number, three star slots filled from adventure_starList_, the goal
		/// targets loaded for that level, the close button and a pulsing Play button.
		/// </summary>
		private void Target_Screen_Draw()
		{
			Vector2 _extraY = new Vector2(0, _tweenObject.Location.Y);

			float scalefactor = _tweenObject.Location.X;

			spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);

			spriteBatch.Draw(GamePlay.Instance.SpriteArray[11], new Vector2(Device_Width / 2, Device_Height / 2) + _tweenObject.Location, null, Color.White, 0, new Vector2(GamePlay.Instance.SpriteArray[11].Width / 2,
				GamePlay.Instance.SpriteArray[11].Height / 2), new Vector2(1f, 1f), SpriteEffects.None, 0f);
			spriteBatch.DrawString(Bitmap_Font, "LEVEL " + calculateLevel, new Vector2((Device_Width - 0.85f * Bitmap_Font.MeasureString("LEVEL " + calculateLevel).Width) / 2, 190) + _tweenObject.Location, Color.White, 0, new Vector2(0, 0), 0.85f, SpriteEffects.None, 0);

			spriteBatch.Draw(star[1], new Vector2(140, 320) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.6f, SpriteEffects.None, 0f);
			spriteBatch.Draw(star[1], new Vector2(239, 280) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(0), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.6f, SpriteEffects.None, 0f);
			spriteBatch.Draw(star[1], new Vector2(338, 320) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(16), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.6f, SpriteEffects.None, 0f);



			switch (MainPage.Instance.adventure_starList_[calculateLevel - 1])
			{
				case 1:
					spriteBatch.Draw(star[0], new Vector2(140, 320) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0f);
					break;
				case 2:
					spriteBatch.Draw(star[0], new Vector2(140, 320) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0f);
					spriteBatch.Draw(star[0], new Vector2(239, 280) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0f);
					break;
				case 3:
					spriteBatch.Draw(star[0], new Vector2(140, 320) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0f);
					spriteBatch.Draw(star[0], new Vector2(239, 280) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0f);
					spriteBatch.Draw(star[0], new Vector2(338, 320) + _tweenObject.Location, null, Color.White, MathHelper.ToRadians(16), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0f);
					break;
			}

			//Goals

			_extraY = new Vector2(0, _tweenObject.Location.Y + 30);

			spriteBatch.Draw(_textures[0], new Vector2(Device_Width / 2, 393) + _extraY, null, Color.White, 0, new Vector2(_textures[0].Width / 2, _textures[0].Height / 2), 1f + scalefactor, SpriteEffects.None, 0f);
			spriteBatch.DrawString(Bitmap_Font, "GOAL", new Vector2((Device_Width - 0.6f * Bitmap_Font.MeasureString("GOAL").Width) / 2, 350) + _extraY, Color.White, 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0);
			// Centres the goal row at 75 px per goal. For example, a width of 480 with 3 goals
			// gives (480 - 225) / 2 = 127.
			float targetsX = (Device_Width - GamePlay.Instance._list_of_target.Count * 75) / 2;
			for (int i = 0; i < GamePlay.Instance._list_of_target.Count; i++)
			{
				GamePlay.Instance._list_of_target[i].Draw(spriteBatch, new Vector2(targetsX + i * 75, 380) + _extraY, 1f);
				spriteBatch.DrawString(Bitmap_Font, "" + GamePlay.Instance._list_of_target[i]._level_display_count, new Vector2(targetsX + i * 75 + 1, 380 + 28) + new Vector2(48, -10) + _extraY, Color.White, 0, new Vector2(0, 0), 0.55f + scalefactor, SpriteEffects.None, 0);
			}

			int width = (int)(MainPage.Instance.button.Width * _scale_button);
			int height = (int)(MainPage.Instance.button.Height * _scale_button);

			spriteBatch.Draw(_textures[10], new Vector2(_close_button_position.X, _close_button_position.Y) + _tweenObject.Location, Color.White);

			spriteBatch.Draw(MainPage.Instance.button, new Vector2(Device_Width / 2, play_button_y) + _tweenObject.Location, null, Color.White, 0, new Vector2(MainPage.Instance.button.Width / 2, MainPage.Instance.button.Height / 2), _scale_button, 0, 0f);
			spriteBatch.DrawString(Bitmap_Font, "PLAY", new Vector2((Device_Width - (_scale_button + 0.1f) * Bitmap_Font.MeasureString("PLAY").Width) / 2, play_button_y - 15) + _tweenObject.Location, Color.White, 0, new Vector2(0, 0), _scale_button + 0.1f, SpriteEffects.None, 0);
		}

		/// <summary>
		/// Per-frame logic. Any pending new-version notice is shown once, and the popup opens
		/// automatically once the marker arrives. Gestures are read in updateLevel before
		/// checkTapping, so a tap recorded this frame is resolved in the same frame.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			if (ScreenManager.isNewVersionAvailable)
			{
				// The flag is cleared before the dialog is built so the popup is raised only once.
				ScreenManager.isNewVersionAvailable = false;
				NewVersionPopUp();
			}
			if (is_first_time)
			{
				// The marker has reached the current node. The popup opens for that level unless
				// another popup is already up, and the flag is cleared so this happens once.
				if (_icon_move.Location == iconFinal)
				{
					if (!isPlayScreen)
					{
						is_first_time = false;
						calculateLevel = initialNumber_of_page + actualLevel;
						Call_Play_Screen(calculateLevel);
					}
				}
			}
			if (isPlayScreen == true)
			{
				UpdateButton();
			}
			// Pre-increment, then wrap, keeps the value in 0..359.
			rotation = ++rotation % 360;

			updateLevel(gameTime);
			checkTapping();
			base.Update(gameTime);
		}

		/// <summary>
		/// Adds the stars of 24 consecutive levels, starting at the first level of the current
		/// page. It relies on initialNumber_of_page already being set by ReInitializeNew.
		/// </summary>
		void Update_Chapter_Stars()
		{
			star_per_chapter = 0;
			for (int i = initialNumber_of_page + 1; i < initialNumber_of_page + 1 + 24; i++)
			{
				star_per_chapter += MainPage.Instance.adventure_starList_[i - 1];
			}
		}

		/// <summary>
		/// Drains every queued gesture this frame. Vertical drags scroll the map when no level
		/// popup is open. Taps go through a fixed order: the free-coins badge, the settings popup,
		/// the settings icon, the page arrows, the level popup buttons, and finally a pending map
		/// tap.
		/// </summary>
		public void updateLevel(GameTime gameTime)
		{
			if (!TouchPanel.IsGestureAvailable)
			{
				gestureCounter = 0;
			}

			while (TouchPanel.IsGestureAvailable)
			{
				// Read the next gesture.
				gesture = TouchPanel.ReadGesture();

				// Handle the gesture.
				switch (gesture.GestureType)
				{
					case GestureType.VerticalDrag:
						if (isPlayScreen == false)
						{
							// Dragging upward (negative delta) lowers the offset, which is clamped
							// at 0.
							if (gesture.Delta.Y < 0 && Math.Abs(CurrentYCord) > 0)
							{
								if (CurrentYCord + gesture.Delta.Y > 0)
								{
									CurrentYCord += gesture.Delta.Y;
								}
								else
								{
									CurrentYCord = 0;
								}
							}

							// The offset at which the last node sits 150 px from the top. With the
							// current data this is 150 + 2792.713, about 2942.7; downward drags
							// stop there.
							float bottomMostLevel = ((150) - (_levelPositions[Max_Level - 1].Y));
							if (gesture.Delta.Y > 0 && CurrentYCord < bottomMostLevel)
							{
								if (CurrentYCord + gesture.Delta.Y < bottomMostLevel)
								{
									CurrentYCord += gesture.Delta.Y;
								}
								else
								{
									CurrentYCord = bottomMostLevel;
								}
							}
						}
						break;
					case GestureType.Tap:
						// The free-coins tap works only while an ad is available. It sets the
						// free-coins flag and starts the rewarded video on the Android UI thread.
						if (screenManager.checkPoints(new Rectangle(385, 45, 65, 65)) && screenManager.Is_Any_Vidoe_Ad_Available())
						{
							Activity1.free_coins = true;
							screenManager._activiy.RunOnUiThread(screenManager.ShowRewardedVideo);
						}
						else if (isSettingScreen)
						{
							// The Rate button hit box is rebuilt from the current pulse scale so
							// it matches what is drawn this frame.
							int width = (int)(MainPage.Instance.button.Width * _scale_button);
							int height = (int)(MainPage.Instance.button.Height * _scale_button);
							if (screenManager.checkPoints(new Rectangle((Device_Width - width) / 2, play_button_y - height / 2, width, height)))
							{
								AudioManager.PlaySound("click");
								FeedbackHelper.Default.Review();
							}
							else if (screenManager.checkPoints(new Rectangle(_close_button_position.X, _close_button_position.Y, _textures[10].Width, _textures[10].Height)))
							{
								AudioManager.PlaySound("click");
								isTap = false;
								isSettingScreen = false;
							}
							else if (screenManager.checkPoints(new Vector2(150, 300), MainPage.Instance._texture[MainPage.settingArray[0]].Width, MainPage.Instance._texture[MainPage.settingArray[0]].Height))
							{
								// The left and right toggles hand their change to MainPage as
								// button ids 5 and 6.
								MainPage.Instance.UpdteButtons(5);
							}
							else if (screenManager.checkPoints(new Vector2(270, 300), MainPage.Instance._texture[2 + MainPage.settingArray[1]].Width, MainPage.Instance._texture[2 + MainPage.settingArray[1]].Height))
							{
								MainPage.Instance.UpdteButtons(6);
							}
						}
						else if (!isPlayScreen && screenManager.checkPoints(new Vector2(-7, -7), GamePlay.Instance.SpriteArray[30].Width, GamePlay.Instance.SpriteArray[30].Height))
						{
							// The settings popup uses a higher button position (450) than the
							// level popup (540) and drops in from y = -500 with an elastic ease
							// over 1.5 s. Any tween already running on the panel is stopped first.
							play_button_y = 450;
							isSettingScreen = true;
							screenManager.tweenManager.killTarget(_tweenObject);
							_tweenObject.Location = new Vector2(0, -500);

							Timeline.createSequence().beginSequence().push(Tween.to(_tweenObject, (int)TweenAccesor.LOCATION, 1.5f)
								 .target(0).ease(TweenEquations.easeOutElastic)).end().start(screenManager.tweenManager);
						}
						else
						{
							// Page arrows work only when no level popup is open. Changing page
							// rebuilds the page state, and the break leaves the switch so this tap
							// does not also count as a map tap.
							if (!isPlayScreen && screenManager.checkPoints(new Rectangle(Device_Width / 2 - 76 / 2 - 190, Device_Height - 78, 76, 55)))
							{
								if (currentPage > 1)
								{
									currentPage--;
									ReInitializeNew();
									break;
								}
							}
							else if (!isPlayScreen && screenManager.checkPoints(new Rectangle(Device_Width / 2 - 76 / 2 + 190, Device_Height - 78, 76, 55)))
							{
								if (currentPage < noOfPages)
								{
									currentPage++;
									ReInitializeNew();
									break;
								}
							}

							if (isPlayScreen == true)
							{
								// The Play button spends one use of each selected booster and
								// saves the new count, then hands the chosen level to GamePlay and
								// switches to that screen.
								int width = (int)(MainPage.Instance.button.Width * _scale_button);
								int height = (int)(MainPage.Instance.button.Height * _scale_button);
								if (screenManager.checkPoints(new Rectangle((Device_Width - width) / 2, play_button_y - height / 2, width, height)))
								{
									AudioManager.PlaySound("click");
									for (int i = 0; i < selected_power.Length; i++)
									{
										if (selected_power[i])
										{
											_power_count[i]--;
											MainPage.UpdateDatabaseInfo(i, _power_count[i], 3, 0);
										}
									}
									isPlayScreen = false;
									isTap = false;
									camefromLevelPage = true;
									GamePlay.Instance.retry_count = 0;
									GamePlay.levelNumber = calculateLevel;
									screenManager.setCurrentScreen(GamePlay.Instance, false, false);
								}
								else if (screenManager.checkPoints(new Rectangle(_close_button_position.X, _close_button_position.Y, _textures[10].Width, _textures[10].Height)))
								{
									AudioManager.PlaySound("click");
									isTap = false;
									isPlayScreen = false;
									for (int i = 0; i < selected_power.Length; i++)
									{
										selected_power[i] = false;
									}
								}
								else if (screenManager.screen_orientation == ScreenManager.Orientation.Portrait)
								{
									width = (int)(_textures[2].Width * 0.6f);
									height = (int)(_textures[2].Height * 0.6f);
									for (int i = 0; i < 3; i++)
									{
										if (screenManager.checkPoints(new Rectangle(158 + i * 80 - width / 2, 507 - height / 2 + (int)_tweenObject.Location.Y, width, height + 15)))
										{
											if (_power_count[i] > 0)
												selected_power[i] = !selected_power[i];
											else
											{
												if (is_active_power[i] == false)
												{
													break;
												}
												PowerAddScreen.Instance._selected_power = (5 + i);
												screenManager.setCurrentScreen(PowerAddScreen.Instance, true, false);
											}
											break;
										}
									}
								}
								else
								{
									// Landscape hit boxes use the full slot size, 65 px spacing
									// and the same 160 px shift as the landscape drawing.
									width = _textures[2].Width * 1;
									height = _textures[2].Height * 1;
									for (int i = 0; i < 3; i++)
									{
										if (screenManager.checkPoints(new Rectangle(335 + i * 65 - width / 2, 507 - height / 2 + (int)_tweenObject.Location.Y - 160, width, height)))
										{
											if (_power_count[i] > 0)
												selected_power[i] = !selected_power[i];
											else
											{
												if (is_active_power[i] == false)
												{
													break;
												}
												PowerAddScreen.Instance._selected_power = (5 + i);
												screenManager.setCurrentScreen(PowerAddScreen.Instance, true, false);
											}
											break;
										}
									}
								}
							}

							else if (isTap == false && !isTweenUpdate)
							{
								isTap = true;
								tappingPosition = gesture.Position;
							}
						}
						break;
					case GestureType.HorizontalDrag:
						break;
				}
			}
		}
		/// <summary>
		/// Builds a dialog that cannot be dismissed and offers an update. The positive button opens
		/// the app's store page through a market URI, but only if some activity can handle that
		/// intent. The negative button returns to full screen. Android dialogs must be shown on the
		/// UI thread, hence RunOnUiThread.
		/// </summary>
		private void NewVersionPopUp()
		{
			AlertDialog.Builder alert = new AlertDialog.Builder((Activity1._instance));

			alert.SetTitle("Update Available");
			alert.SetMessage("We recommend you to update the game to the latest version for getting new levels and features.");

			alert.SetPositiveButton("Update Now", (senderAlert, args) =>
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + Activity1._instance.ApplicationContext.PackageName);
				Intent goToMarket = new Intent(Intent.ActionView, uri);
				if (Activity1._instance.PackageManager.QueryIntentActivities(goToMarket, 0).Count > 0)
				{
					Activity1._instance.StartActivity(goToMarket);
				}
			});

			alert.SetCancelable(false);

			alert.SetNegativeButton("May be later", (senderAlert, args) =>
			{
				screenManager.Do_full_screen();
			});

			screenManager._activiy.RunOnUiThread(() =>
			{
				alert.Show();
			});
		}
		/// <summary>
		/// Rebuilds page state from progress: the highest reached level's index within its page,
		/// the first level number of currentPage, the starting scroll offset and the marker tween.
		/// The marker is shown only when currentPage holds the highest reached level.
		/// </summary>
		void ReInitializeNew()
		{
			actualLevel = MainPage.LevelNumber;
			int highestLevel = MainPage.LevelNumber;

			if (actualLevel > (noOfPages) * (Max_Level))
			{
				highestLevel = (noOfPages) * (Max_Level);
				actualLevel = (noOfPages) * (Max_Level);
			}

			// Subtracts whole pages while more than Max_Level remains, giving 1..46. For example,
			// 50 becomes 4, and 92 becomes 46 because 46 - 46 = 0 stops the loop.
			for (int i = 1; i <= noOfPages; i++)
			{
				if (actualLevel - Max_Level > 0)
				{
					actualLevel -= Max_Level;
				}
				else
					break;
			}
			if (actualLevel > Max_Level)
			{
				actualLevel = Max_Level;
			}

			initialNumber_of_page = 0;
			for (int i = 1; i < currentPage; i++)
			{
				initialNumber_of_page += Max_Level;
			}

			isTap = false;
			if (actualLevel > 42)
			{
				tempLevelNumber = 42;
			}
			else
			{
				tempLevelNumber = actualLevel;
			}
			CurrentYCord = 0;

			// Scrolls so the current node sits at mid-screen height.
			CurrentYCord = Device_Height / 2 - _levelPositions[tempLevelNumber - 1].Y;
			_scale_button = 0.75f;
			up = true;

			// The first five nodes in portrait are already near the bottom of the map, so the view
			// is pinned to an offset of 10 instead of being centred.
			if (actualLevel < 6 && screenManager.screen_orientation == ScreenManager.Orientation.Portrait)
			{
				CurrentYCord = 10;
			}

			int local_level = initialNumber_of_page + actualLevel;
			Vector2 finalPosition = new Vector2(0f, 0f);

			// True only on the page that holds the highest level. For example, with highest level
			// 50 and currentPage 2, 46 + 4 = 50, while on page 1 it gives 0 + 4.
			if (local_level == highestLevel)
			{
				icon_transparency = 1f;
				is_first_time = true;
				// On the first node there is no previous node, so the marker starts and ends at
				// the same point. Otherwise it walks from the previous node to the current one.
				if (actualLevel == 1)
				{
					finalPosition = _levelPositions[actualLevel - 1] + new Vector2(0, CurrentYCord - 60);
					iconFinal = _levelPositions[actualLevel - 1] + new Vector2(0, CurrentYCord - 60);
				}
				else
				{
					iconFinal = _levelPositions[actualLevel - 1] + new Vector2(0, CurrentYCord - 60);
					finalPosition = _levelPositions[actualLevel - 2] + new Vector2(0, CurrentYCord - 60);
				}

				// Stops any earlier marker tween before restarting it from the new start point.
				screenManager.tweenManager.killTarget(_icon_move);

				_icon_move.Equation = TweenEngine.TweenEquations.easeNone;
				_icon_move.Location = finalPosition;
				screenManager.UpdateTween(_icon_move, 2, 1f, iconFinal);
			}
			else
			{
				// The page does not hold the current level, so the marker is hidden and the map
				// opens near its bottom.
				icon_transparency = 0f;
				CurrentYCord = 10;
			}
		}

		private void Load_BackGround(String path)
		{
		}

		/// <summary>
		/// Resolves a pending map tap. Each node's hit box is 100x96, placed 22 px left of and 20
		/// px above the node centre with scrolling included. A hit on an unlocked level opens its
		/// popup and returns; a miss or a locked level clears the pending tap.
		/// </summary>
		public void checkTapping()
		{
			if (isTap == true && isPlayScreen == false)
			{
				for (int i = 0; i < Max_Level; i++)
				{
					if (screenManager.checkPoints(new Rectangle(Convert.ToInt32(_levelPositions[i].X - 34 + 12), Convert.ToInt32(_levelPositions[i].Y + CurrentYCord - 20), button_width + 12, button_height + 8), tappingPosition))
					{
						calculateLevel = (initialNumber_of_page + (i + 1));

						if (MainPage.LevelNumber >= calculateLevel)
						{
							AudioManager.PlaySound("click");
							Call_Play_Screen(calculateLevel);
							return;
						}
						else
						{
							isTap = false;
						}
					}
					else
					{
						isTap = false;
					}
				}
			}
		}

		/// <summary>
		/// Gets GamePlay ready for the chosen absolute level. It clears the old targets,
		/// re-initialises GamePlay and loads the layout that valid_levels maps the level to. Then
		/// it drops the level popup in the same way as the settings popup, with the Play button at
		/// 540.
		/// </summary>
		void Call_Play_Screen(int calculateLevel)
		{
			GamePlay.Instance._list_of_target.Clear();
			GamePlay.Instance.Initialize();
			LevelMatrix.Instance.Level(GamePlay.Instance.valid_levels[calculateLevel - 1]);
			isPlayScreen = true;
			play_button_y = 540;
			screenManager.tweenManager.killTarget(_tweenObject);
			_tweenObject.Location = new Vector2(0, -500);
			Timeline.createSequence().beginSequence().push(Tween.to(_tweenObject, (int)TweenAccesor.LOCATION, 1.5f)
				 .target(0).ease(TweenEquations.easeOutElastic)).end().start(screenManager.tweenManager);
		}

		/// <summary>
		/// The back key always returns to MainPage.
		/// </summary>
		public void onBackKey()
		{
			screenManager.setCurrentScreen(MainPage.Instance, false, false);
		}
	}
}
