using Xunit;
using static PlayerRun;

public class JobTests
{
    [Fact]
    public void StartShowsTheSplashThenTheMenuWithItsMusic()
    {
        var output = Run("wait 1\nshow\n" + "wait 8\nshow\n");
        var splash = output.Substring(0, output.IndexOf("== 9"));
        Assert.Contains("[music] play blue_planet_60_loop", splash);
        Assert.Matches(@"SplashLogo 640,400 alpha 0\.\d\d", splash);
        var menu = LastShow(output);
        Assert.DoesNotContain(menu, l => l.StartsWith("SplashLogo"));
        foreach (var button in new[] { "ButtonQuit", "ButtonClearData", "ButtonMoreGames", "ButtonLeaderboards", "ButtonSound", "ButtonMusic", "ButtonHowTo", "ButtonCredits", "ButtonRemoveAds", "JewelStart(Clone)", "GameTitle" })
            Assert.Contains(menu, l => l.StartsWith(button + " "));
    }
}
