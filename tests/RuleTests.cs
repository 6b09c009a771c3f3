/*
 * Checks two parts of GameGUI on their own, away from the scene. getNextVector4 takes one step
 * from a tile in a direction and crosses onto the next face at an edge. processPuzzleLine reads
 * one line of a level file. Each test works on a GameGUI made with new, without Awake or Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

/// <summary>
/// The rules play rests on: the walk over the cube that places words, and the level file's lines.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Sides: 0 FRONT, 1 LEFT, 2 RIGHT, 3 UP, 4 DOWN, 5 BACK. Directions: 0 left, 1 right, 2 up,
    /// 3 down, 4 to 7 the diagonal codes.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 3, 0, 1, 3, 6, 0)]
    [InlineData(0, 1, 3, 0, 5, 3, 6, 0)]
    [InlineData(0, 2, 3, 0, 0, 3, 6, 0)]
    [InlineData(0, 5, 3, 0, 2, 3, 6, 0)]
    [InlineData(0, 3, 2, 6, 1, 0, 4, 3)]
    [InlineData(0, 3, 2, 3, 3, 2, 4, 0)]
    [InlineData(0, 4, 2, 0, 1, 6, 4, 2)]
    [InlineData(1, 0, 3, 6, 2, 3, 0, 1)]
    [InlineData(1, 1, 3, 6, 0, 3, 0, 1)]
    [InlineData(1, 2, 3, 6, 5, 3, 0, 1)]
    [InlineData(1, 5, 3, 6, 1, 3, 0, 1)]
    [InlineData(1, 3, 2, 0, 2, 0, 2, 3)]
    [InlineData(1, 4, 2, 6, 2, 6, 2, 2)]
    [InlineData(2, 0, 0, 1, 3, 0, 5, 2)]
    [InlineData(2, 1, 0, 1, 3, 5, 6, 1)]
    [InlineData(2, 2, 0, 1, 3, 1, 0, 0)]
    [InlineData(2, 5, 0, 1, 3, 6, 1, 3)]
    [InlineData(2, 3, 6, 1, 5, 0, 1, 3)]
    [InlineData(2, 3, 3, 1, 3, 4, 1, 2)]
    [InlineData(2, 4, 0, 1, 0, 6, 1, 2)]
    [InlineData(3, 0, 6, 1, 4, 0, 1, 3)]
    [InlineData(3, 1, 6, 1, 4, 5, 0, 1)]
    [InlineData(3, 2, 6, 1, 4, 1, 6, 0)]
    [InlineData(3, 5, 6, 1, 4, 6, 5, 2)]
    [InlineData(3, 3, 0, 1, 0, 0, 5, 3)]
    [InlineData(3, 4, 6, 1, 5, 6, 5, 2)]
    [InlineData(4, 0, 3, 3, 0, 3, 2, 4)]
    [InlineData(5, 0, 3, 3, 0, 3, 4, 5)]
    [InlineData(6, 0, 3, 3, 0, 2, 3, 6)]
    [InlineData(7, 0, 3, 3, 0, 4, 3, 7)]
    [InlineData(8, 0, 3, 3, -1, -1, -1, -1)]
    [InlineData(0, 6, 3, 3, -1, -1, -1, -1)]
    public void theWalkStepsOverEachFaceEdge(int direction, int side, int row, int column, int toSide, int toRow, int toColumn, int toDirection)
    {
        // The Vector4 packs side, row, column and direction, and the result comes back in the same
        // order. Going left from FRONT row 3 column 0 lands on LEFT row 3 column 6, still going
        // left, and by tilePosition both tiles lie at y 0 beside the corner where x and z are
        // -3.5. Inside a face the step stays there, and on UP left raises the column from 3 to 4,
        // as that face's -u in tilePosition mirrors it. A direction of 8 or a side of 6 gives -1
        // in all four.
        Vector4 next = new GameGUI().getNextVector4(new Vector4(side, row, column, direction));

        Assert.Equal((toSide, toRow, toColumn, toDirection), ((int)next.x, (int)next.y, (int)next.z, (int)next.w));
    }

    [Fact]
    public void levelLinesSetTheCategoryAndAddWordsAndOthersAreIgnored()
    {
        GameGUI gameGui = new GameGUI();
        foreach (string line in new[] { "desc = City park\r", "word = swing\r", "word=kite", "=bench", "title = Park", "word pond", "" })
        {
            // "word = swing\r" and "word=kite" both add a word, so the spaces round "=" and the
            // trailing carriage return are dropped. Lines with an empty key, an unknown key or no
            // "=" change nothing, and so does an empty line.
            gameGui.processPuzzleLine(line);
        }

        // The category comes from desc, not from title.
        Assert.Equal("City park", typeof(GameGUI).GetField("strPuzzleDescription", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gameGui));
        Assert.Equal(new List<object> { "swing", "kite" }, typeof(GameGUI).GetField("arrayAvailableWords", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gameGui));
    }
}
