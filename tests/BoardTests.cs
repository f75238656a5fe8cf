// Board behaviour through GamePlay as the game runs it: level 1 is opened as the level map opens it,
// then the board is laid out as each test needs (an 8x8 board of two alternating colours, so no
// group forms by itself, and a pair of colour 4 at the bottom that stays, so the board never runs
// out of matches), and a move is made as a tap makes it (GemsMatching, UpdateBlastCode); the game is
// then stepped until the board has settled.
using System;
using System.Collections;
using System.Reflection;
using Xunit;

/// <summary>
/// In the "Game" collection, so these tests run one at a time on the one game GameHost started;
/// game state carries over between tests, so each test begins with NewBoard, which overwrites
/// everything these tests read.
/// </summary>
[Collection("Game")]
public class BoardTests
{
    const int Rows = 8, Cols = 8;

    /// <summary>
    /// Looked up by name through R on every use rather than cached, so each read sees the instance
    /// and matrix the game holds at that moment.
    /// </summary>
    static Type GP => R.T("Toy_Blast.GamePlay");
    static object Play => R.Get(GP, "Instance");
    static string[,] M => (string[,])R.Get(GP, "_matrix");

    /// <summary>
    /// Order matters here. The level is set and the screen opened first. Flags and item lists are
    /// reset, and a target and colour list are put in. UpdateConfiguration runs next. Only after it
    /// are the cells and side matrices written, so the test gets this layout whatever the earlier
    /// steps put on the board.
    /// </summary>
    static void NewBoard()
    {
        object play = Play;
        R.Set(GP, "levelNumber", 1);
        Shared.ScreenManager._instance.setCurrentScreen((Shared.GameScreen)play, false, false);
        // Goal panel and help are off and touch on, so a move can be made at once, without the
        // taps Open in FlowTests needs.
        R.Set(play, "isGoalScreen", false);
        R.Set(play, "isDrawHelp", false);
        R.Set(play, "_DrawHelp", false);
        R.Set(play, "canDetectTouch", true);
        R.Set(GP, "moves", 50);
        R.Set(GP, "rows", Rows);
        R.Set(GP, "cols", Cols);
        R.Set(GP, "is_generate_toys", false);
        // Each list is emptied through its own parameterless Clear, which R.Call finds by name and
        // argument count, so items, targets and queued work left by an earlier test are gone.
        foreach (string name in new[] { "_list_of_fixed_items", "_listOfStatue", "_listOfRotor", "_listOfStack", "_listOfBowling", "_listOfIce",
            "_listOfMatrixUpdation", "_listofSwapObjects", "_pet_generate_indexes", "_max_element_in_board", "_remaining_new_resource_count",
            "specific_colmun_element", "specific_column_for_toys", "_list_of_target", "_random_indexes" })
            R.Call(R.Get(play, name), "Clear");
        ((IList)R.Get(GP, "treasureBorder")).Clear();
        // The board's one target. Its count of 99 is far above what a test's few moves clear.
        AddTarget(4, 99, 0);
        // Only colours 2, 3 and 4 are listed, leaving colour 1 free for Match to paint a pair no
        // other cell shares.
        IList random = (IList)R.Get(play, "_random_indexes");
        random.Add("Move_Block2");
        random.Add("Move_Block3");
        random.Add("Move_Block4");
        R.Call(play, "UpdateConfiguration");
        string[,] m = M;
        for (int i = 0; i < Rows; i++)
        {
            for (int j = 0; j < Cols; j++)
            {
                // Chequerboard: (0,0) gets colour 2, (0,1) and (1,0) colour 3, and (1,1) colour 2
                // again, so no cell has a side neighbour of its own colour.
                m[i, j] = (i + j) % 2 == 0 ? "Move_Block2" : "Move_Block3";
                ((int[,])R.Get(play, "_bombMovesMatrix"))[i, j] = -1;
                ((bool[,])R.Get(play, "_Bubble_matrix"))[i, j] = false;
                ((bool[,])R.Get(play, "_is_toy_matrix"))[i, j] = false;
                ((bool[,])R.Get(play, "_is_adjacent_touch"))[i, j] = false;
                ((string[,])R.Get(play, "_crystal_animation"))[i, j] = "";
                ((string[,])R.Get(play, "borderMatrix"))[i, j] = m[i, j];
                ((string[,])R.Get(play, "borderMatrix_above"))[i, j] = "None";
                ((string[,])R.Get(GP, "_block_type_matrix"))[i, j] = "";
            }
        }
        // Written after the loop so they replace the chequerboard there; row 7 is the last row, so
        // no cell lies below them.
        m[Rows - 1, Cols - 2] = "Move_Block4";
        m[Rows - 1, Cols - 1] = "Move_Block4";
    }

