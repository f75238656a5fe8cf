using System;
using System.Collections.Generic;
using System.IO;
using DBHelper;
using Xunit;

// In the game's collection: the database path is shared with the started game.
[Collection("Game")]
public class DatabaseTests : IDisposable
{
    private readonly string gamePath = DatabaseHelperClass.DatabasePath;
    private readonly string folder = Path.Combine(Path.GetTempPath(), "dbtest_" + Guid.NewGuid().ToString("N"));

    public DatabaseTests()
    {
        Directory.CreateDirectory(folder);
        DatabaseHelperClass.DatabasePath = Path.Combine(folder, "database.db3");
        new DatabaseHelperClass().CreateDatabase();   // as Activity1.OnCreate does on every start
    }

    public void Dispose()
    {
        DatabaseHelperClass.DatabasePath = gamePath;
        Directory.Delete(folder, true);
    }

    [Fact]
    public void CreateDatabaseTwiceKeepsOneSetOfFirstRunRows()
    {
        new DatabaseHelperClass().CreateDatabase();

        IList<tblScore> rows = new DatabaseHelperClass().ReadModeInformation();
        Assert.Equal(4, rows.Count);
        Assert.Equal("1", rows[0].Level);
        Assert.Equal("0", rows[0].Sound);
        Assert.Equal("0", rows[0].Music);
        Assert.Equal("0", rows[1].TotalCoin);
        Assert.Equal("0", rows[1].Language);
        Assert.Empty(new DatabaseHelperClass().ReadLevelInformation());
    }

    [Fact]
    public void SettingsCoinsAndPowersSurviveARestart()
    {
        DatabaseHelperClass db = new DatabaseHelperClass();
        db.UpdateInfo(0, "1");                      // sound off (MainPage)
        db.UpdateInfo(1, "1");                      // music off
        db.UpdatePowerInfo(1, 2, "3", "120");       // bought tool 1 (PowerAddScreen): count and coins
        db.UpdatePowerInfo(5, 3, "1", "0");         // booster 2 active (LevelPage.EnablePowers)
        db.UpdatePowerInfo(2, 3, "1", "0");         // booster 2 count; its 0 coins must not clear the flag
        db.UpdatePowerInfo(4, 4, "1", "0");         // tool 4 active (tutorial)
        db.UpdateMainLevel("7", 1, "170");          // level reached and coins after a win (GamePlay.GameStatus)
        new DatabaseHelperClass().CreateDatabase(); // next start

        IList<tblScore> rows = new DatabaseHelperClass().ReadModeInformation();
        Assert.Equal(4, rows.Count);
        Assert.Equal("7", rows[0].Level);
        Assert.Equal("1", rows[0].Sound);
        Assert.Equal("1", rows[0].Music);
        Assert.Equal("170", rows[1].TotalCoin);
        Assert.Equal("3", rows[1].Launch);
        Assert.Equal("1", rows[2].Music);
        Assert.Equal("1", rows[2].TotalCoin);
        Assert.Equal("1", rows[3].Sound);
    }

    [Fact]
    public void LevelStarsAndBestScoreSurviveARestart()
    {
        DatabaseHelperClass db = new DatabaseHelperClass();
        db.Insert(new tblStar("3", "2", "4000"));   // first win of level 3 (MainPage.storeCoinForLevel)
        db.UpdateLevelInfo("3", "3", "4000");       // replay: more stars, best score kept by MainPage
        db.Insert(new tblStar("4", "1", "900"));

        DatabaseHelperClass again = new DatabaseHelperClass();
        tblStar level3 = again.ReadLevelInfo(3);
        Assert.Equal("3", level3.Star);
        Assert.Equal("4000", level3.Score);
        Assert.Equal(2, again.ReadLevelInformation().Count);
        Assert.Null(again.ReadLevelInfo(5));
    }
}
