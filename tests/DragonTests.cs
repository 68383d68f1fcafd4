/*
 * Drives the splash and dragon scenes through a Session by feeding it scripted steps: waits in
 * seconds, taps at pixel positions, key presses, seeds, moves and collider entries. The checks
 * read the screen printed by show, the animation clips, the objects, and the statics of PONMenu
 * and UpdaterScript. DragonTests covers the splash, the intro fly-by, the home screen and the
 * start of a run. RunTests starts from a running game and covers speed, score, spawning, flying
 * stages, coins, the game-over path and the saved prefs. Statics such as PONMenu.speed and
 * UpdaterScript.stage are read directly, right after the steps that change them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DragonTests
{
    /// <summary>
    /// On the stub's default 720-pixel-high screen the splash inset is expected to fill the full
    /// height. The runner scene, found by its player object, must load only between 0.45 and 0.55
    /// seconds.
    /// </summary>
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

    /// <summary>
    /// Cumulative times trace the intro: fly at about 0.02 s, glide by 5.47 s, breath fire by 5.57
    /// s and idle by 6.57 s. The cut camera is still on at 7.47 s and the front camera by 7.57 s,
    /// with no high score shown yet.
    /// </summary>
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
        // Prefs are passed as space-separated key=value pairs, so this home screen starts with a
        // high score of 120 and 7 coins.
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
        // A tap one second in, well before the intro's 7.5 s end, is expected to skip both the
        // cutscene and the home view and go straight to a run.
        s.Do("wait 1", "tap 100 100", "wait 8");
        string run = s.Do("show");
        Assert.Contains("camera: camback", run);
        Assert.DoesNotContain("cutcam", run);
        Assert.DoesNotContain("camfront", run);
        Assert.Contains(" run", run);
        Assert.True(PONMenu.playing);
    }

    /// <summary>
    /// Tutorial hints follow a run start: t1 is shown 0.1 s after the tap, t2 has replaced it 3 s
    /// later, and neither remains after another 3 s.
    /// </summary>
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

public class RunTests
{
    /// <summary>
    /// Seeds the random draws with 1 so spawns repeat, waits 8 s to pass the intro to the home
    /// screen, then taps to start a run.
    /// </summary>
    static Session Run(string prefs = "")
    {
        var s = new Session("dragon", prefs);
        s.Do("seed 1", "wait 8", "tap 100 100");
        return s;
    }

    [Fact]
    public void RunMovesScoresSpeedsUpAndSpawnsAhead()
    {
        var s = Run();
        var first = s.WaitFor("obstacle");
        // The first obstacle is expected 90 units ahead of the player, within rounding, at the
        // starting speed of 15.5, and terrain copies are laid at x -1000.
        Assert.Equal(90, first.transform.position.z - s.At("player").z, 0);
        Assert.Equal(0, first.transform.position.x);
        Assert.Equal(15.5f, PONMenu.speed);
        Assert.Equal(-1000, s.WaitFor("terrain").transform.position.x);
        s.Do("wait 10");
        float z = s.At("player").z;
        // Score is four points per two units run; with the player at z 161, for example, (int)(161
        // / 2) = 80 gives Score: 320.
        Assert.Contains("text gamescore: Score: " + 4 * (int)(z / 2), s.Do("show"));
        var coin = s.WaitFor("coin");
        Assert.Equal(125, coin.transform.position.z - s.At("player").z, 0);
        // Shifting the player 3.5 sideways must make later obstacles spawn in that lane within 5
        // s.
        s.Do("move player 3.5 0 0", "wait 5");
        Assert.Contains(Host.Objects, o => o.name.Contains("obstacle") && o.transform.position.x == 3.5f);
        // After 90 more seconds the speed is expected to have reached 35.
        s.Do("wait 90");
        Assert.Equal(35, PONMenu.speed);
    }

    [Fact]
    public void DragonFliesPastEachFlyingPointButNotWhileBreathingFire()
    {
        var s = Run();
        // Breathing fire is expected to hold the dragon at stage 0 for half a second even past the
        // flying point. The stage must then advance to 1, with the fly clip, by 1.1 s.
        s.Do("play dragon breath fire", "move player 0 0 830", "wait 0.5");
        Assert.Equal(0, UpdaterScript.stage);
        s.Do("wait 0.6");
        Assert.Equal(1, UpdaterScript.stage);
        Assert.Equal("fly", s.Get("dragon").animation.playing);
        s.Do("wait 1");
        // A second later it flies at height 2; moving 1300 further brings stage 2 and a height of
        // 17.
        Assert.Equal(2, s.At("player").y, 3);
        s.Do("move player 0 0 1300", "wait 1.1");
        Assert.Equal(2, UpdaterScript.stage);
        Assert.Equal(17, s.At("player").y, 3);
    }

    [Fact]
    public void CoinCountsOnceThenGoes()
    {
        var s = Run();
        s.WaitFor("coin");
        // The first contact with a coin raises the count to 1 and hides the coin. A second contact
        // with the same hidden coin must not count again, and the copy is gone within a second.
        Assert.Contains("text gamecoin: Coin: 1", s.Do("enter dragon_skin coin(Clone)", "show"));
        Assert.False(s.WaitFor("coin").renderer.enabled);
        Assert.Contains("text gamecoin: Coin: 1", s.Do("enter dragon_skin coin(Clone)", "show"));
        s.Do("wait 1");
        Assert.Null(s.Get("coin(Clone)"));
    }

    [Fact]
    public void ObstacleEndsTheRunAndHomeSavesTheScores()
    {
        var s = Run("High_Score=10 Total_Coin=3");
        // The extra second lets the score grow before the crash; the later checks expect it to
        // replace the saved high score of 10.
        s.WaitFor("obstacle3");
        s.Do("wait 1");
        int score = UpdaterScript.score;
        string over = s.Do("enter dragon_skin obstacle3(Clone)", "show");
        Assert.Contains("text goscore: Score: " + score, over);
        Assert.Contains("text gocoin: Coins: 0", over);
        Assert.Contains("object GOButtons", over);
        Assert.Equal("death", s.Get("dragon").animation.playing);
        Assert.DoesNotContain("text gamescore", over);

        // A tap at 640,360, the centre of the default 1280 by 720 screen, leaves the game-over
        // view for home. There the player is back at the origin, and the coin total stays 3
        // because this run took none.
        string home = s.Do("tap 640 360", "wait 0.1", "show");
        Assert.Contains("object player (0.0, 0.0, 0.0)", home);
        Assert.Contains("text highscore: " + score, home);
        Assert.Contains("text totalcoin: Coins :3", home);
        // The prefs line lists keys in ordinal order, which is how the PlayerPrefs stub's sorted
        // dictionary keeps them.
        Assert.Contains("prefs: High_Score=" + score + ", This_Coin_Score=0, This_Score=" + score + ", Total_Coin=3", home);
        Assert.Contains("java: com.unity3d.player.UnityPlayer.currentActivity.Launch()", s.Log.ToString());

        // The saved prefs file holds one pair per line, so its newlines become spaces to seed a
        // fresh session with the same scores.
        s = Run(File.ReadAllText(s.Prefs).Replace('\n', ' '));
        // The back key two seconds into this run is expected to return home with the high score
        // kept.
        s.Do("wait 2", "key escape", "wait 0.1");
        Assert.True(PONMenu.home);
        Assert.Contains("text highscore: " + score, s.Do("show"));
    }

    /// <summary>
    /// On the home screen a tap at 889,235 is expected to open the store address, and the back key
    /// to quit.
    /// </summary>
    [Fact]
    public void BackKeyAtHomeQuitsAndRateOpensTheStore()
    {
        var s = new Session("dragon");
        Assert.Contains("open market://details?id=com.example.runner", s.Do("wait 8", "tap 889 235"));
        s = new Session("dragon");
        Assert.Contains("the game quit", s.Do("wait 8", "key escape"));
    }
}