    /// <summary>
    /// Builds a Target through its non-public constructor, with a fourth argument of 0, and adds it
    /// to the level's targets. It is returned so a test can read its Target_count later.
    /// </summary>
    static object AddTarget(int code, int count, int place)
    {
        object target = R.New("Toy_Blast.Target", code, count, place, 0);
        ((IList)R.Get(Play, "_list_of_target")).Add(target);
        return target;
    }

    /// <summary>
    /// The value is written into the cell as well as the item being registered, so the board and
    /// the item list agree on where the item is.
    /// </summary>
    static object AddFixed(string type, int row, int col, string value)
    {
        object item = R.New("Toy_Blast.Code_Files.Fixed_Items." + type, row, col, value);
        ((IList)R.Get(Play, "_list_of_fixed_items")).Add(item);
        M[row, col] = value;
        return item;
    }

    static int Count(object owner, string list) => ((ICollection)R.Get(owner, list)).Count;

    /// <summary>
    /// True only when touch is back on, the move-index flag is off and none of the seven listed
    /// work lists holds anything. Match and Fire hand this to GameHost.Frames as the stop
    /// condition.
    /// </summary>
    static bool Settled()
    {
        object p = Play;
        return (bool)R.Get(p, "canDetectTouch") && !(bool)R.Get(GP, "canSetMoveindexMatrix")
            && Count(p, "_list_of_new_created_blocks") == 0 && Count(p, "_list_Of_Merge_Power") == 0 && Count(p, "_listofSwapObjects") == 0
            && Count(p, "_listOfMatrixUpdation") == 0 && Count(p, "items_to_shoot") == 0 && Count(p, "line_Bullets") == 0
            && Count(p, "_listOfSpecialCreate") == 0;
    }

    /// <summary>
    /// A move: the two cells get colour 1 (which nothing else on the board has) and are tapped.
    /// </summary>
    static void Match(int r1, int c1, int r2, int c2)
    {
        M[r1, c1] = "Move_Block1";
        M[r2, c2] = "Move_Block1";
        // Only the first cell is tapped; the second is its neighbour in the same colour, so the
        // tapped group is exactly these two cells.
        R.Call(Play, "GemsMatching", r1, c1, "Block");
        Assert.True(GameHost.Frames(Settled, 3000), "the board did not settle");
    }

