/*
 * Plays levels through LevelHost the way the console program does, then checks the scene, the GUI
 * record and GameGUI's statics. Each test starts with LevelHost.load, which clears the scene and
 * the chapter, level and snap state. Time moves only through MonoBehaviour.passTime and frames
 * only through LevelHost.frame, so each step is explicit. GameGUI's non-public word fields are
 * read through reflection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// GameGUI and the engine's stand-in keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Playing a level, on the example's scene as the program runs it.
/// </summary>
public class PlayTests
{
    /// <summary>
    /// The flat tile indices of each placed word, in the order of the word list, as GameGUI placed
    /// them.
    /// </summary>
    static List<int[]> wordTiles()
    {
        // Each placed word is a list of Vector3 holding face, row and column, and x*49 + y*7 + z
        // turns one into the flat index that look and click find tiles by, e.g. (2,1,4) gives 98 +
        // 7 + 4 = 109.
        var placed = (List<object>)typeof(GameGUI).GetField("arrayPuzzleWordLocationsArray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameGUI.gameGui);
        return placed.Select(word => ((List<object>)word).Select(at => (Vector3)at).Select(at => (int)(at.x * 49 + at.y * 7 + at.z)).ToArray()).ToList();
    }

    /// <summary>
    /// Only what the last frame drew, since frame clears GUI.drawn before OnGUI.
    /// </summary>
    static List<(Rect position, string text, string style)> drawn(string style)
    {
        return GUI.drawn.Where(d => d.style == style).ToList();
    }

    [Fact]
    public void startingALevelPlacesItsWordsOnTheCubeAndListsThem()
    {
        // Chapter and level are 0-based here, so this reads the Chapter2/Level1 file used below.
        LevelHost.load(1, 0);

        Assert.NotNull(GameObject.Find("AmbienteCallejon"));
        Assert.Null(GameObject.Find("AmbienteHabitacion"));
        Assert.Null(GameObject.Find("AmbienteParque"));
        Assert.Null(GameObject.Find("AmbienteMuseo"));
        Assert.Equal("SkyBoxCallejon", RenderSettings.skybox.name);
        Assert.Equal("Dark alley", drawn("category").Single().text);

        string[] file = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources/Puzzles/Chapter2/Level1.txt"));
        var words = drawn("wordstring");
        Assert.Equal(24, words.Count);
        // Half of the 24 words are drawn left of the screen's middle.
        Assert.Equal(12, words.Count(word => word.position.x < Screen.width / 2));
        List<int[]> tiles = wordTiles();
        for (int i = 0; i < 24; i++)
        {
            Assert.Contains("word = " + words[i].text, file);
            // The letters on each placed word's tiles, in order, must spell the listed word.
            Assert.Equal(words[i].text, new string(tiles[i].Select(tile => LevelHost.look(tile).letter).ToArray()));
        }

        // 294 is 6 faces of 49 tiles.
        for (int i = 0; i < 294; i++)
        {
            Vector3 copy = GameObject.Find(i.ToString()).transform.position;
            Vector3 scene = LevelHost.tilePosition(i / 49, i % 49 / 7, i % 7);
            // Each copy stands at its scene tile scaled by 1.22, e.g. index 0 at (-3, 3, -3.5)
            // becomes (-3.66, 3.66, -4.27).
            Assert.Equal((scene.x * 1.22f, scene.y * 1.22f, scene.z * 1.22f), (copy.x, copy.y, copy.z));
        }
    }

    [Fact]
    public void aLevelOpenedWithNoChapterChosenAsksForTheStart()
    {
        LevelHost.load(-1, -1);

        Assert.Equal("startGame", Application.loadedLevelName);
    }

    [Fact]
    public void theCountdownTicksFreezesInSnapViewAndStopsAtZero()
    {
        LevelHost.load(0, 0);
        SpriteText timer = GameGUI.gameGui.spriteText;
        Assert.Equal("9000", timer.text);

        MonoBehaviour.passTime(1);
        // One second takes 100 off the countdown.
        Assert.Equal("8900", timer.text);

        SnapView.isSnapView = true;
        MonoBehaviour.passTime(1);
        Assert.Equal("8900", timer.text);

        SnapView.isSnapView = false;
        Assert.False(GameGUI.timedOut);
        // 100 seconds is more than the 89 left, yet the text stops at "0" and timedOut is set.
        MonoBehaviour.passTime(100);
        Assert.Equal("0", timer.text);
        Assert.True(GameGUI.timedOut);
    }

    [Fact]
    public void bothEndsOfAWordFindItAndAnyOtherTilePutsTheFirstBack()
    {
        LevelHost.load(2, 0);
        List<int[]> tiles = wordTiles();
        int[] word = tiles[0];
        // The first index that belongs to no placed word.
        int other = Enumerable.Range(0, 294).First(tile => !tiles.Any(placed => placed.Contains(tile)));

        LevelHost.click(word[^1]);
        Assert.Equal("green", LevelHost.look(word[^1]).colour);
        LevelHost.click(other);
        // A second press that is not the other end of the word puts the first tile back and leaves
        // nothing selected.
        Assert.Equal("normal", LevelHost.look(word[^1]).colour);
        Assert.Equal("normal", LevelHost.look(other).colour);
        Assert.Null(GameGUI.selectedtile);

        // The word is found one second in, so it scores 8900, the countdown's value at that
        // moment.
        MonoBehaviour.passTime(1);
        LevelHost.click(word[^1]);
        LevelHost.click(word[0]);
        LevelHost.frame();
        Assert.All(word, tile => Assert.Equal("blue", LevelHost.look(tile).colour));
        Assert.Equal("foundwordstring", GUI.drawn[0].style);
        Assert.Equal("8900", GameGUI.gameGui.spriteTextScore.text);
        Assert.Equal(9000, GameGUI.counter);
        // The second passed raised the double-click timer, and the presses set it back to 0.
        Assert.Equal(0, GameGUI.gameGui.joystickSingle.doubleClickTimer);
    }

    /// <summary>
    /// 24 words found at the full 9000 score 216000 (3 stars); at 3000 each exactly star1Points,
    /// 72000 (1 star); timed out, nothing (0 stars).
    /// </summary>
    [Theory]
    [InlineData(0, 3)]
    [InlineData(60, 1)]
    [InlineData(90, 0)]
    public void findingAll24WordsWinsWithTheStarsTheScoreEarns(float secondsAWord, int stars)
    {
        LevelHost.load(3, 0);
        foreach (int[] word in wordTiles())
        {
            MonoBehaviour.passTime(secondsAWord);
            // Each word is pressed first end to last, where the test above pressed last end to
            // first.
            LevelHost.click(word[0]);
            LevelHost.click(word[^1]);
        }
        MonoBehaviour.passTime(1);
        LevelHost.frame();

        Assert.True(GameGUI.showWin);
        Assert.True(GameGUI.gameFinished);
        Assert.Equal(stars, GameGUI.starsWon);
        Assert.NotNull(GameObject.Find("endOfGameEffect"));
        // After the win no scene tile and no tile copy is left.
        Assert.DoesNotContain(GameObject.scene, go => go.name.StartsWith("cube_") || int.TryParse(go.name, out _));
        Assert.Equal(string.Empty, GameGUI.gameGui.spriteText.text);
        Assert.Empty(GUI.drawn);
    }

    [Fact]
    public void pausingFreezesTheGameResumePlaysOnAndEscapeWhilePausedLeaves()
    {
        LevelHost.load(2, 0);
        SpriteText timer = GameGUI.gameGui.spriteText;

        // The key is read in the next frame, and the second after it shows the countdown held at
        // 9000.
        Input.keysUp.Add(KeyCode.Escape);
        LevelHost.frame();
        MonoBehaviour.passTime(1);
        LevelHost.frame();
        Assert.True(GameGUI.gamePaused);
        Assert.Equal("9000", timer.text);
        Assert.Null(GameObject.Find("GuiMenu"));
        Assert.Empty(drawn("wordstring"));

        // Resume lets time run again, so the next second takes the countdown to 8900.
        GUI.pressed = "Resume";
        LevelHost.frame();
        MonoBehaviour.passTime(1);
        LevelHost.frame();
        Assert.False(GameGUI.gamePaused);
        Assert.Equal("8900", timer.text);
        Assert.NotNull(GameObject.Find("GuiMenu"));
        Assert.Equal(24, drawn("wordstring").Count);

        // Losing focus pauses too, and Escape while paused asks for the choose-level scene of
        // chapter 2, the third chapter.
        LevelHost.sendToAll("OnApplicationPause", true);
        LevelHost.frame();
        Assert.True(GameGUI.gamePaused);
        Input.keysUp.Add(KeyCode.Escape);
        LevelHost.frame();
        Assert.Equal("ChooseLevel3", Application.loadedLevelName);
    }

    [Fact]
    public void theTimerAndScoreMoveWhenTheScreenWidthChanges()
    {
        LevelHost.load(0, 0);

        Screen.width = 800;
        Screen.height = 600;
        LevelHost.frame();

        // At 800 by 600 the score's x is 400, half the width, and the timer's x is 780.
        Assert.Equal((780f, 520f), (GameGUI.gameGui.spriteText.position.x, GameGUI.gameGui.spriteText.position.y));
        Assert.Equal((400f, 520f), (GameGUI.gameGui.spriteTextScore.position.x, GameGUI.gameGui.spriteTextScore.position.y));
    }
}
