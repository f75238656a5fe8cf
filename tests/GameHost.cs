// Starts the game once for the whole test run, as Activity1.OnCreate does but without the blocking
// Game.Run: one thread of its own creates the window and steps the game a frame at a time
// (Game.RunOneFrame), and tests hand it their work (Do), so everything touching the game runs on
// the thread that owns its graphics context. Tests that use it belong to the "Game" collection.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection
{
}

public static class GameHost
{
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    static Thread thread;
    static Game game;
    // Game.Run's loop runs the work other threads leave for the graphics thread (textures the
    // loading thread makes) after each frame; RunOneFrame does not, so Frames does it.
    static readonly MethodInfo runQueued = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading", true)
        .GetMethod("Run", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

    public static Assembly Asm => typeof(Program).Assembly;
    public static Game Game => game;
    /// <summary>The highest level reached, as the level map read it from the database at start.</summary>
    public static int LevelAtStart;

    /// <summary>
    /// Runs action on the game's thread, starting the game (up to the level map) the first time.
    /// </summary>
    public static void Do(Action action)
    {
        lock (work)
        {
            if (thread == null)
            {
                thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
                thread.Start();
                Run(Start);
            }
        }
        Run(action);
    }

    static void Run(Action action)
    {
        Exception error = null;
        using (ManualResetEventSlim done = new ManualResetEventSlim())
        {
            work.Add(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
        }
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    static void Start()
    {
        // No one answers a dialog here unless a test does (Console.SetIn).
        Console.SetIn(TextReader.Null);
        Shared.Activity1 activity = new Shared.Activity1();
        Shared.Activity1._instance = activity;
        // A database of its own, as on a first start (no rate-the-game prompt over the map).
        Type database = Asm.GetType("DBHelper.DatabaseHelperClass", true);
        string path = Path.Combine(Path.GetTempPath(), "gametest_" + Guid.NewGuid().ToString("N") + ".db3");
        database.GetField("DatabasePath").SetValue(null, path);
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(path);
        object db = Activator.CreateInstance(database, true);
        db.GetType().GetMethod("CreateDatabase").Invoke(db, null);
        db.GetType().GetMethod("UpdateMainLevel", new[] { typeof(string), typeof(int) }).Invoke(db, new object[] { "3", 1 });
        game = (Game)Activator.CreateInstance(Asm.GetType("Shared.Start", true), true);
        typeof(Shared.Activity1).GetMethod("CreateAd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(activity, null);
        Type levelPage = Asm.GetType("Shared.LevelPage", true);
        object map = levelPage.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        Assert.True(Frames(() => Shared.ScreenManager.updateableGameScreen == map, 5000), "the level map did not come up: " + Shared.ScreenManager.updateableGameScreen + " " + Asm.GetType("Shared.SplashScreen").GetField("progressvalue").GetValue(null));
        LevelAtStart = Shared.MainPage.LevelNumber;
    }

    /// <summary>
    /// Steps the game until done() holds, at most maxFrames frames (on the game's thread).
    /// </summary>
    public static bool Frames(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (done())
                return true;
            game.RunOneFrame();
            runQueued.Invoke(null, null);
        }
        return done();
    }
}
