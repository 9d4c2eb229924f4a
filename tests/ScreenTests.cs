/*
 * Starts the menu, instruction, credits, reset, end and hero scenes with chosen PlayerPrefs,
 * clicks their buttons, and checks the scene reached, the text shown and the values saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The menu, instruction, credits, reset and end screens.
public class ScreenTests
{
    [Fact]
    public void MenuStartAndFirstPlayReachTheGame()
    {
        Engine.Start("menu");
        Click("Start");
        Assert.Equal("game", Scene);
        Engine.Start("menu");
        Click("FirstPlay");
        Assert.Equal("instruction_scene", Scene);
        Click("Start");
        Assert.Equal("game", Scene);
    }

    [Fact]
    public void CreditsRemembersTheSceneAndBackReturns()
    {
        Engine.Start("end");
        Click("Credits");
        // Credits saves the scene it came from under lastScene, and Back returns there.
        Assert.Equal(("Credits", "end"), (Scene, PlayerPrefs.GetString("lastScene")));
        Click("Back");
        Assert.Equal("end", Scene);
    }

    [Fact]
    public void MenuClearsTheRunAndResetClearsTheTable()
    {
        Flags(1);
        PlayerPrefs.SetInt("costumeDele", 5);
        PlayerPrefs.SetInt("score", 80);
        PlayerPrefs.SetInt("high3", 70);
        Engine.Start("menu");
        // Opening the menu zeros every item flag, costumeDele and score but keeps the high-score
        // table, which only reset clears.
        Assert.All(Scenes.Items.Append("costumeDele").Append("score"), key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
        Assert.Equal(70, PlayerPrefs.GetInt("high3"));
        Engine.Start("reset");
        Assert.Equal(0, PlayerPrefs.GetInt("high3"));
    }

    static void SetTable(params int[] highs)
    {
        // Writes high0 to high4, so at least five values must be passed.
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("high" + i, highs[i]);
    }

    [Fact]
    public void CompletedRunPlaysTheWinAndEntersTheTable()
    {
        Flags(1);
        PlayerPrefs.SetInt("score", 150);
        SetTable(100, 200, 300, 0, 0);
        Engine.Start("end");
        Assert.Equal("02:30", Get<Text>("Time").text);
        // Worked example: 150 seconds is placed in order among 100, 200 and 300, and zeros go
        // last. Each entry appears as mm:ss, for example 100 as 01:40, and the new entry is marked
        // with "!".
        Assert.Equal("HIGHSCORES \r\n1. 01:40\r\n2. 02:30! \r\n3. 03:20\r\n4. 05:00\r\n5. 00:00\r\n", Get<Text>("HighScores").text);
        Assert.Equal(new[] { 100, 150, 200, 300, 0 }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("high" + i)));
        Assert.Null(Find("Continue"));
        Assert.NotNull(Find("WinText"));
        Engine.Run(3);
        Assert.True(Logged("sound: win jingle") && Logged("sound: music") && Logged("sound: we did it"));
    }

    [Fact]
    public void IncompleteRunShowsTheTableUnchanged()
    {
        Flags(0);
        PlayerPrefs.SetInt("score", 125);
        SetTable(100, 0, 0, 0, 0);
        Engine.Start("end");
        Assert.Equal("02:05", Get<Text>("Time").text);
        // With any flag unset the run is incomplete, so the table stays as it was and Continue is
        // shown in place of WinText.
        Assert.Equal("HIGHSCORES \r\n1. 01:40\r\n2. 00:00\r\n3. 00:00\r\n4. 00:00\r\n5. 00:00\r\n", Get<Text>("HighScores").text);
        Assert.Equal(100, PlayerPrefs.GetInt("high0"));
        Assert.NotNull(Find("Continue"));
        Assert.Null(Find("WinText"));
    }

    [Fact]
    public void CollectedPiecesShowTheirCostume()
    {
        Flags(0);
        PlayerPrefs.SetInt("GangsterHat", 1);
        Engine.Start("end");
        Engine.Step(2);
        // A flagged piece shows its costume and hides its slot; an unflagged one shows only the
        // slot.
        Assert.Null(Find("GangsterHat slot"));
        Assert.NotNull(Find("GangsterHat"));
        Assert.NotNull(Find("RobinHat slot"));
        Assert.Null(Find("RobinHat"));
    }

    [Fact]
    public void ContinueNewGameAndRestartCarryTheRunOn()
    {
        PlayerPrefs.SetInt("score", 20);
        Engine.Start("end");
        Click("Continue");
        // Continue adds 10 to the score, and Return in the game adds 10 more on the way to the
        // instruction scene.
        Assert.Equal(("game", 30), (Scene, PlayerPrefs.GetInt("score")));
        Press(KeyCode.Return);
        Engine.Step(1);
        Assert.Equal(("instruction_scene", 40), (Scene, PlayerPrefs.GetInt("score")));

        Flags(1);
        PlayerPrefs.SetInt("costumeDele", 12);
        Engine.Start("end");
        int[] table = Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("high" + i)).ToArray();
        Click("NewGame");
        Assert.Equal("game", Scene);
        Assert.All(Scenes.Items.Append("costumeDele").Append("score"), key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
        Assert.Equal(table, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("high" + i)));
    }

    [Fact]
    public void HeroFlapsThroughTheGateOnceAndTheGroundEndsTheRun()
    {
        Engine.Start("hero");
        Transform hero = Find("hero").transform;
        Press(KeyCode.Mouse0);
        Engine.Run(0.3f);
        Assert.Equal("1", Get<TextMesh>("pointText").text);
        for (int i = 0; i < 15; i++) { Press(KeyCode.Mouse0); Engine.Step(4); }
        // Fifteen flaps, one every five frames, keep the hero between y 5 and 5.8. After the fall
        // the score stays at 1 and clicking no longer lifts him.
        Assert.InRange(hero.position.y, 5f, 5.8f);
        Engine.Run(3);
        Assert.Equal("1", Get<TextMesh>("pointText").text);
        Assert.True(Logged("sound: point") && Logged("sound: death"));
        Assert.Equal(1, PlayerPrefs.GetInt("curScore"));
        Press(KeyCode.Mouse0);
        Assert.True(hero.position.y <= -4.7f);
        Engine.Run(2);
        Assert.Equal("menu", Scene);
    }
}
