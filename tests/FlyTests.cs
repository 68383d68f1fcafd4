/*
 * Drives the start scene, whose saved scores use the keys hs and tc, through Session steps. It
 * checks the car's position and speed, terrain recycling, obstacle spawning, the shield, the death
 * and restart cycle, and the mummy's attack. Obstacles picks the spawned copies that carry a
 * killpoke component, so enemies and shields are counted together. The statics
 * accelerometer.speed, pack.shield and start.pos are read directly after the steps that change
 * them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FlyTests
{
    /// <summary>
    /// Template names of the enemies the mummy can blow up; a copy's name is matched against them
    /// after (Clone) is stripped.
    /// </summary>
    static readonly string[] Enemies = { "CaveWorm", "SPIDER", "Necromancer", "MUMMY", "Troll" };

    static GameObject[] Obstacles()
    {
        return Host.Objects.Where(o => o.name.EndsWith("(Clone)") && o.GetComponent<killpoke>() != null).ToArray();
    }

    [Fact]
    public void HomeHoldsTheCarAndShowsTheSavedScores()
    {
        var s = new Session("start", "hs=12 tc=5");
        // The home screen is expected to undo the move and keep the car at (1000, -3.5, 23) on
        // each frame, with the mummy idle.
        string home = s.Do("wait 0.1", "move car 0 4 50", "wait 0.0167", "show");
        Assert.Contains("text tap: Tap to play", home);
        Assert.Contains("text highscore: High score : 12", home);
        Assert.Contains("text totcoin: total coin : 5", home);
        Assert.DoesNotContain("text score", home);
        Assert.Contains("object car (1000.0, -3.5, 23.0)", home);
        Assert.Equal("idle", s.Get("mummy").animation.playing);
    }

    [Fact]
    public void TapFliesFasterEvery500Units()
    {
        var s = new Session("start");
        string flying = s.Do("tap 1 1", "wait 1", "show");
        Assert.Equal("fly", s.Get("mummy").animation.playing);
        // One second after the tap the car is expected near 23 + 20 × (1 + 1/60) ≈ 43.3 in z. The
        // score is z / 50 truncated, which gives 0 there.
        Assert.Equal(23 + 20 * (1 + 1 / 60f), s.At("car").z, 1);
        Assert.Contains("text score: score : " + (int)(s.At("car").z / 50), flying);
        Assert.Contains("text coin: coin : 0", flying);
        Assert.DoesNotContain("text tap", flying);
        // Moving the car 480 further, to about 523, passes 500 and raises the speed to 25. Twenty
        // more 500-unit moves are expected to leave it at 100.
        s.Do("move car 0 0 480", "wait 0.0167");
        Assert.Equal(25, accelerometer.speed);
        for (int i = 0; i < 20; i++) s.Do("move car 0 0 500", "wait 0.0167");
        Assert.Equal(100, accelerometer.speed);
    }

    [Fact]
    public void TerrainPiecesEvery800AndGone900Behind()
    {
        var s = new Session("start");
        // Flight starts with terrain pieces at 800 and 1600.
        s.Do("wait 0.1", "tap 1 1", "wait 0.1");
        var pieces = Host.Objects.Where(o => o.name == "terrain(Clone)").ToList();
        Assert.Equal(new[] { 800f, 1600f }, pieces.Select(p => p.transform.position.z));
        s.Do("move car 0 0 1650", "wait 0.0167");
        Assert.True(pieces[0].activeInHierarchy);
        // The first piece stays until the car is more than 900 past it. At about 1675 after the
        // first move it is still active; 30 more puts the car past 1700, so it goes, and a new
        // piece at 2400 follows on the next frame.
        s.Do("move car 0 0 30", "wait 0.0167");
        Assert.False(pieces[0].activeInHierarchy);
        s.Do("wait 0.0167");
        Assert.Equal(new[] { 1600f, 2400f }, Host.Objects.Where(o => o.name == "terrain(Clone)").Select(p => p.transform.position.z));
    }

    [Fact]
    public void ThreeObstaclesAheadAndAShieldEvery500()
    {
        var s = new Session("start");
        // Seed 4 fixes the layout: three obstacles 60 apart at 120, 180 and 240. For 30 s
        // afterwards, between one and three of them exist and none is left more than 160 behind
        // the car, and a shield copy appears beyond z 500.
        s.Do("seed 4", "wait 0.1", "tap 1 1", "wait 0.1");
        Assert.Equal(new[] { 120f, 180f, 240f }, Obstacles().Select(o => o.transform.position.z));
        for (int i = 0; i < 30; i++)
        {
            s.Do("wait 1");
            var ahead = Obstacles();
            Assert.InRange(ahead.Length, 1, 3);
            Assert.DoesNotContain(ahead, o => o.transform.position.z + 160 < s.At("car").z);
        }
        Assert.Contains(Obstacles(), o => o.name == "shield(Clone)" && o.transform.position.z > 500);
    }

    [Fact]
    public void ShieldTakesOneHitThenDeathEndsTheFlight()
    {
        var s = new Session("start", "hs=3 tc=4");
        s.Do("seed 4", "wait 0.1", "tap 1 1");
        var shield = s.WaitFor("shield");
        var foe = Obstacles().First(o => o != shield).name;
        // Picking up the shield sets pack.shield to 2 and shows the valayam aura. The next hit is
        // expected to use it up, hide the aura and set start.pos to 1 rather than end the flight.
        s.Do("enter dragon_skin shield(Clone)");
        Assert.Equal(2, pack.shield);
        Assert.True(s.Get("valayam").activeInHierarchy);
        s.Do("enter dragon_skin " + foe, "wait 0.0167");
        Assert.Equal(0, pack.shield);
        Assert.False(s.Get("valayam").activeInHierarchy);
        Assert.Equal(1, start.pos);

        // The score is read before the fatal hit, as car z / 50 truncated, since the crash stops
        // the car.
        int score = (int)(s.At("car").z / 50);
        // A hit with no shield sets start.pos to 2 and speed to 0. Half a second later the death
        // clip plays and the car has dropped to y -6.5. The over screen shows the score and no
        // coins, and the score is saved as hs while tc stays 4.
        s.Do("enter dragon_skin " + Obstacles().First(o => o != shield).name);
        Assert.Equal(2, start.pos);
        Assert.Equal(0, accelerometer.speed);
        string over = s.Do("wait 0.5", "show");
        Assert.Equal("death", s.Get("dragon_skin").animation.playing);
        Assert.Equal(-6.5f, s.At("car").y, 3);
        Assert.Contains("text highscore:  score : " + score, over);
        Assert.Contains("text totcoin:  coin : 0", over);
        Assert.Contains("text tap: home", over);
        Assert.Contains("prefs: hs=" + score + ", tc=4", over);

        // Two taps go home and then start again. A crash in that short second flight must not
        // lower the saved hs, and one more tap returns to Tap to play.
        s.Do("tap 1 1", "tap 1 1", "wait 0.1");
        var next = Obstacles().First();
        Assert.Contains("prefs: hs=" + score + ", tc=4", s.Do("enter dragon_skin " + next.name, "show"));
        Assert.Contains("text tap: home", s.Do("show"));
        Assert.Contains("text tap: Tap to play", s.Do("tap 1 1", "wait 0.1", "show"));
    }

    [Fact]
    public void MummyAttackBlowsUpEnemiesAndMariPlays()
    {
        var s = new Session("start");
        s.Do("seed 4", "wait 0.1", "tap 1 1", "wait 0.1");
        // A mummy touch without attacking leaves the enemy active. With the fly attack clip, the
        // same touch removes it, leaves an explosion in its place and adds a new obstacle 60
        // beyond the farthest; the explosion is gone within 2 s.
        var enemy = Obstacles().First(o => Enemies.Contains(o.name.Replace("(Clone)", "")));
        s.Do("enter " + enemy.name + " mummy");
        Assert.True(enemy.activeInHierarchy);
        float last = Obstacles().Max(o => o.transform.position.z);
        s.Do("play mummy fly attack", "enter " + enemy.name + " mummy");
        Assert.False(enemy.activeInHierarchy);
        Assert.Equal(enemy.transform.position, s.At("explosion(Clone)"));
        Assert.Equal(last + 60, Obstacles().Max(o => o.transform.position.z));
        s.Do("wait 2");
        Assert.Null(s.Get("explosion(Clone)"));
        // Entering the object named 0Player into mari is expected to start mari's own clip.
        s.Do("enter 0Player mari");
        Assert.Equal("mari", s.Get("mari").animation.playing);
    }
}
