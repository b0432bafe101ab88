using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Runs the player on a script in a process of its own, so every run starts from fresh static state.
static class PlayerRun
{
    // Waits out the splash and the menu's fade, until the menu's jewel can be sliced.
    public const string Menu = "wait 9\n";
    // Slices the menu's jewel; the game starts after the fade.
    public const string StartGame = Menu + "swipe 560 340 720 340\nwait 4\n";
    public const string SkipHowTo = "tap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\ntap 1207 60\nwait 0.5\n";

    public static string Run(string script, string options = "--seed 1", string prefs = null)
    {
        var dir = Directory.CreateTempSubdirectory("player").FullName;
        File.WriteAllText(Path.Combine(dir, "script.txt"), script);
        var player = Path.Combine(System.AppContext.BaseDirectory, "Player.dll");
        var start = new ProcessStartInfo("dotnet", $"\"{player}\" {options} --prefs \"{prefs ?? Path.Combine(dir, "prefs.txt")}\" script.txt")
        {
            WorkingDirectory = dir,
            RedirectStandardOutput = true,
        };
        using var process = Process.Start(start);
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.DoesNotContain("[exception]", output);
        return output;
    }

    // The screen lines of the last "show".
    public static string[] LastShow(string output) => output.Substring(output.LastIndexOf("== ")).Split('\n').Skip(1).ToArray();

    public static (int x, int y) Position(string output, string name)
    {
        var m = Regex.Match(output.Substring(output.LastIndexOf("== ")), Regex.Escape(name) + @" (-?\d+),(-?\d+)");
        Assert.True(m.Success, name + " is not on screen");
        return (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
    }
}
