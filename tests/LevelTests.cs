using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Shared;
using Toy_Blast;
using Xunit;

// Loads levels through GamePlay as the game does, in the game that GameHost started.
[Collection("Game")]
public class LevelTests
{
    // What LevelPage's PLAY button does for player level n, then one frame of the level.
    private static void Play(int n)
    {
        LevelPage.camefromLevelPage = true;
        GamePlay.levelNumber = n;
        GamePlay.Instance.screenManager.setCurrentScreen(GamePlay.Instance);
        GameHost.Game.RunOneFrame();
    }

    [Fact]
    public void PlayerLevelOneLoadsItsBoardMovesAndGoals()
    {
        GameHost.Do(() => Play(1));

        // Levels.txt, id 1: nine rows of nine, holes in the two bottom corners, the green row the
        // tutorial hand points at (row 1, columns 4 to 6).
        Assert.Equal(9, GamePlay.rows);
        Assert.Equal(9, GamePlay.cols);
        Assert.Equal("None", GamePlay._matrix[8, 0]);
        Assert.Equal("None", GamePlay._matrix[8, 8]);
        Assert.Equal("Move_Block3", GamePlay._matrix[0, 0]);
        Assert.Equal("Move_Block4", GamePlay._matrix[1, 0]);
        for (int col = 4; col <= 6; col++)
        {
            Assert.Equal("Move_Block2", GamePlay._matrix[1, col]);
        }
        Assert.Equal(20, GamePlay.moves);
        Assert.Equal(2, GamePlay.Instance._list_of_target.Count);
        Assert.Equal("Move_Block2", GamePlay.Instance._list_of_target[0].Index);
        Assert.Equal(10, GamePlay.Instance._list_of_target[0].Target_count);
        Assert.Equal("Move_Block4", GamePlay.Instance._list_of_target[1].Index);
        Assert.Equal(10, GamePlay.Instance._list_of_target[1].Target_count);
    }

    [Fact]
    public void EveryLevelOfTheFirstChapterLoadsWithGoalsAndMoves()
    {
        for (int n = 1; n <= 46; n++)
        {
            GameHost.Do(() => Play(n));

            Assert.True(GamePlay.moves > 0, "moves of player level " + n);
            Assert.InRange(GamePlay.Instance._list_of_target.Count, 1, 4);
            foreach (var target in GamePlay.Instance._list_of_target)
            {
                Assert.True(target.Target_count > 0, "goal " + target.Index + " of player level " + n);
                if (target.Index.StartsWith("Move_Block"))
                    Assert.Contains(target.Index, GamePlay.Instance._random_indexes);
            }
            Assert.Equal(GamePlay.Instance._random_indexes.Distinct().Count(), GamePlay.Instance._random_indexes.Count);
            int[][] board = Board(GamePlay.Instance.valid_levels[n - 1]);
            Assert.Equal(board.Length, GamePlay.rows);
            Assert.Equal(board[0].Length, GamePlay.cols);
            for (int row = 0; row < GamePlay.rows; row++)
            {
                for (int col = 0; col < GamePlay.cols; col++)
                {
                    Assert.Equal(board[row][col] == 99, GamePlay._matrix[row, col] == "None");
                }
            }
        }
    }

    // The line of a level in Levels.txt: id~row~row~..., a row being comma-separated codes.
    private static int[][] Board(int id)
    {
        foreach (string line in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Assets", "Levels.txt")))
        {
            string[] parts = line.Split('~');
            if (parts[0] == id.ToString())
            {
                return Array.ConvertAll(parts[1..], row => Array.ConvertAll(row.Split(','), int.Parse));
            }
        }
        throw new InvalidDataException("no level " + id);
    }
}
