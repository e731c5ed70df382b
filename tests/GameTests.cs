/*
 * Plays the game through Program.Main with the console redirected and checks what it prints. Play
 * feeds the commands as input and returns the output lines. Scenes reduces these lines to the
 * sequence of scene names. Each test asserts on that sequence, on the clip names played, or on the
 * positions printed in the scene lines.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Each test plays the game through the example, as a user types commands.
public class GameTests
{
    /// <summary>
    /// Main reads until the joined commands run out or the game quits, and the lines come back in
    /// order, so tests index from the end, with [^1] the last command's scene line.
    /// </summary>
    static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    // The scene of each line that shows one, and "commands" for each help line.
    static string[] Scenes(string[] lines) => lines.Where(l => l.Contains(": ")).Select(l => l.Split(':')[0]).ToArray();

    [Fact]
    public void TitleAndStartLeadToTheGameWithTheJumpClip()
    {
        // The scene changes once the clip has played, for the change destroys its source.
        var lines = Play("click title", "click start", "wait 0.5");
        // The start click still shows gamestart; the scene becomes SampleScene within the 32
        // frames of the wait.
        Assert.Equal(["title", "gamestart", "gamestart", "SampleScene"], Scenes(lines));
        Assert.Equal("play jump", lines[^3]);
    }

    [Fact]
    public void RulesPagesGoForwardAndBack()
    {
        var lines = Play("click title", "click rule", "click next", "click next", "click back", "click back", "click start", "click title");
        // role1 has no start object, so that click prints help, counted here as commands, and the
        // title button there leads to gamestart.
        Assert.Equal(["title", "gamestart", "role1", "rule2", "rule3", "rule2", "role1", "commands", "gamestart"], Scenes(lines));
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        // Exit clears isPlaying: its frames are skipped, its scene is still shown, and the loop
        // stops before it reads click start.
        Assert.Equal(["title", "gamestart", "gamestart"], Scenes(Play("click title", "click exit", "click start")));
    }

    [Fact]
    public void SpaceAndTheJumpButtonLiftTheBird()
    {
        var space = Play("click title", "click start", "wait 0.5", "key Space");
        // [^3] is the scene before the key, [^2] the clip played in the key's one frame, and [^1]
        // the scene after it.
        Assert.Contains("torin (0.00, 0.00, 0.00) velocity (0.00, 0.00, 0.00)", space[^3]);
        Assert.Equal("play jump", space[^2]);
        Assert.Contains("torin (0.00, 0.00, 0.00) velocity (0.00, 10.00, 0.00)", space[^1]);
        var button = Play("click title", "click start", "wait 0.5", "click jump");
        Assert.Contains("velocity (0.00, 0.00, 0.00)", button[^2]);
        Assert.Contains("velocity (0.00, 10.00, 0.00)", button[^1]);
    }

    [Fact]
    public void GeneratorsSpawnAtTheirPositionOnTheirPeriods()
    {
        // Each wait 1 is 64 frames and one scene line, so the last 60 lines are seconds 1 to 60.
        var lines = Play(new[] { "click title", "click start", "wait 0.5" }.Concat(Enumerable.Repeat("wait 1", 60)).ToArray())[^60..];
        // Each tuple is the spawn name, its y and its period in seconds.
        var generators = new[] { ("gameover", -3, 2), ("gameover", -2, 4), ("gameover", -1, 5), ("gameover", 0, 7), ("gameover", 1, 40), ("timeout", 2, 10), ("okura", 3, 60) };
        // A spawn at a generator's y shows exactly when the second divides by its period: second
        // 10 shows gameover at -3 and -1 and a timeout, but none at -2, 0 or 1.
        for (int second = 1; second <= 60; second++)
            foreach (var (name, y, period) in generators)
                Assert.Equal(second % period == 0, lines[second - 1].Contains($"{name} (9.92, {y}.00, 0.00)"));
    }

    [Fact]
    public void ObstaclesMoveLeftUntilPastTheEdgeAndTheTimeoutMovesRight()
    {
        // 6.875 seconds after start, then one more frame under Escape.
        var lines = Play("click title", "click start", "wait 0.5", "wait 6.375", "key Escape");
        // Before the Escape frame the oldest obstacle is just short of -12; after it, no printed
        // position begins with -12.
        Assert.Contains("gameover (-11.95, -3.00, 0.00)", lines[^2]);
        Assert.Contains("timeout (-9.20, 0.00, 0.00)", lines[^2]);
        Assert.DoesNotContain("(-12.", lines[^1]);
    }

    [Fact]
    public void HittingAnObstacleEndsTheGameAndRetryStartsAgain()
    {
        // GameOver follows once the death sound has played.
        var lines = Play("click title", "click start", "wait 0.5", "wait 2", "hit gameover", "wait 0.5", "click retry", "hit timeout", "wait 0.5", "click title", "click start", "wait 0.5", "hit torin");
        // hit needs its target in the scene: the 2-second wait lets a gameover spawn, while the
        // timeout object exists from the scene's start, so it can be hit at once after retry.
        Assert.Equal(["title", "gamestart", "gamestart", "SampleScene", "SampleScene", "SampleScene", "GameOver", "SampleScene", "SampleScene", "GameOver", "gamestart", "gamestart", "SampleScene", "SampleScene"], Scenes(lines));
        // Two game overs and two death clips in all; the last hit, on torin itself, prints the
        // line in [^2] and leaves the scene as SampleScene.
        Assert.Equal(2, lines.Count(l => l == "play deth"));
        Assert.Equal("当たってる", lines[^2]);
    }

    [Fact]
    public void OkuraClearsTheGameAndItsTextMovesRightUntilGone()
    {
        // wait 60 reaches okura's 60-second period, so there is one to hit.
        var lines = Play("click title", "click start", "wait 0.5", "wait 60", "hit okura", "wait 7", "wait 1", "click title");
        Assert.Equal(["SampleScene", "gameclear", "gameclear", "gameclear", "gamestart"], Scenes(lines)[^5..]);
        Assert.DoesNotContain("play deth", lines);
        // After 7 seconds the text is still shown; one second later it has left the scene.
        Assert.Contains("text (701.56, 0.00, 0.00)", lines[^3]);
        Assert.DoesNotContain("text", lines[^2]);
    }
}
