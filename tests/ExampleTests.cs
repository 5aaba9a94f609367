/*
 * Starts the built example as a child process, feeds it command lines on standard input and checks
 * the printed sounds, links and screens. Run splits the output into one piece per screen, so index
 * 0 is the start screen and index i is the screen after the i-th input line. Each test uses a
 * fresh temporary working directory, so prefs saved by one run are absent from the next unless a
 * directory is passed in and reused.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

public class ExampleTests
{
    /// <summary>
    /// The three colours of the example's palette as RGBA hex with full alpha, for example (1, 0,
    /// 0) gives FF0000FF.
    /// </summary>
    const string Palette = "(?:FF0000FF|00FF00FF|0000FFFF)";
    const string Store = "open https://play.google.com/store/apps/";

    // Runs the built example in its own working directory; returns the output of the start, then
    // of each typed line, each ending with its screen, then what came after the last screen.
    static string[] Run(string input, string dir = null, int pauseMilliseconds = 0)
    {
        dir ??= Directory.CreateTempSubdirectory().FullName;
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true
        };
        using var process = Process.Start(start);
        // Waiting for the first line means Start has already run, so the pause that follows
        // measures time since start-up.
        var first = process.StandardOutput.ReadLine() + "\n";
        Thread.Sleep(pauseMilliseconds);
        process.StandardInput.Write(input);
        // Closing input makes ReadLine return null, which ends the example's loop.
        process.StandardInput.Close();
        var output = first + process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // The lookbehind keeps each "play over: x\n" at the end of its piece; the last piece is
        // whatever follows the final screen, usually empty.
        return Regex.Split(output, @"(?<=play over: \w+\n)");
    }

    [Fact]
    public void SoundButtonPlaysItsClipAndStopsOthersWhenPlayOverIsOff()
    {
        var output = Run("press 1\ntoggle\npress 2");
        Assert.StartsWith("play laugh1\nheader", output[1]);
        // output[2] is the toggle's screen; once play over is off, the press prints stop before
        // the new clip.
        Assert.StartsWith("stop\nplay laugh2\nheader", output[3]);
    }

    [Fact]
    public void RandomButtonPlaysOneOfTheClips()
    {
        Assert.Matches(@"^play laugh[0-3]\nheader", Run("random")[1]);
    }

    [Fact]
    public void SponsoredButtonPlaysTheSponsorClipsThenShowsTheArrowThenOpensTheStore()
    {
        var output = Run("sponsor\nsponsor\nsponsor\nsponsor");
        Assert.StartsWith("play sponsor0\n", output[1]);
        Assert.StartsWith("play sponsor1\n", output[2]);
        // The second sponsor press has played a sound but the arrow is still hidden; the third
        // press plays nothing and shows the arrow.
        Assert.Contains("arrow: hidden", output[2]);
        Assert.StartsWith("header", output[3]);
        Assert.Contains("arrow: shown", output[3]);
        Assert.StartsWith(Store + "details?id=com.example.farts&hl=en\n", output[4]);
    }

    [Fact]
    public void LinksOpenTheirStorePagesAndAnyOtherIndexTheLast()
    {
        var output = Run("link 0\nlink 1\nlink 2\nlink 9");
        Assert.StartsWith(Store + "details?id=com.example.farts&hl=en\n", output[1]);
        Assert.StartsWith(Store + "details?id=com.example.laughing\n", output[2]);
        Assert.StartsWith(Store + "dev?id=0000000000000000000&hl=en\n", output[3]);
        Assert.StartsWith(Store + "details?id=com.example.sumnum\n", output[4]);
    }

    [Fact]
    public void PlayOverStartsOnAndItsToggleIsSavedAcrossRestarts()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var output = Run("toggle", dir);
        Assert.EndsWith("play over: on\n", output[0]);
        Assert.StartsWith("stop\nheader", output[1]);
        Assert.EndsWith("play over: off\n", output[1]);
        Assert.EndsWith("play over: off\n", Run("", dir)[0]);
    }

    [Theory]
    [InlineData("escape")]
    [InlineData("exit")]
    public void QuitEndsTheProgram(string line)
    {
        // Skipping the start screen, only "quit" remains, so neither the quitting line nor the
        // following press prints a screen.
        Assert.Equal("quit\n", Run(line + "\npress 1")[1..].Single());
    }

    [Fact]
    public void StartColoursButtonsInPaletteOrderAndEachHeaderLetterFromThePalette()
    {
        var screen = Run("")[0];
        var letter = "<color=#" + Palette + ">.</color>";
        Assert.Matches($"^header: ({letter}){{8}} \\| ({letter}){{12}}\n", screen);
        // Four buttons from three colours: the fourth goes back to the first colour.
        Assert.Matches($"circle {Palette}, big button {Palette}, buttons FF0000FF 00FF00FF 0000FFFF FF0000FF\n", screen);
    }

    [Fact]
    public void HeaderRecoloursByItself()
    {
        // The blank line runs one frame after 2.2 seconds, late enough for a repeating call to
        // have changed the header.
        var output = Run("\n", pauseMilliseconds: 2200);
        Assert.NotEqual(output[0].Split('\n')[0], output[1].Split('\n')[0]);
    }

    [Fact]
    public void RecolorAndCircleTakeNewColoursFromThePalette()
    {
        var presses = Enumerable.Repeat("recolor", 20).Concat(Enumerable.Repeat("circle", 20));
        // Dropping the trailing piece leaves 41 screens: the start screen, 20 after recolor and 20
        // after circle; group 2 holds the four button colours and group 1 the circle colour.
        var colours = Run(string.Join("\n", presses))[..^1]
            .Select(screen => Regex.Match(screen, $"circle ({Palette}), big button {Palette}, buttons ((?:{Palette} ?){{4}})\n"))
            .ToArray();
        Assert.All(colours, match => Assert.True(match.Success));
        Assert.Contains(colours[1..21], match => match.Groups[2].Value != colours[0].Groups[2].Value);
        Assert.Contains(colours[21..], match => match.Groups[1].Value != colours[0].Groups[1].Value);
    }
}