    /// <summary>
    /// Taps the special at (row, col), as a tap on it does, and steps the game until the board has
    /// settled: the cells of the blast must all have been blank at once on the way, and none at the end.
    /// </summary>
    static void Fire(int row, int col, Func<int, int, bool> blast)
    {
        // With touch off, Settled stays false until the game turns touch back on itself, so
        // stepping cannot stop before the blast has begun.
        R.Set(Play, "canDetectTouch", false);
        R.Call(Play, "UpdateBlastCode", row, col);
        // Latches: once one frame has every blast cell blank together, it stays true through the
        // refill. Cells outside the blast pass through !blast.
        bool cleared = false;
        Assert.True(GameHost.Frames(() =>
        {
            bool blank = true;
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Cols; j++)
                    blank &= !blast(i, j) || M[i, j] == "Blank";
            cleared |= blank;
            return Settled();
        }, 3000), "the board did not settle");
        Assert.True(cleared);
        Assert.DoesNotContain("Blank", Cells());
    }

    static int OnBoard(string piece)
    {
        int found = 0;
        foreach (string cell in Cells())
            if (cell == piece)
                found++;
        return found;
    }

    static string[] Cells()
    {
        // Row-major: cell (i, j) goes to i * 8 + j, so (4, 3) goes to 35.
        string[] cells = new string[Rows * Cols];
        for (int i = 0; i < Rows; i++)
            for (int j = 0; j < Cols; j++)
                cells[i * Cols + j] = M[i, j];
        return cells;
    }

    [Fact]
    public void ClearedPairFallsAndRefills()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            string[,] before = (string[,])M.Clone();
            int moves = (int)R.Get(GP, "moves");
            Match(4, 3, 4, 4);
            Assert.DoesNotContain("Blank", Cells());
            // The pair in row 4, columns 3 and 4, is cleared. Rows 1 to 4 of those columns must
            // now hold what rows 0 to 3 held, so M[4, 3] equals before[3, 3].
            for (int i = 1; i <= 4; i++)
            {
                Assert.Equal(before[i - 1, 3], M[i, 3]);
                Assert.Equal(before[i - 1, 4], M[i, 4]);
            }
            Assert.Equal(moves - 1, (int)R.Get(GP, "moves"));
        });
    }

    [Fact]
    public void LoneBombClearsItsBlock()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            M[4, 4] = "Move_Bomb_Blast";
            // The blast is the 3 by 3 square around (4, 4): rows 3 to 5, columns 3 to 5.
            Fire(4, 4, (i, j) => i >= 3 && i <= 5 && j >= 3 && j <= 5);
        });
    }

    [Fact]
    public void TwoRocketsClearRowAndColumn()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            M[4, 4] = "Move_Horizontal_Blast";
            M[4, 5] = "Move_Vertical_Blast";
            // The rocket pair is fired from (4, 4), so the expected blast is all of row 4 plus all
            // of column 4.
            Fire(4, 4, (i, j) => i == 4 || j == 4);
        });
    }

    [Fact]
    public void TwoCubesFromACornerClearTheWholeBoard()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            M[0, 0] = "Move_Color_Blast_2";
            M[0, 1] = "Move_Color_Blast_3";
            Fire(0, 0, (i, j) => true);
        });
    }

    [Fact]
    public void BoardWithNoPossibleMatchKeepsRunning()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            // Every cell becomes "None" except a lone colour 2 and a lone colour 3 in the bottom
            // row, leaving no pair anywhere.
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Cols; j++)
                    M[i, j] = "None";
            M[7, 0] = "Move_Block2";
            M[7, 1] = "Move_Block3";
            // The frames after this have no stop condition, so all 300 are stepped. The two blocks
            // must then still be there, one of each colour.
            R.Call(Play, "is_Match_Available");
            // The notice, the shuffle that can find no match, and the notice again.
            GameHost.Frames(() => false, 300);
            Assert.Equal(1, OnBoard("Move_Block2"));
            Assert.Equal(1, OnBoard("Move_Block3"));
        });
    }

    [Fact]
    public void CubeAndRocketFireEveryRocketTheyMake()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            M[4, 4] = "Move_Color_Blast_2";
            M[4, 5] = "Move_Horizontal_Blast";
            object threes = AddTarget(3, 99, 1);
            // The rockets' directions are drawn at random: a draw that left two behind.
            Shared.MainPage.ran = new Random(9);
            R.Set(GP, "ran", new Random(9));
            // The blast function is false everywhere, so the blank check holds trivially. What
            // matters is checked after settling: no rocket is left, and the code 3 target fell
            // below 99.
            Fire(4, 4, (i, j) => false);
            Assert.Equal(0, OnBoard("Move_Horizontal_Blast") + OnBoard("Move_Vertical_Blast"));
            Assert.True((int)R.Get(threes, "Target_count") < 99);
        });
    }

    [Fact]
    public void CrabSwapsWithANeighbour()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            M[2, 1] = "Move_Crab";
            // The move is made away from the crab at (2, 1). Afterwards its cell holds a block,
            // and the single crab sits in one of its four side neighbours.
            Match(5, 5, 5, 6);
            Assert.StartsWith("Move_Block", M[2, 1]);
            Assert.Equal(1, OnBoard("Move_Crab"));
            Assert.True(M[1, 1] == "Move_Crab" || M[3, 1] == "Move_Crab" || M[2, 0] == "Move_Crab" || M[2, 2] == "Move_Crab");
        });
    }

    [Fact]
    public void BuriedRingComesOutAfterThreeMoves()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            object ring = AddTarget(729, 1, 1);
            object statue = R.New("Toy_Blast.Code_Files.Statue", 2, 2);
            ((IList)R.Get(Play, "_listOfStatue")).Add(statue);
            // The statue's ring fills the square (2, 2) to (3, 3). Each move paints the pair (2,
            // 1), (3, 1) beside its left side; the ring cells stay until the third move removes
            // all four.
            M[2, 2] = M[2, 3] = M[3, 2] = M[3, 3] = "Fixed_Ring";
            Match(2, 1, 3, 1);
            Assert.Equal("Fixed_Ring_Two", R.Get(statue, "Matrix_value"));
            Match(2, 1, 3, 1);
            Assert.Equal("Fixed_Ring_Three", R.Get(statue, "Matrix_value"));
            Assert.Equal(4, OnBoard("Fixed_Ring"));
            Match(2, 1, 3, 1);
            Assert.Equal(0, OnBoard("Fixed_Ring"));
            Assert.DoesNotContain("Blank", Cells());
            Assert.Equal(0, (int)R.Get(ring, "Target_count"));
        });
    }

    [Fact]
    public void ToasterGivesAtEveryHitAndJarOnlyForItsColour()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            object toast = AddTarget(189, 5, 1);
            object cookie = AddTarget(289, 5, 2);
            // Two toaster cells are stacked beside the pair (3, 2), (4, 2). One move takes the
            // code 189 target from 5 to 4, leaves code 289 at 5 and keeps the toaster.
            AddFixed("Toaster", 3, 3, "Fixed_Toaster");
            AddFixed("Toaster", 4, 3, "Fixed_Toaster2");
            Match(3, 2, 4, 2);
            Assert.Equal(4, (int)R.Get(toast, "Target_count"));
            Assert.Equal(5, (int)R.Get(cookie, "Target_count"));
            Assert.Equal("Fixed_Toaster", M[3, 3]);
        });
    }

    [Fact]
    public void CannonFiresThreeAcornsAtTheThirdHit()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            // The pair touches the cannon at (3, 3) on every move. One becomes Two, then there are
            // still no acorns after the second move; the third brings three Move_Beach pieces and
            // the value returns to One.
            object canon = AddFixed("Canon", 3, 3, "Fixed_Canon_One");
            Match(3, 2, 4, 2);
            Assert.Equal("Fixed_Canon_Two", R.Get(canon, "Matrix_value"));
            Match(3, 2, 4, 2);
            Assert.Equal(0, OnBoard("Move_Beach"));
            Match(3, 2, 4, 2);
            Assert.Equal(3, OnBoard("Move_Beach"));
            Assert.Equal("Fixed_Canon_One", R.Get(canon, "Matrix_value"));
        });
    }

    [Fact]
    public void WasherBlowsBubblesAroundItAtTheThirdHit()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            AddFixed("Washer", 3, 3, "Fixed_Washer_One");
            bool[,] bubbles = (bool[,])R.Get(Play, "_Bubble_matrix");
            Match(3, 2, 4, 2);
            Match(3, 2, 4, 2);
            Assert.False(bubbles[2, 2]);
            Match(3, 2, 4, 2);
            int around = 0;
            // The 3 by 3 window includes the washer's own cell. With that cell asserted
            // bubble-free, a count of 8 means all eight neighbours have bubbles.
            for (int i = 2; i <= 4; i++)
                for (int j = 2; j <= 4; j++)
                    if (bubbles[i, j])
                        around++;
            Assert.Equal(8, around);
            Assert.False(bubbles[3, 3]);
        });
    }

    [Fact]
    public void EggCartonLaysFourEggsAtTheThirdHit()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            AddFixed("Egg_Carton", 3, 3, "Fixed_Carton_One");
            Match(3, 2, 4, 2);
            Match(3, 2, 4, 2);
            Assert.Equal(0, OnBoard("Move_Easter_Egg"));
            Match(3, 2, 4, 2);
            Assert.Equal(4, OnBoard("Move_Easter_Egg"));
        });
    }

    [Fact]
    public void LaunchPadLaunchesARocketToyAtTheThirdHit()
    {
        GameHost.Do(() =>
        {
            NewBoard();
            object rockets = AddTarget(128, 2, 1);
            AddFixed("LaunchPad", 3, 3, "Fixed_LaunchPad_One");
            Match(3, 2, 4, 2);
            Match(3, 2, 4, 2);
            // The code 128 target holds at 2 through two hits and drops to 1 at the third, when
            // the pad's cell returns to its first value.
            Assert.Equal(2, (int)R.Get(rockets, "Target_count"));
            Match(3, 2, 4, 2);
            Assert.Equal(1, (int)R.Get(rockets, "Target_count"));
            Assert.Equal("Fixed_LaunchPad_One", M[3, 3]);
        });
    }
}

