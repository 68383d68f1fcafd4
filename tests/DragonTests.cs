using System.IO;
using UnityEngine;
using Xunit;

public class DragonTests
{
    [Fact]
    public void SplashFitsTheScreenThenLoadsTheRunner()
    {
        var s = new Session("splash");
        s.Do("wait 0.45");
        Rect inset = s.Get("splash").guiTexture.pixelInset;
        Assert.Equal(720, inset.height);
        Assert.Equal(703, inset.width);
        Assert.Null(s.Get("player"));
        s.Do("wait 0.1");
        Assert.NotNull(s.Get("player"));
    }

    [Fact]
    public void IntroFliesBreathesFireThenShowsTheFrontViewWithoutMenu()
    {
        var s = new Session("dragon");
        s.Do("wait 0.0167");
        Assert.Equal("fly", s.Get("cutdragon").animation.playing);
        s.Do("wait 5.45");
        Assert.Equal("glide", s.Get("cutdragon").animation.playing);
        s.Do("wait 0.1");
        Assert.Equal("breath fire", s.Get("cutdragon").animation.playing);
        s.Do("wait 1");
        Assert.Equal("idle", s.Get("cutdragon").animation.playing);
        Assert.Contains("camera: cutcam", s.Do("wait 0.9", "show"));
        string home = s.Do("wait 0.1", "show");
        Assert.Contains("camera: camfront", home);
        Assert.DoesNotContain("text highscore", home);
    }

    [Fact]
    public void HomeShowsTheSavedScoresAtScreenSizes()
    {
        var s = new Session("dragon", "High_Score=120 Total_Coin=7");
        string home = s.Do("wait 8", "show");
        Assert.Contains("camera: camfront", home);
        Assert.Contains("text highscore: 120", home);
        Assert.Contains("text totalcoin: Coins :7", home);
        Assert.Contains("text highscore1: 120", home);
        Assert.Contains("text totalcoin1: 7", home);
        Assert.Contains("text fps: 59.99", home);
        Assert.Equal(72, s.Get("highscore").GetComponent<GUIText>().fontSize);
    }

    [Fact]
    public void TapDuringTheIntroEndsItAndStartsTheRun()
    {
        var s = new Session("dragon");
        s.Do("wait 1", "tap 100 100", "wait 8");
        string run = s.Do("show");
        Assert.Contains("camera: camback", run);
        Assert.DoesNotContain("cutcam", run);
        Assert.DoesNotContain("camfront", run);
        Assert.Contains(" run", run);
        Assert.True(PONMenu.playing);
    }

    [Fact]
    public void TapAtHomeStartsARunWithTheHints()
    {
        var s = new Session("dragon", "High_Score=5");
        string run = s.Do("wait 8", "tap 100 100", "show");
        Assert.Contains("camera: camback", run);
        Assert.Contains("text gamescore: Score: 0", run);
        Assert.Contains("text gamecoin: Coin: 0", run);
        Assert.DoesNotContain("text highscore", run);
        Assert.Equal("run", s.Get("dragon").animation.playing);
        Assert.Contains("object t1 (0.0, 0.0, 0.0) tutorial", s.Do("wait 0.1", "show"));
        Assert.Equal(40, s.Get("gamescore").GetComponent<GUIText>().fontSize);
        run = s.Do("wait 3", "show");
        Assert.DoesNotContain("object t1", run);
        Assert.Contains("object t2 (0.0, 0.0, 0.0) tutorial", run);
        Assert.DoesNotContain("object t2", s.Do("wait 3", "show"));
    }
}
