// Each job through Program.Main, as the start joins the scripts; expected values follow the scripts' constants.
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Each command prints one line, so the returned array has one entry per command, in order.
    /// </summary>
    private static string[] Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void RunMovesAndKeepsFacingWhenStopped()
    {
        string[] lines = Run("Move -1 0 5\nMove 0 0 1");
        // Moving -0.80 in five 0.02 s frames is 8 units per second, and flipX is True for leftward
        // input.
        Assert.StartsWith("at (-0.80, 0.00, 0.00), grounded True, jump False, speed 1, vertical velocity 0.00, flipX True", lines[0]);
        Assert.Contains("speed 0, vertical velocity 0.00, flipX True", lines[1]);
    }

    [Fact]
    public void JumpLaunchesOnlyFromTheGround()
    {
        string[] lines = Run("Jump 1 5\nMove 1 0 5\nJump 1 1");
        Assert.StartsWith("at (0.00, 1.14, 0.00), grounded False, jump True, speed 0, vertical velocity 11.22", lines[0]);
        Assert.StartsWith("at (0.80, 2.18, 0.00), grounded False, jump True, speed 0, vertical velocity 10.23", lines[1]);
        // A second Jump in the air adds no launch: 10.23 drops to 10.04, about one frame of
        // gravity (9.81 × 0.02 = 0.196).
        Assert.Contains("vertical velocity 10.04", lines[2]);
    }

    [Fact]
    public void ReleaseCutsTheJumpAndTheFallIsFaster()
    {
        string[] lines = Run("Jump 1 2\nJump 0 1\nJump 0 30\nJump 0 1\nJump 0 200");
        Assert.Contains("velocity 11.80", lines[0]);
        // After release, one frame takes 0.39 off, about twice plain gravity's 0.196.
        Assert.Contains("velocity 11.41", lines[1]);
        Assert.Contains("velocity -0.46", lines[2]);
        // While falling, one frame takes 0.49 off, more than plain gravity.
        Assert.Contains("velocity -0.95", lines[3]);
        Assert.StartsWith("at (0.00, 0.00, 0.00), grounded True", lines[4]);
    }

    [Fact]
    public void CameraShiftsWithVerticalInputAndEasesBack()
    {
        string[] lines = Run("Move 0 1 1\nMove 0 0 1");
        // The offset starts at the y of 1 that Program sets, rises to 1.12 with up input and eases
        // back to 1.11 a frame later.
        Assert.EndsWith("offset (0.00, 1.12, 0.00)", lines[0]);
        Assert.EndsWith("offset (0.00, 1.11, 0.00)", lines[1]);
    }

    [Fact]
    public void SelectDrawsTheGroundCheck()
    {
        Assert.Equal(new[] { "wire sphere at (0.00, 0.00, 0.00), radius 0.2, RGBA(1, 0, 0, 1)" }, Run("Select"));
    }
}
