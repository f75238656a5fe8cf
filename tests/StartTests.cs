using Xunit;

[Collection("Game")]
public class StartTests
{
    [Fact]
    public void LoadingEndsOnTheLevelMapWithTheLevelReachedFromTheDatabase()
    {
        // GameHost starts the game as Activity1.OnCreate does (database, Start, ScreenManager,
        // SplashScreen) and steps it until the level map is the current screen.
        GameHost.Do(() => { });
        Assert.Equal(3, GameHost.LevelAtStart);
    }
}
