using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job, through the start's own scenes and commands. The stand-in's world is static, so the tests stay in this
// one class, which xunit runs one test at a time, and each test starts a fresh game.
public class GameTests
{
    static readonly string[] DriveToTheEnd = { "run 5", "hold Vertical 1", "run 200", "hold Vertical 0" };

    public GameTests()
    {
        Program.Start();
    }

    // Plays the commands and gives the lines that they printed
    static string[] Play(params string[] commands)
    {
        // The writer is never swapped back; each Play installs its own, so only the lines printed
        // during these commands are returned.
        var output = new StringWriter();
        Console.SetOut(output);
        Array.ForEach(commands, Program.Execute);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    [Fact]
    public void MenuOpensEachSceneAndQuits()
    {
        // The Instructions scene has no Text, player or camera, so its report is the bare name.
        Assert.Equal("Instructions", Play("click Menu.GoToInstructionMenu", "run 1").Last());
        Assert.StartsWith("PracticeMap |", Play("click Menu.GoToPracticeMap", "run 1").Last());
        // A course has no Menu for the next click to find, so the game is started again.
        Program.Start();
        Assert.StartsWith("Level1 |", Play("click Menu.StartGame", "run 1").Last());
        Program.Start();
        // Two frames: the first loads the main menu, the second lets its new behaviours run before
        // the report, whose total reads 0 in a fresh game.
        Assert.Equal("MainMenu | 0", Play("click Menu.GoToInstructionMenu", "run 1", "click Menu.GoToMainMenu", "run 2").Last());
        Assert.Equal(new[] { "The game quit." }, Play("click Menu.Quit"));
    }

    [Fact]
    public void TypedMistakesAreReportedAndTheRunGoesOn()
    {
        // Each mistake prints one line and the next command still runs; Jump is neither a KeyCode
        // nor one of the four axes.
        string[] lines = Play("jump", "click Nothing.StartGame", "click Menu.Fly", "hold Jump 1", "run 1");
        Assert.Equal(new[] { "Unknown command: jump", "Unknown type: Nothing", "Unknown method: Menu.Fly", "Unknown axis or key: Jump", "MainMenu | 0" }, lines);
    }

    [Fact]
    public void PlayerDrivesTurnsAndRolls()
    {
        Play("click Menu.StartGame", "run 5", "hold Vertical 1", "run 30");
        Transform player = Find<PlayerController>().transform;
        float z = player.position.z;
        Assert.True(z > 1 && player.position.x == 0 && Find<PlayerController>().performGroundMovement);
        Assert.Contains("| Score: " + (int)z + " |", Play("run 1").Last());
        Play("hold Vertical 0", "hold Horizontal -1", "run 10");
        Assert.True(player.position.x < 0);
        Play("hold Horizontal 0", "hold Mouse X 1", "run 10");
        Assert.True(player.forward.x > 0.4f);
        float Yaw() => MathF.Atan2(player.forward.x, player.forward.z) * 180 / MathF.PI;
        float turned = Yaw();
        Play("run 5 0.04");
        // With Mouse X at 1, 5 frames of 0.04 s add 15 degrees and 10 frames of 0.01 s add 30, so
        // the turn is 3 degrees a frame whatever the frame's length; checked to one decimal place.
        Assert.Equal(turned + 15, Yaw(), 1);
        Play("run 10 0.01");
        Assert.Equal(turned + 45, Yaw(), 1);
        Play("hold Mouse X 0", "hold E 1", "run 5");
        Assert.True(player.right.y > 0.3f);
        Play("hold E 0", "hold Q 1", "run 10");
        Assert.True(player.right.y < -0.3f);
    }

    [Fact]
    public void HittingTheObstacleCostsThePenaltyOnce()
    {
        Play("click Menu.StartGame", "run 5", "hold Horizontal 1", "run 40");
        Transform player = Find<PlayerController>().transform;
        // The obstacle's left face is at 4 - 2/2 = 3 and the player box is 1 wide, so pushing out
        // along x stops its centre at 2.5.
        Assert.Equal(2.5f, player.position.x);
        Assert.Contains("| Score: " + (int)(player.position.z - 100) + " |", Play("run 1").Last());
        // Thirty more frames against the obstacle only repeat OnCollisionStay, so the 100 is taken
        // once.
        Assert.Contains("| Score: " + (int)(player.position.z - 100) + " |", Play("run 30").Last());
    }

    [Fact]
    public void CameraStandsAtItsPlaceAndLooksAtItsTarget()
    {
        Play("click Menu.StartGame", "run 5", "hold Vertical 1", "hold Mouse X 1", "run 40");
        var camera = Find<CameraController>().transform;
        // Compared as two-decimal strings, so float rounding in the rotation doesn't fail the
        // test.
        Assert.Equal((Find<FollowPlayer>().transform.position + Find<CameraController>().offset).ToString(), camera.position.ToString());
        Assert.Equal((Find<FollowPlayerRotation>().transform.position - camera.position).normalized.ToString(), camera.forward.ToString());
    }

    [Fact]
    public void FOrAFallRestartsTheLevelUntilItHasEnded()
    {
        Play("click Menu.StartGame", "run 5", "hold Vertical 1", "run 20", "hold Vertical 0", "hold F 1", "run 1", "hold F 0");
        Assert.Contains("| player (0.00, 1.00, 0.00) |", Play("run 2").Last());
        // The ground is 20 wide, so going left for 80 frames takes the player past x = -10 and it
        // falls; the next check expects the level to restart with no key held.
        Play("hold Horizontal -1", "run 80");
        Assert.True(Find<PlayerController>().transform.position.y < -1);
        Assert.Contains("| player (0.00, 1.00, 0.00) |", Play("hold Horizontal 0", "run 100").Last());
        Play(DriveToTheEnd);
        string[] lines = Play("hold F 1", "run 1");
        // Once the level has ended, F prints a message before the report and the scene stays
        // Level1.
        Assert.Equal("Something fucked in Game Manager", lines[0]);
        Assert.StartsWith("Level1 | Score: ", lines[1]);
    }

    [Fact]
    public void DrivingIntoTheEndTriggerEndsTheLevel()
    {
        Play("click Menu.StartGame");
        string ended = Play(DriveToTheEnd).Last();
        Assert.Contains("| Level Complete |", ended);
        Assert.InRange(GlobalControl.Instance.levelScoreTotal, 190, 200);
        Assert.Equal(GlobalControl.Instance.levelScoreTotal, GlobalControl.Instance.gameScoreTotal);
        Assert.Equal(ended.Split(" | ")[1], Play("run 10").Last().Split(" | ")[1]);
    }

    [Fact]
    public void NextLevelShowsTheLastScoreThenCreditsFollow()
    {
        Play("click Menu.StartGame");
        Play(DriveToTheEnd);
        int level1 = (int)GlobalControl.Instance.levelScoreTotal;
        Assert.StartsWith("Level2 | Score: 0 | " + level1 + " |", Play("click LevelComplete.LoadNextLevel", "run 2").Last());
        Play(DriveToTheEnd);
        // Level2 is at index 2 in the build list, so the level after it is Credits at 3.
        Assert.Equal("Credits", Play("click LevelComplete.LoadNextLevel", "run 1").Last());
    }

    [Fact]
    public void TotalScoreIsKeptAcrossScenesUntilRestart()
    {
        Play("click Menu.StartGame");
        Play(DriveToTheEnd);
        Play("click LevelComplete.LoadNextLevel");
        Play(DriveToTheEnd);
        Play("click LevelComplete.LoadNextLevel", "run 1");
        GlobalControl kept = GlobalControl.Instance;
        Assert.True(kept.gameScoreTotal > kept.levelScoreTotal);
        Assert.Equal("MainMenu | " + (int)kept.gameScoreTotal, Play("click Credits.GoToMainMenu", "run 2").Last());
        // Each MainMenu load adds a new GlobalControl, so Single checks that only the kept one is
        // found.
        Assert.Same(kept, UnityEngine.Object.FindObjectsOfType<GlobalControl>().Single());
        Assert.Equal("MainMenu | 0", Play("click Menu.RestartGame", "run 2").Last());
    }
}
