/*
 * Each test starts a game from the menu, skips the how-to cards and then drives it with input
 * commands. Input goes either through a Session fed commands step by step, or through one Run of a
 * whole script. Results are read from the printed output: sound lines, the sprite lines of each
 * show snapshot, and the score text. Session tests use Play to let the game run, optionally until
 * a snapshot passes a check. They use Cut to slice through a point, and Show to parse the current
 * snapshot into sprites.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

// The jobs of a game in play: scoring, penalties, lives, extras and slow time.
public class GameTests
{
    /// <summary>
    /// Takes the last score line, so the newest snapshot wins; for TextScore 32,760 "$ 3" it
    /// returns 3. It throws if the output holds no score line.
    /// </summary>
    static int Score(string output) => int.Parse(Regex.Matches(output, @"TextScore 32,760 ""\$ (\d+)""").Last().Groups[1].Value);

    [Fact]
    public void SlicingAJewelScoresTimesTheCombo()
    {
        using var s = new Session();
        s.Send(StartGame + SkipHowTo);
        s.Play(8, screen => screen.Any(x => x.Name == "TextCombo" && x.Text == "x2"));
        var log = s.Log.ToString();
        // Collects each distinct floating earnings label. The first slice earns +$1 at combo x1
        // and the next +$2 at x2, so the score checked below is 1 + 2 = 3.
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
        // A two-colour jewel is one in flight, fully opaque, well inside the screen height, with a
        // partition sprite at the same X.
        bool TwoColour(System.Collections.Generic.List<Sprite> screen, Sprite x) =>
            x.Thrown && x.Alpha == 1 && x.Y > 40 && x.Y < 760 && screen.Any(p => p.Name == "JewelPartition(Clone)" && p.X == x.X);
        // The index flips between the two entries of Directions. A cut that does not sound
        // echo_snare is not the penalty case, so the next two-colour jewel is tried the other way.
        // The loop ends only through the return, once a penalty has been seen.
        for (int direction = 0; ; )
        {
            var screen = s.Play(20, sc => sc.Any(x => TwoColour(sc, x)));
            var jewel = screen.First(x => TwoColour(screen, x));
            int before = Score(s.Log.ToString());
            var (dx, dy) = Session.Directions[direction];
            // A cut with dy of 1 is 150 long, any other 100.
            var cut = s.Cut(jewel.X, jewel.Y, dx, dy, dy == 1 ? 150 : 100);
            if (!cut.Contains("[sound] echo_snare"))
            {
                direction = 1 - direction;
                continue;
            }
            var after = s.Show();
            // After the penalty a flash shows and the jewel stays whole: no clone piece within 100
            // of its old height, and the score is unchanged.
            Assert.Contains(after, x => x.Name == "JewelFlash(Clone)" && x.X == jewel.X);
            Assert.Contains(after, x => x.Name == jewel.Name && x.X == jewel.X);
            Assert.DoesNotContain(after, x => x.Name == jewel.Name + "(Clone)" && x.X == jewel.X && System.Math.Abs(x.Y - jewel.Y) < 100);
            Assert.Equal(before, Score(s.Send("show")));
            // The opposite direction must then smash the same jewel, found again at its new
            // height.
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
        // Thirty rounds of wait 0.25 and show give 7.5 of waiting and 30 snapshots, enough here
        // for three misses.
        for (int i = 0; i < 30; i++) script += "wait 0.25\nshow\n";
        var output = Run(script);
        Assert.Equal(3, Regex.Matches(output, @"\[sound\] missed_jewel").Count);
        // Counts the life icons in each snapshot. Their distinct values must fall 3, 2, 1, 0 in
        // that order, one life per missed jewel.
        var lives = Shows(output).Select(show => new[] { "Life1 ", "Life2 ", "Life3 " }.Count(show.Contains)).ToList();
        Assert.Equal(new[] { 3, 2, 1, 0 }, lives.Distinct());
        var over = LastShow(output);
        // The final snapshot is the game-over screen, with stats at zero since nothing was sliced.
        foreach (var line in new[] { "Game Over", "Level - 1", "$$$ Earned = $0", "Jewels smashed = 0", "Max combo count = 0", "Best multiplier = x0" })
            Assert.Contains(over, l => l.EndsWith($"\"{line}\""));
    }

    [Fact]
    public void ExtrasGiveTimeTakeTimeOrBlastTheJewelsAround()
    {
        using var s = new Session();
        s.Send(StartGame + SkipHowTo);
        var left = new[] { "HourglassBonus", "HourglassMalus", "PowerUpBomb", "PowerUpElectricity" }.ToList();
        // An extra counts once it is in flight inside the screen height and its name starts with
        // one not yet tested.
        bool Coming(Sprite x) => x.Thrown && x.Y > 40 && x.Y < 760 && left.Any(x.Name.StartsWith);
        while (left.Count > 0)
        {
            var extra = s.Play(150, screen => screen.Any(Coming)).First(Coming);
            var name = left.First(extra.Name.StartsWith);
            left.Remove(name);
            // Each extra gets a vertical stroke 150 long through its current point. The cut output
            // plus a snapshot 0.1 later must hold its sound or effect and its label.
            var cut = s.Cut(extra.X, extra.Y, 0, 1, 150) + s.Send("wait 0.1\nshow");
            if (name == "HourglassBonus")
                Assert.Contains("[sound] hourglass_bonus", cut);
            else if (name == "HourglassMalus")
                Assert.Contains("[sound] hourglass_malus", cut);
            else
                Assert.Contains(name == "PowerUpBomb" ? "BombFX(Clone)" : "ElectricityFX(Clone)", cut);
            Assert.Contains(name == "HourglassBonus" ? "\"+$50\"" : name == "HourglassMalus" ? "\"-50% time\"" : "\"+$100\"", cut);
            if (name == "HourglassBonus") Assert.Contains("\"+10% time\"", cut);
            if (name != "PowerUpBomb") continue;
            // For the bomb, the opaque thrown sprites now are compared with a snapshot 0.5 later.
            // At least one with the same name and X must have started fading.
            var whole = s.Show().Where(x => x.Thrown && x.Alpha == 1).ToList();
            var blast = s.Send("wait 0.5\nshow").Split('\n').Select(Sprite.Parse).Where(x => x != null).ToList();
            Assert.Contains(blast, x => x.Thrown && x.Alpha < 1 && whole.Any(w => w.Name == x.Name && w.X == x.X));
        }
    }

    [Fact]
    public void TwoFingersSlowTimeToHalfWhileTheChargeLasts()
    {
        using var s = new Session();
        s.Send(StartGame + SkipHowTo);
        // Two touches held together and then released form the gesture that toggles slow time.
        const string twoFingers = "touch 300 400 0\ntouch 900 400 1\nrelease 0\nrelease 1";
        // Reads the game clock from the header of a fresh show snapshot.
        double Now() => double.Parse(Regex.Matches(s.Send("show"), @"== (\S+) s").Last().Groups[1].Value);
        Assert.Contains("[sound] slow_motion_on", s.Send(twoFingers));
        var on = Now();
        Assert.Equal(2, s.Show().Count(x => x.Name == "TimeSlowFX(Clone)"));
        s.Play(1.5);
        Assert.Contains("[sound] slow_motion_off", s.Send(twoFingers));
        var slow = Now() - on;
        s.Play(0.6);
        Assert.Contains("[sound] slow_motion_on", s.Send(twoFingers));
        on = Now();
        while (Regex.Matches(s.Log.ToString(), "slow_motion_off").Count < 2) s.Play(0.1);
        var log = s.Log.ToString();
        slow += double.Parse(Regex.Match(log.Substring(log.LastIndexOf("slow_motion_off")), @"== (\S+) s").Groups[1].Value) - on;
        // The span switched off by hand plus the one that ran out must add up to about 10 on the
        // game clock.
        Assert.InRange(slow, 9.6, 10.4);

        // On desktop the game starts with a mouse drag and the how-to taps become clicks. A right
        // click then starts slow time, with its effect at the click point 640,400.
        var desktop = Run("wait 9\ndrag 560 340 720 340\nwait 4\n" + SkipHowTo.Replace("tap", "click") + "click 640 400 right\nwait 0.2\nshow\n", "--seed 1 --desktop");
        Assert.Contains("[sound] slow_motion_on", desktop);
        Assert.Contains(LastShow(desktop), l => l.StartsWith("TimeSlowFX(Clone) 640,400"));
    }
}
