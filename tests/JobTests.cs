/*
 * Drives the game through whole scripts with Run and checks the printed log. This covers music
 * lines and the sprite lines of show snapshots, each a name followed by a position and, for some
 * sprites, alpha or text. Some tests point prefs at a new temporary file, so saved settings start
 * fresh and can be read back or carried into a later run.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

// One test a job of the game, each through the player's scenes, driven as a user drives it.
public class JobTests
{
    /// <summary>
    /// These menu buttons must all be on screen once the splash is gone.
    /// </summary>
    static readonly string[] MenuButtons = { "ButtonQuit", "ButtonClearData", "ButtonMoreGames", "ButtonLeaderboards", "ButtonSound", "ButtonMusic", "ButtonHowTo", "ButtonCredits", "ButtonRemoveAds" };

    /// <summary>
    /// A name counts only when followed by a space, so a longer name sharing the same start does
    /// not match.
    /// </summary>
    static bool On(string[] screen, string name) => screen.Any(l => l.StartsWith(name + " "));

    [Fact]
    public void StartShowsTheSplashThenTheMenuWithItsMusic()
    {
        var output = Run("wait 1\nshow\nwait 8\nshow\n");
        // Output before the header of the snapshot taken at 9 belongs to the splash, caught at 1
        // while the logo is still fading in.
        var splash = output.Substring(0, output.IndexOf("== 9"));
        Assert.Contains("[music] play blue_planet_60_loop", splash);
        Assert.Matches(@"SplashLogo 640,400 alpha 0\.\d\d", splash);
        var menu = LastShow(output);
        Assert.False(On(menu, "SplashLogo"));
        foreach (var name in MenuButtons.Append("JewelStart(Clone)").Append("GameTitle")) Assert.True(On(menu, name), name);
    }

    [Fact]
    public void SlicingTheMenuJewelStartsAGame()
    {
        var output = Run(StartGame + "show\n");
        var game = LastShow(output);
        Assert.Contains("TextScore 32,760 \"$ 0\"", game);
        Assert.Contains("TextLevelCounter 99,693 \"1\"", game);
        foreach (var name in new[] { "Life1", "Life2", "Life3", "TimeBarCharge", "TimeBarFrame" }) Assert.True(On(game, name), name);
        Assert.False(On(game, "ButtonQuit"));
        Assert.Contains("[music] stop blue_planet_60_loop", output);
    }

    [Fact]
    public void OnDesktopAMouseDragAcrossTheMenuJewelStartsAGame()
    {
        var game = LastShow(Run("wait 9\ndrag 560 340 720 340\nwait 4\nshow\n", "--seed 1 --desktop"));
        Assert.Contains("TextScore 32,760 \"$ 0\"", game);
        Assert.Contains(game, l => l.StartsWith("HowToCard1 "));
    }

    [Fact]
    public void HowToPlayCardsShowOnceThenTheMenuButtonTurnsThemBackOn()
    {
        var script = StartGame + "show\n";
        // Each round taps the button at 1207,60 and takes a snapshot. With a new prefs file the
        // cards show in this first game.
        for (int i = 0; i < 9; i++) script += "tap 1207 60\nwait 0.5\nshow\n";
        var output = Run(script, prefs: Path.Combine(Directory.CreateTempSubdirectory("prefs").FullName, "prefs.txt"));
        var shows = Shows(output);
        for (int i = 0; i < 9; i++)
        {
            // The last ten snapshots are cards 1 to 9 in order, each with the resume button. They
            // are followed by one with no card and the pause button back.
            Assert.Contains($"HowToCard{i + 1} ", shows[shows.Length - 10 + i]);
            Assert.Contains("ButtonResume", shows[shows.Length - 10 + i]);
        }
        Assert.DoesNotContain("HowToCard", shows[^1]);
        Assert.Contains("ButtonPause", shows[^1]);

        var prefs = Path.Combine(Directory.CreateTempSubdirectory("prefs").FullName, "prefs.txt");
        Run(script, prefs: prefs);
        Assert.Contains("howToOn=0", File.ReadAllLines(prefs));
        // With the saved howToOn=0, the first snapshot shows the how-to switch off. The tap at
        // 1080,67 turns it on, and the next game starts again from card 1.
        var again = Run(Menu + "show\ntap 1080 67\nwait 0.2\nshow\nswipe 560 340 720 340\nwait 4\nshow\n", prefs: prefs);
        var shown = Shows(again);
        Assert.Contains("HowToOff", shown[0]);
        Assert.DoesNotContain("HowToOff", shown[1]);
        Assert.Contains("HowToCard1 ", shown[2]);
    }

    [Fact]
    public void JewelsComeIntoFreeSlotsAndTheLevelRisesEveryTenSeconds()
    {
        using var s = new Session();
        s.Send(StartGame + SkipHowTo);
        s.Play(21);
        var log = s.Log.ToString();
        // Returns the clock in the header of the first snapshot that shows the given level. The
        // tempered pattern stops at the next == header, so the match stays inside one snapshot.
        double Reached(int level) => double.Parse(Regex.Match(log, @"== (\S+) s ==(?:(?!== ).)*TextLevelCounter 99,693 """ + level + "\"", RegexOptions.Singleline).Groups[1].Value);
        Assert.InRange(Reached(3) - Reached(2), 9.8, 10.3);
        // These are the X positions of the five slots. Every opaque thrown jewel must sit in one,
        // and no two may share a slot.
        int[] slots = { 133, 373, 613, 853, 1093 };
        foreach (var show in Shows(log))
        {
            var thrown = show.Split('\n').Select(Sprite.Parse).Where(x => x != null && x.Thrown && x.Alpha == 1).ToList();
            Assert.All(thrown, x => Assert.Contains(x.X, slots));
            Assert.Equal(thrown.Count, thrown.Select(x => x.X).Distinct().Count());
        }
    }
}
