using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Runs the player on a script in a process of its own, so every run starts from fresh static state.
static class PlayerRun
{
    // Waits out the splash and the menu's fade, until the menu's jewel can be sliced.
    public const string Menu = "wait 9\n";
    // Slices the menu's jewel; the game starts after the fade.
    public const string StartGame = Menu + "swipe 560 340 720 340\nwait 4\n";
    // Resumes past each of the nine how-to cards.
    public static readonly string SkipHowTo = string.Concat(Enumerable.Repeat("tap 1207 60\nwait 0.5\n", 9));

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

    // What each "show" printed, in order.
    public static string[] Shows(string output) => output.Split("== ").Skip(1).ToArray();

    // The screen lines of the last "show".
    public static string[] LastShow(string output) => output.Substring(output.LastIndexOf("== ")).Split('\n').Skip(1).ToArray();
}
