using Xunit;
using Xunit.Abstractions;

public class Scratch
{
    readonly ITestOutputHelper output;
    public Scratch(ITestOutputHelper output) { this.output = output; }

    [Fact]
    public void AutoPlay()
    {
        using var s = new Session();
        s.Send(PlayerRun.StartGame + PlayerRun.SkipHowTo);
        s.Play(120);
        s.Dispose();
        System.IO.File.WriteAllText("/tmp/w/autoplay.log", s.Log.ToString());
    }
}
