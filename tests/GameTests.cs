using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

// The jobs of a game in play: scoring, penalties, lives, extras and slow time.
public class GameTests
{
    static int Score(string output) => int.Parse(Regex.Matches(output, @"TextScore 32,760 ""\$ (\d+)""").Last().Groups[1].Value);

    [Fact]
    public void SlicingAJewelScoresTimesTheCombo()
    {
        using var s = new Session();
        s.Send(StartGame + SkipHowTo);
        s.Play(8, screen => screen.Any(x => x.Name == "TextCombo" && x.Text == "x2"));
        var log = s.Log.ToString();
        var earned = Regex.Matches(log, @"TextEarned\(Clone\) \S+ alpha \S+ ""(\+\$\d+)""").Select(m => m.Groups[1].Value).Distinct().ToArray();
        Assert.Equal(new[] { "+$1", "+$2" }, earned);
        Assert.Contains("TextCombo 133,123 \"x1\"", log);
        Assert.Equal(3, Score(s.Send("show")));
    }

    [Fact]
    public void ACutTheWrongWayOnATwoColourJewelIsAPenalty()
    {
        using var s = new Session();
        s.Send(StartGame + SkipHowTo);
        s.Play(3);
        for (int direction = 0; ; )
        {
            var screen = s.Play(20, sc => sc.Any(x => x.Thrown && x.Alpha == 1 && x.Y > 40 && x.Y < 760 && sc.Any(p => p.Name == "JewelPartition(Clone)" && p.X == x.X)));
            var jewel = screen.First(x => x.Thrown && x.Alpha == 1 && x.Y > 40 && x.Y < 760 && screen.Any(p => p.Name == "JewelPartition(Clone)" && p.X == x.X));
            int before = Score(s.Log.ToString());
            var (dx, dy) = Session.Directions[direction];
            var cut = s.Cut(jewel.X, jewel.Y, dx, dy, dy == 1 ? 150 : 100);
            if (!cut.Contains("[sound] echo_snare"))
            {
                direction = 1 - direction;
                continue;
            }
            var after = s.Show();
            Assert.Contains(after, x => x.Name == "JewelFlash(Clone)" && x.X == jewel.X);
            Assert.Contains(after, x => x.Name == jewel.Name && x.X == jewel.X);
            Assert.DoesNotContain(after, x => x.Name == jewel.Name + "(Clone)" && x.X == jewel.X && System.Math.Abs(x.Y - jewel.Y) < 100);
            Assert.Equal(before, Score(s.Send("show")));
            var (rx, ry) = Session.Directions[1 - direction];
            var y = after.First(x => x.Name == jewel.Name && x.X == jewel.X).Y;
            Assert.Contains("[sound] jewel_smash", s.Cut(jewel.X, y, rx, ry, ry == 1 ? 150 : 100));
            var combo = s.Show();
            Assert.Contains(combo, x => x.Name == "TextCombo" && x.Text == "x1");
            Assert.Contains(combo, x => x.Name == "TextEarned(Clone)" && x.Text == "+$2" && x.X == jewel.X);
            return;
        }
    }

    [Fact]
    public void MissedJewelsCostLivesUntilTheGameIsOver()
    {
        var script = StartGame + SkipHowTo;
        for (int i = 0; i < 30; i++) script += "wait 0.25\nshow\n";
        var output = Run(script);
        Assert.Equal(3, Regex.Matches(output, @"\[sound\] missed_jewel").Count);
        var lives = output.Split("== ").Skip(1).Select(show => new[] { "Life1 ", "Life2 ", "Life3 " }.Count(show.Contains)).ToList();
        Assert.Equal(new[] { 3, 2, 1, 0 }, lives.Distinct());
        var over = LastShow(output);
        foreach (var line in new[] { "Game Over", "Level - 1", "$$$ Earned = $0", "Jewels smashed = 0", "Max combo count = 0", "Best multiplier = x0" })
            Assert.Contains(over, l => l.EndsWith($"\"{line}\""));
    }
}
