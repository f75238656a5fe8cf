// The game's flows between screens, in the game that GameHost started: a level is opened as the
// level map's PLAY opens it, and the player's taps go in through TouchPanel as the touch screen
// puts them there, so that the current screen's own Update reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DBHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Shared;
using Toy_Blast;
using Xunit;

/// <summary>
/// The game, database and statics outlive each test, so tests that change coins, powers or the
/// level restore them at the end.
/// </summary>
[Collection("Game")]
public class FlowTests
{
    /// <summary>
    /// TouchPanel's non-public static AddEvent is found once by its exact parameter types; Tap
    /// invokes it.
    /// </summary>
    static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
        new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) });

    static ScreenManager Sm => ScreenManager._instance;
    static GamePlay Play => GamePlay.Instance;
    /// <summary>
    /// Read from the database on each use, so asserts see what was saved.
    /// </summary>
    static IList<tblScore> Rows => new DatabaseHelperClass().ReadModeInformation();

    /// <summary>A finger down and up at (x, y), then one frame for the current screen to read the tap.</summary>
    static void Tap(float x, float y)
    {
        // Press and release use the same id at one point. The following frame is where the current
        // screen reads them.
        addEvent.Invoke(null, new object[] { 1, TouchLocationState.Pressed, new Vector2(x, y), false });
        addEvent.Invoke(null, new object[] { 1, TouchLocationState.Released, new Vector2(x, y), false });
        GameHost.Frames(() => false, 1);
    }

    static bool Until(System.Func<bool> done) => GameHost.Frames(done, 1500);

    /// <summary>
    /// What the level map's PLAY does for player level n; the goal panel is tapped away (the
    /// tutorial of the frontier level is left out) until the board takes taps.
    /// </summary>
    static void Open(int n)
    {
        // These are set before setCurrentScreen opens the level; help is turned off after it, and
        // the tap at (240, 400) closes the goal panel.
        LevelPage.camefromLevelPage = true;
        Play.retry_count = 0;
        GamePlay.levelNumber = n;
        Sm.setCurrentScreen(Play, false, false);
        Play.isDrawHelp = false;
        Tap(240, 400);
        Assert.True(Until(() => !(bool)R.Get(Play, "isGoalScreen") && Play.canDetectTouch), "the goal panel stayed");
    }

    /// <summary>Makes two side-by-side blocks of the board the given colour and taps one: a move.</summary>
    static void Move(string colour)
    {
        // Starts at row 2 and takes the first horizontal pair of blocks. The left cell is tapped
        // at its centre: cells are 45 pixels, so column 3 is tapped at leftGap + 157.
        for (int i = 2; i < GamePlay.rows; i++)
            for (int j = 0; j + 1 < GamePlay.cols; j++)
                if (GamePlay._matrix[i, j].StartsWith("Move_Block") && GamePlay._matrix[i, j + 1].StartsWith("Move_Block"))
                {
                    GamePlay._matrix[i, j] = GamePlay._matrix[i, j + 1] = colour;
                    Tap(GamePlay.leftGap + j * 45 + 22, GamePlay.upperGap + i * 45 + 22);
                    return;
                }
        Assert.Fail("no two blocks side by side");
    }

    [Fact]
    public void SoundAndMusicSettingsFlipAndAreSaved()
    {
        GameHost.Do(() =>
        {
            SoundEffectInstance click = AudioManager.soundBank["click"];
            // Two rounds leave both settings as they began. Each round checks the flipped values
            // in settingArray and row 0. The click plays and music runs only when the old value
            // was 1, that is, when the new value is 0.
            for (int k = 0; k < 2; k++)
            {
                int sound = MainPage.settingArray[0], music = MainPage.settingArray[1];
                MainPage.Instance.UpdteButtons(5);
                MainPage.Instance.UpdteButtons(6);
                Assert.Equal(1 - sound, MainPage.settingArray[0]);
                Assert.Equal(1 - music, MainPage.settingArray[1]);
                Assert.Equal("" + (1 - sound), Rows[0].Sound);
                Assert.Equal("" + (1 - music), Rows[0].Music);
                click.Stop();
                AudioManager.PlaySound("click");
                Assert.Equal(sound == 1, click.State == SoundState.Playing);
                Assert.Equal(music == 1, MediaPlayer.State == MediaState.Playing);
            }
        });
    }

    [Fact]
    public void BuyingAPowerUpTakesItsPriceForThreeUses()
    {
        GameHost.Do(() =>
        {
            int coins = MainPage.TotalCoins, uses = MainPage._power_count[1];
            Open(1);
            // The buy at (321, 540) gives three uses and leaves 250 - 200 = 50 coins, both saved
            // in row 1.
            MainPage.TotalCoins = 250;
            MainPage._power_count[1] = 0;
            // What GamePlay does on a tap on a tool with no uses left (Row Cleaner, 200 coins).
            PowerAddScreen.Instance._selected_power = 1;
            Sm.setCurrentScreen(PowerAddScreen.Instance, true, false);
            Tap(321, 540);
            Assert.Same(Play, ScreenManager.updateableGameScreen);
            Assert.Equal(3, MainPage._power_count[1]);
            Assert.Equal(50, MainPage.TotalCoins);
            Assert.Equal("3", Rows[1].Launch);
            Assert.Equal("50", Rows[1].TotalCoin);

            // Too few coins: "Not Enough Coins", and its Ok closes the pop-up.
            Sm.setCurrentScreen(PowerAddScreen.Instance, true, false);
            // An answer is supplied only for this tap; the null reader returns so no later dialog
            // is answered.
            Console.SetIn(new StringReader("Ok\n"));
            Tap(321, 540);
            Console.SetIn(TextReader.Null);
            Assert.Same(Play, ScreenManager.updateableGameScreen);
            Assert.Equal(3, MainPage._power_count[1]);
            Assert.Equal(50, MainPage.TotalCoins);
            Sm.setCurrentScreen(PowerAddScreen.Instance, true, false);
            Tap(151, 540);
            Assert.Same(Play, ScreenManager.updateableGameScreen);

            // Old coins and uses are restored in memory and in the database.
            MainPage.TotalCoins = coins;
            MainPage._power_count[1] = uses;
            MainPage.UpdateDatabaseInfo(1, uses, 2, coins);
        });
    }

    [Fact]
    public void MeetingTheGoalsWinsAndSavesTheNextLevelAndTheStars()
    {
        GameHost.Do(() =>
        {
            int level = MainPage.LevelNumber, coins = MainPage.TotalCoins;
            Open(level);
            List<Target> targets = Play._list_of_target;
            // Only the first target remains, at 2, with one move left; Move paints the pair in
            // that target's Index.
            for (int i = 1; i < targets.Count; i++)
                targets[i].Target_count = targets[i].Level_display_count = 0;
            targets[0].Target_count = targets[0].Level_display_count = 2;
            GamePlay.moves = 1;
            Move(targets[0].Index);
            Assert.True(Until(() => ScreenManager.updateableGameScreen == GameSummary.Instance), "no summary");
            Assert.Same(Play, ScreenManager.fadedGameScreen);
            Assert.True(GameSummary.isLevelComplete);
            // The reached level is checked in memory and row 0. The star count, 1 to 3, is saved
            // for the level won and kept at index level - 1.
            Assert.Equal(level + 1, MainPage.LevelNumber);
            Assert.Equal("" + (level + 1), Rows[0].Level);
            Assert.InRange(GamePlay.levelStar, 1, 3);
            Assert.Equal("" + GamePlay.levelStar, new DatabaseHelperClass().ReadLevelInfo(level).Star);
            Assert.Equal(GamePlay.levelStar, MainPage.Instance.adventure_starList_[level - 1]);

            Sm.setCurrentScreen(LevelPage.Instance, false, false);
            MainPage.LevelNumber = level;
            MainPage.storeLevelAndTotalScore(1);
            MainPage.TotalCoins = coins;
            MainPage.UpdateDatabaseInfo(5, coins, 2, coins);
        });
    }

    [Fact]
    public void OutOfMovesWithFiftyCoinsBuysFiveMoreMoves()
    {
        GameHost.Do(() =>
        {
            int coins = MainPage.TotalCoins;
            Open(1);
            // 120 coins and one move, so the move ends in the moves offer.
            MainPage.TotalCoins = 120;
            GamePlay.moves = 1;
            Move("Move_Block3");
            Assert.True(Until(() => ScreenManager.updateableGameScreen == BuyScreen.Instance), "no offer of moves");
            Assert.Same(Play, ScreenManager.fadedGameScreen);
            Assert.True(Until(() => ((TweenAccesors.TweenObject)R.Get(BuyScreen.Instance, "_tween")).Location.Y == 0));
            int height = MainPage.Instance.button.Height;
            // The buy button sits at the vertical centre for its height, plus 160. Five moves cost
            // 50, so 120 becomes 70.
            Tap(240, (800 - height) / 2 + 160);
            Assert.Same(Play, ScreenManager.updateableGameScreen);
            Assert.Equal(5, GamePlay.moves);
            Assert.Equal(70, MainPage.TotalCoins);
            Assert.Equal("70", Rows[1].TotalCoin);

            MainPage.TotalCoins = coins;
            MainPage.UpdateDatabaseInfo(5, coins, 2, coins);
        });
    }

    [Fact]
    public void BackKeyPausesAndResumeGoesBackToTheBoard()
    {
        GameHost.Do(() =>
        {
            Open(1);
            int moves = GamePlay.moves, tries = Play.retry_count;
            Sm.onBackKey();
            Assert.Same(MessageBox.Instance, ScreenManager.updateableGameScreen);
            Assert.Same(Play, ScreenManager.fadedGameScreen);
            TweenAccesors.TweenObject panel = (TweenAccesors.TweenObject)R.Get(MessageBox.Instance, "_tweenObject");
            Assert.True(Until(() => panel.Location.Y == 0));
            // (395, 462) is tapped once the pause panel has reached Y = 0.
            Tap(175 + 2 * 90 + 40, 422 + 40);
            Assert.True(Until(() => ScreenManager.updateableGameScreen == Play), "still paused");
            Assert.Null(ScreenManager.fadedGameScreen);
            Assert.Equal(moves, GamePlay.moves);
            Assert.Equal(tries, Play.retry_count);   // resumed, not restarted
        });
    }

    [Fact]
    public void BoardWithoutMatchesIsShuffledUntilOneIsThere()
    {
        GameHost.Do(() =>
        {
            Open(1);
            string[,] m = GamePlay._matrix;
            int blocks = 0;
            for (int i = 0; i < GamePlay.rows; i++)
                for (int j = 0; j < GamePlay.cols; j++)
                    if (m[i, j] != "None")
                    {
                        // Non-None cells become a chequerboard of colours 2 and 3; blocks counts
                        // the colour 2 cells.
                        m[i, j] = (i + j) % 2 == 0 ? "Move_Block2" : "Move_Block3";
                        blocks += (i + j) % 2 == 0 ? 1 : 0;
                    }
            R.Call(Play, "is_Match_Available");
            Assert.False(Play.canDetectTouch);
            Assert.True(Until(() => Play.canDetectTouch && !(bool)R.Get(Play, "noMoreMatch")), "no shuffle");
            bool pair = false;
            for (int i = 0; i < GamePlay.rows; i++)
                for (int j = 0; j < GamePlay.cols; j++)
                {
                    // A same-colour pair must exist, and the colour 2 count must match: the
                    // shuffle moved blocks without changing them.
                    pair |= m[i, j] != "None" && ((i + 1 < GamePlay.rows && m[i + 1, j] == m[i, j]) || (j + 1 < GamePlay.cols && m[i, j + 1] == m[i, j]));
                    blocks -= m[i, j] == "Move_Block2" ? 1 : 0;
                }
            Assert.True(pair);
            Assert.Equal(0, blocks);
        });
    }
}