/// <summary>
/// Reaches the game's internal types and private members by name.
/// </summary>
static class R
{
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// throwOnError is set, so a wrong name fails the test at once instead of returning null.
    /// </summary>
    public static Type T(string name) => GameHost.Asm.GetType(name, true);

    /// <summary>
    /// The non-public flag lets private or internal constructors be chosen, matched to the runtime
    /// types of args.
    /// </summary>
    public static object New(string type, params object[] args) =>
        Activator.CreateInstance(T(type), All, null, args, null);

    /// <summary>
    /// owner is either a Type, for a static member read with a null instance, or an object. Types
    /// are searched from the most derived upward, fields before properties, and the first hit wins;
    /// no hit throws MissingMemberException.
    /// </summary>
    public static object Get(object owner, string name)
    {
        for (Type t = owner as Type ?? owner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, All);
            if (field != null)
                return field.GetValue(owner is Type ? null : owner);
            PropertyInfo property = t.GetProperty(name, All);
            if (property != null)
                return property.GetValue(owner is Type ? null : owner);
        }
        throw new MissingMemberException(owner.ToString(), name);
    }

    public static void Set(object owner, string name, object value)
    {
        for (Type t = owner as Type ?? owner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, All);
            if (field != null)
            {
                field.SetValue(owner is Type ? null : owner, value);
                return;
            }
            PropertyInfo property = t.GetProperty(name, All);
            if (property != null)
            {
                property.SetValue(owner is Type ? null : owner, value);
                return;
            }
        }
        throw new MissingMemberException(owner.ToString(), name);
    }

    /// <summary>
    /// Matches on name and parameter count only, level by level from the most derived type, and
    /// invokes the first hit. Two overloads with the same count are not told apart; Call(list,
    /// "Clear") finds the parameterless Clear.
    /// </summary>
    public static object Call(object owner, string name, params object[] args)
    {
        for (Type t = owner as Type ?? owner.GetType(); t != null; t = t.BaseType)
        {
            foreach (MethodInfo method in t.GetMethods(All | BindingFlags.DeclaredOnly))
            {
                if (method.Name == name && method.GetParameters().Length == args.Length)
                    return method.Invoke(owner is Type ? null : owner, args);
            }
        }
        throw new MissingMemberException(owner.ToString(), name);
    }
}
