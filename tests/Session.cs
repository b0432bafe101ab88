using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// The player in a process of its own, driven line by line: a test can look at the screen and answer it.
sealed class Session : IDisposable
{
    const string Sync = "[player] unknown command: sync";
    readonly Process process;
    public readonly StringBuilder Log = new StringBuilder();
    public readonly string Prefs;

    public Session(string options = "--seed 1", string prefs = null)
    {
        Prefs = prefs ?? Path.Combine(Directory.CreateTempSubdirectory("player").FullName, "prefs.txt");
        var player = Path.Combine(AppContext.BaseDirectory, "Player.dll");
        process = Process.Start(new ProcessStartInfo("dotnet", $"\"{player}\" {options} --prefs \"{Prefs}\"")
        {
            WorkingDirectory = Path.GetDirectoryName(Prefs),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        });
    }

    // Runs the commands and returns what they printed.
    public string Send(string commands)
    {
        process.StandardInput.Write(commands.TrimEnd('\n') + "\nsync\n");
        process.StandardInput.Flush();
        var printed = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != Sync) printed.AppendLine(line);
        Log.Append(printed);
        Assert.DoesNotContain("[exception]", printed.ToString());
        return printed.ToString();
    }

    public List<Sprite> Show() => Send("show").Split('\n').Select(Sprite.Parse).Where(s => s != null).ToList();

    // Ends the run as a closed app does; what it printed last is in the log.
    public void Dispose()
    {
        process.StandardInput.Close();
        Log.Append(process.StandardOutput.ReadToEnd());
        process.WaitForExit();
    }

    // A cut across a point in 4 frames: touch behind it, move onto it and past it, release; then the
    // finger stays off for 3 frames, as the slicer needs two idle frames to take a new touch.
    public string Cut(int x, int y, double dx, double dy, int reach = 100) =>
        Send($"touch {x - dx * reach:0} {y - dy * reach:0}\nmove {x} {y}\nmove {x + dx * reach:0} {y + dy * reach:0}\nrelease\nwait 0.05");

    public static readonly (double dx, double dy)[] Directions = { (0, 1), (1, 0), (0.7, -0.7), (0.7, 0.7) };

    // Plays: looks at the screen every 0.1 s and cuts every thrown element on it through its predicted
    // position; a two-colour jewel that refuses a cut gets the next direction on the next look. Stops at
    // game over, or when the screen meets the condition, and returns that screen.
    public List<Sprite> Play(double seconds, Func<List<Sprite>, bool> until = null)
    {
        var previous = new Dictionary<int, int>();
        var tries = new Dictionary<int, int>();
        var screen = Show();
        for (double t = 0; t < seconds && !screen.Any(s => s.Name == "TextGameOver") && !(until?.Invoke(screen) ?? false); t += 0.1)
        {
            var thrown = screen.Where(s => s.Thrown && s.Alpha == 1 && s.Y > 40 && s.Y < 760).ToList();
            foreach (var s in thrown)
            {
                int vy = previous.TryGetValue(s.X, out var py) ? (s.Y - py) / 6 : 0;
                int n = tries.TryGetValue(s.X, out var k) ? k : 0;
                var (dx, dy) = Directions[n % 4];
                Cut(s.X, s.Y + vy * 3, dx, dy, dy == 1 ? 150 : 100);
                tries[s.X] = n + 1;
            }
            foreach (var column in tries.Keys.Where(c => !thrown.Any(s => s.X == c)).ToList()) tries.Remove(column);
            previous = thrown.GroupBy(s => s.X).ToDictionary(g => g.Key, g => g.First().Y);
            Send("wait 0.1");
            screen = Show();
        }
        return screen;
    }
}

sealed class Sprite
{
    public string Name, Text;
    public int X, Y;
    public double Alpha = 1;
    static readonly string[] Elements = { "JewelType", "Hourglass", "PowerUp" };
    public bool Thrown => Elements.Any(Name.StartsWith) && Name.EndsWith("(Clone)") && !Name.EndsWith("(Clone)(Clone)");

    public static Sprite Parse(string line)
    {
        var m = Regex.Match(line, @"^(\S+) (-?\d+),(-?\d+)(?: alpha (\S+))?(?: ""(.*)"")?$");
        if (!m.Success) return null;
        return new Sprite
        {
            Name = m.Groups[1].Value, X = int.Parse(m.Groups[2].Value), Y = int.Parse(m.Groups[3].Value),
            Alpha = m.Groups[4].Success ? double.Parse(m.Groups[4].Value, System.Globalization.CultureInfo.InvariantCulture) : 1,
            Text = m.Groups[5].Success ? m.Groups[5].Value : null,
        };
    }
}
