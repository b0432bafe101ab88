/*
 * Checks the menus and settings by running scripts with Run and reading the printed log. The log
 * holds show snapshots and lines tagged for urls, alerts, the store, leaderboards, ads and
 * quitting. Taps go to fixed screen points for each button. Several tests run twice against one
 * prefs file to see what a setting leaves saved. Alerts are answered with an alert command naming
 * the chosen button.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

// The jobs of the menus: pause, game over, sharing, credits, settings, the store, ads and leaving.
public class MenuTests
{
    /// <summary>
    /// This is a game left alone after the how-to cards. Twelve of waiting is enough here to lose
    /// every life, so the script ends on the game-over screen.
    /// </summary>
    static readonly string GameOver = StartGame + SkipHowTo + "wait 12\n";

    /// <summary>
    /// Gives the position of the first thrown sprite, which tells whether play moved between
    /// snapshots. It throws if nothing is in flight.
    /// </summary>
    static (int x, int y) Jewel(string show) => show.Split('\n').Select(Sprite.Parse).Where(s => s != null && s.Thrown).Select(s => (s.X, s.Y)).First();

    [Fact]
    public void PauseFreezesTheGameUntilResumeAndMenuLeavesIt()
    {
        // Snapshots, in order: paused by the tap at 1207,60; still paused 1 later; resumed; paused
        // by escape; paused after background and foreground following a resume; and the main menu
        // after the tap at 73,60.
        var output = Run(StartGame + SkipHowTo + "wait 2\ntap 1207 60\nwait 0.5\nshow\nwait 1\nshow\ntap 1207 60\nwait 0.3\nshow\n"
            + "key escape\nwait 0.5\nshow\ntap 1207 60\nwait 0.3\nbackground\nforeground\nwait 0.5\nshow\ntap 73 60\nwait 3\nshow\n");
        var shows = Shows(output);
        Assert.Contains("\"Pause\"", shows[0]);
        Assert.Contains("ButtonMenu", shows[0]);
        // While paused the jewel does not move between the first two snapshots, and it moves once
        // play resumes.
        Assert.Equal(Jewel(shows[0]), Jewel(shows[1]));
        Assert.DoesNotContain("\"Pause\"", shows[2]);
        Assert.NotEqual(Jewel(shows[1]), Jewel(shows[2]));
        Assert.Contains("\"Pause\"", shows[3]);
        Assert.Contains("\"Pause\"", shows[4]);
        Assert.Contains("ButtonQuit", shows[5]);
        Assert.Contains("JewelStart(Clone)", shows[5]);
        Assert.DoesNotContain("TextScore", shows[5]);
    }

    [Fact]
    public void GameOverShowsTheStatsSavesTheJewelsPostsTheScoresAndResumeReplays()
    {
        using var s = new Session();
        s.Send(StartGame + SkipHowTo);
        s.Play(4);
        s.Send("wait 12");
        var over = s.Show();
        // Reads the number from the jewels-smashed stat; playing for 4 before waiting lets some
        // jewels be smashed.
        var smashed = int.Parse(Regex.Match(over.First(x => x.Name == "TextStatJewelsSmashed").Text, @"\d+").Value);
        Assert.True(smashed > 0);
        foreach (var name in new[] { "TextStatLevel", "TextStatEarned", "TextStatComboCount", "TextStatMaxHits", "TextGameOver" })
            Assert.Contains(over, x => x.Name == name);
        var score = Regex.Match(over.First(x => x.Name == "TextStatEarned").Text, @"\$(\d+)$").Groups[1].Value;
        Assert.Contains($"[leaderboard] highscores {score}", s.Log.ToString());
        Assert.Contains($"[leaderboard] top_smashers {smashed}", s.Log.ToString());
        // Tapping 1207,60 at game over starts a new game with score 0 and all three lives.
        var replay = s.Send("tap 1207 60\nwait 2\nshow");
        Assert.Contains("TextScore 32,760 \"$ 0\"", replay);
        Assert.Contains("Life3 ", replay);
        // Disposing ends the session, after which the prefs file holds the smashed count as
        // startingJewels.
        s.Dispose();
        Assert.Contains($"startingJewels={smashed}", File.ReadAllLines(s.Prefs));
    }

    [Fact]
    public void ShareAtGameOverOpensAMailWithTheScore()
    {
        var output = Run(GameOver + "tap 640 133\nwait 0.2\n");
        Assert.Matches(@"\[url\] mailto:\?subject=\S+&body=I%20earned%20%240%20", output);
    }

    [Fact]
    public void CreditsAndBack()
    {
        // The button at 1200,67 opens the credits; a second tap, or escape, returns to the menu.
        var output = Run(Menu + "tap 1200 67\nwait 3\nshow\ntap 1200 67\nwait 3\nshow\ntap 1200 67\nwait 3\nkey escape\nwait 3\nshow\n");
        var shows = Shows(output);
        Assert.Contains("Credits 640,", shows[0]);
        Assert.DoesNotContain("ButtonQuit", shows[0]);
        foreach (var show in shows.Skip(1))
        {
            Assert.Contains("ButtonQuit", show);
            Assert.DoesNotContain("\"Credits\"", show);
        }
    }

    [Fact]
    public void MusicAndSoundTogglesAreSaved()
    {
        var prefs = Path.Combine(Directory.CreateTempSubdirectory("prefs").FullName, "prefs.txt");
        // The taps at 960,67 and 840,67 switch music and sound off. A second run on the same prefs
        // must start silent, with both switches shown off.
        var first = Run(Menu + "tap 960 67\nwait 1\ntap 840 67\nwait 0.2\nshow\n", prefs: prefs);
        Assert.Contains("[music] stop blue_planet_60_loop", first);
        Assert.Contains(LastShow(first), l => l.StartsWith("MusicOff "));
        var again = Run(Menu + "show\ntap 1200 67\nwait 1\n", prefs: prefs);
        Assert.DoesNotContain("[music]", again);
        Assert.DoesNotContain("[sound]", again);
        Assert.Contains(LastShow(again), l => l.StartsWith("MusicOff "));
        Assert.Contains(LastShow(again), l => l.StartsWith("SoundOff "));
    }

    [Fact]
    public void ClearDataAsksOnAndroidAndClearsAtOnceOnDesktop()
    {
        var prefs = Path.Combine(Directory.CreateTempSubdirectory("prefs").FullName, "prefs.txt");
        Run(Menu + "tap 960 67\nwait 0.2\n", prefs: prefs);
        // The first run left music off. On Android, clearing data asks first, and answering Clear
        // brings music back. The restore-purchase question is then answered with Restore.
        var output = Run(Menu + "tap 200 67\nwait 0.2\nshow\nalert Clear\nwait 1\nshow\nalert Restore\n", prefs: prefs);
        var shows = Shows(output);
        Assert.Contains("[alert] Clear Data: Do you really want to clear all the game's data? [Clear] [No]", output);
        Assert.Contains("MusicOff", shows[0]);
        Assert.DoesNotContain("MusicOff", shows[1]);
        Assert.Contains("[sound] echo_snare", output);
        Assert.Contains("[music] play blue_planet_60_loop", output);
        Assert.Contains("[alert] Restore Purchase: Do you want to restore purchases? [Restore] [Cancel]", output);
        Assert.DoesNotContain("musicOn=0", File.ReadAllLines(prefs));

        // On desktop the same click clears data at once, with no alert.
        Run(Menu + "click 960 67\nwait 0.2\n", "--seed 1 --desktop", prefs);
        var desktop = Run(Menu + "click 200 67\nwait 1\nshow\n", "--seed 1 --desktop", prefs);
        Assert.DoesNotContain("[alert]", desktop);
        Assert.DoesNotContain(LastShow(desktop), l => l.StartsWith("MusicOff "));
        Assert.DoesNotContain("musicOn=0", File.ReadAllLines(prefs));
    }

    [Fact]
    public void RemoveAdsAnswersPurchaseFailed()
    {
        var output = Run(Menu + "tap 200 667\nwait 0.2\nshow\n");
        // The store answers the no-ads purchase as unpaid, so a failure alert shows and the button
        // stays.
        Assert.Contains("[store] purchase content_1_no.ads: unpaid", output);
        Assert.Contains("[alert] Purchase Failed: Your recent purchase has failed! Please try later. [Ok]", output);
        Assert.Contains(LastShow(output), l => l.StartsWith("ButtonRemoveAds "));
    }

    [Fact]
    public void MoreGamesOpensThePublisherPageOfTheStore()
    {
        var output = Run(Menu + "tap 320 67\nwait 0.2\n");
        Assert.Matches(@"\[url\] market://search\?q=pub:", output);
    }

    [Fact]
    public void LeaderboardsShowThePostedScores()
    {
        // After game over, 73,60 returns to the menu and 440,67 opens the leaderboards. Each
        // board's best is 0, as nothing was scored.
        var output = Run(GameOver + "tap 73 60\nwait 4\ntap 440 67\nwait 0.2\n");
        // Only output from the show line on is checked, so the scores posted earlier do not
        // satisfy the asserts.
        var shown = output.Substring(output.IndexOf("[leaderboard] show"));
        foreach (var board in new[] { "highscores", "top_smashers", "best_multipliers" }) Assert.Contains($"[leaderboard] {board} best 0", shown);
    }

    [Fact]
    public void QuitAsksOnAndroidAndLeavesAtOnceOnDesktop()
    {
        var output = Run(Menu + "tap 80 67\nwait 0.2\nalert Quit\nshow\n");
        Assert.Contains("[alert] Quit Game: Do you really want to quit? [Quit] [Cancel]", output);
        // On Android, the quit alert is answered Quit and [quit] ends the output, with nothing
        // printed after it. On desktop, escape at the menu quits straight away.
        Assert.EndsWith("[quit]\n", output);
        Assert.EndsWith("[quit]\n", Run(Menu + "key escape\nshow\n", "--seed 1 --desktop"));
    }

    [Fact]
    public void OnlineTheAdRequestsReachTheStandInsAndNoneIsShown()
    {
        // Ad requests happen only with --online. Each one fails or is hidden, and without the flag
        // no banner line appears.
        var output = Run(GameOver, "--seed 1 --online");
        Assert.Contains("[ad] interstitial requested: failed to receive", output);
        Assert.Contains("[ad] banner created tablet_728x90 BottomCenter", output);
        Assert.Contains("[ad] banner hidden", output);
        Assert.Contains("[ad] Chartboost interstitial requested: failed to cache", output);
        Assert.DoesNotContain("[ad] banner", Run(GameOver));
    }

    [Theory]
    [InlineData(960, 640, new[] { -0.36, -0.20, -0.04, 0.12, 0.28 })]
    [InlineData(1024, 768, new[] { -0.33, -0.17, -0.01, 0.09, 0.25 })]
    [InlineData(1280, 768, new[] { -0.38, -0.20, -0.02, 0.16, 0.34 })]
    [InlineData(1280, 720, new[] { -0.38, -0.20, -0.02, 0.16, 0.34 })]
    [InlineData(1280, 800, new[] { -0.38, -0.20, -0.02, 0.16, 0.34 })]
    public void ScreenRatiosLayOutTheMenuAndTheStage(int width, int height, double[] slots)
    {
        // Starts a game at each screen size by swiping across the centre of the menu. The how-to
        // taps move to width minus 73, which is 1207 at 1280.
        var output = Run(Menu + "show\nswipe " + (width / 2 - 80) + " 340 " + (width / 2 + 80) + " 340\nwait 4\n" + SkipHowTo.Replace("1207", (width - 73).ToString()) + "wait 1\nshow\n", $"--seed 1 --screen {width}x{height}");
        var menu = Shows(output)[0].Split('\n').Select(Sprite.Parse).Where(s => s != null).ToList();
        // The top-row buttons have Y under 100 and are ordered left to right. There must be eight,
        // each at least 30 from the sides and more than 0.07/0.6 of the height apart: over 93.3 at
        // height 800.
        var row = menu.Where(s => s.Name.StartsWith("Button") && s.Y < 100).OrderBy(s => s.X).ToList();
        Assert.Equal(8, row.Count);
        Assert.All(row, s => Assert.InRange(s.X, 30, width - 30));
        Assert.All(row.Zip(row.Skip(1)), p => Assert.True(p.Second.X - p.First.X > 0.07 / 0.6 * height));
        var stage = Shows(output)[1].Split('\n').Select(Sprite.Parse).Where(s => s != null && s.Thrown).ToList();
        Assert.NotEmpty(stage);
        // Maps each slot from stage units to a pixel column. At 1280x800, 0.3*1.6 = 0.48 and
        // -0.38/0.48 = -0.792, so (1 - 0.792)/2*1280 gives 133. Every thrown sprite must sit
        // within 1 of a column.
        var columns = slots.Select(x => (int)System.Math.Round((x / (0.3 * width / height) + 1) / 2 * width)).ToArray();
        Assert.All(stage, s => Assert.Contains(columns, c => System.Math.Abs(c - s.X) <= 1));
    }
}
