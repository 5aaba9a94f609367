using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

public class ExampleTests
{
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
        var first = process.StandardOutput.ReadLine() + "\n";
        Thread.Sleep(pauseMilliseconds);
        process.StandardInput.Write(input);
        process.StandardInput.Close();
        var output = first + process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return Regex.Split(output, @"(?<=play over: \w+\n)");
    }

    [Fact]
    public void SoundButtonPlaysItsClipAndStopsOthersWhenPlayOverIsOff()
    {
        var output = Run("press 1\ntoggle\npress 2");
        Assert.StartsWith("play laugh1\nheader", output[1]);
        Assert.StartsWith("stop\nplay laugh2\nheader", output[3]);
    }
}
