/*
 * Checks how each foe ends a run, how fire kills foes, and the hazards: troll, cannon, cars and
 * daggers, castle, rain, and clean-up of passed copies. All tests start from FoeTests.Run, which
 * seeds with 3, passes the intro, taps and waits a second. Spawn makes a copy of a named template
 * and returns it. Copies counts the live copies of a template by their (Clone) name, and
 * HazardTests borrows both helpers. Tests set UpdaterScript.stage and score directly to pick a
 * case, and read PONMenu.playing to tell whether the run goes on.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FoeTests
{
    internal static Session Run()
    {
        var s = new Session("dragon");
        s.Do("seed 3", "wait 8", "tap 100 100", "wait 1");
        return s;
    }

    internal static int Copies(string name)
    {
        return Host.Objects.Count(o => o.name == name + "(Clone)");
    }

    /// <summary>
    /// Each row gives the foe, the stage to force, the dragon's expected clip, the effect copy
    /// expected after delay seconds (or none), and the player's height once the death has played
    /// out.
    /// </summary>
    [Theory]
    [InlineData("obstacle3", 0, "death", null, 0, 2)]
    [InlineData("obstacle3", 1, "fly death", null, 0, 0)]
    [InlineData("obstacle3", 2, "death", null, 0, 1)]
    [InlineData("obstacle1", 0, "death", "blood", 0.5f, 2)]
    [InlineData("obstacle4", 0, "death", "ground", 0.4f, 2)]
    [InlineData("f1obstacle1", 0, "death", "ground", 0.9f, 2)]
    [InlineData("obstacle7", 0, "death", "blood", 0.3f, 2)]
    [InlineData("obstacle8", 0, "death", "blood", 0.3f, 2)]
    [InlineData("f1obstacle2", 0, "death", "ground", 1.1f, 2)]
    [InlineData("f1obstacle2", 1, "fly death", null, 0, 0)]
    [InlineData("f2obstacle2", 2, "fly death", null, 0, 0)]
    [InlineData("f2obstacle4", 2, "fly death", null, 0, 0)]
    public void FoeEndsTheRunOnce(string foe, int stage, string clip, string effect, float delay, float y)
    {
        var s = Run();
        // Lifting the player by 2 first makes the final height show where each death leaves it: 2
        // for the stage 0 rows, 0 for fly death, and 1 for obstacle3 at stage 2.
        s.Do("move player 0 2 0");
        UpdaterScript.stage = stage;
        s.Spawn(foe, 3);
        int score = UpdaterScript.score;
        string over = s.Do("enter dragon_skin " + foe + "(Clone)", "show");
        Assert.False(PONMenu.playing);
        Assert.Contains("text goscore: Score: " + score, over);
        Assert.Contains("text gocoin: Coins: 0", over);
        Assert.DoesNotContain("text gamescore", over);
        Assert.Equal(clip, s.Get("dragon").animation.playing);
        if (effect != null)
        {
            // The effect must not exist 0.05 s before its delay and must exist 0.05 s after it;
            // for obstacle1, blood is absent at 0.45 s and present at 0.55 s. Invariant formatting
            // keeps a decimal point in the step whatever the culture.
            s.Do(FormattableString.Invariant($"wait {delay - 0.05f}"));
            Assert.Equal(0, Copies(effect));
            s.Do("wait 0.1");
            Assert.Equal(1, Copies(effect));
        }
        s.Do("wait 2.1");
        Assert.Equal(y, s.At("player").y, 3);
        // Raising the score and touching the foe again checks that a second contact neither
        // rewrites the game-over score nor adds another effect. Where no effect is expected, no
        // blood copy may appear either.
        UpdaterScript.score += 100;
        s.Do("enter dragon_skin " + foe + "(Clone)", "wait 2");
        Assert.Contains("text goscore: Score: " + score, s.Do("show"));
        Assert.Equal(effect == null ? 0 : 1, Copies(effect ?? "blood"));
    }

    /// <summary>
    /// Each row gives a foe, the clip its death plays, and whether fire throws it 20 further in z.
    /// </summary>
    [Theory]
    [InlineData("obstacle4", "death1", true)]
    [InlineData("f1obstacle1", "Death", true)]
    [InlineData("obstacle7", "diehard", true)]
    [InlineData("obstacle8", "Die01", true)]
    [InlineData("f1obstacle2", "Die", false)]
    [InlineData("f2obstacle4", "fly death", false)]
    [InlineData("f1obstacle4", "die", false)]
    public void FireKillsFoesAndBreathKillsInsteadOfEndingTheRun(string foe, string death, bool thrown)
    {
        var s = Run();
        var burned = s.Spawn(foe, 3);
        float z = burned.transform.position.z;
        // Renaming the burned copy keeps foe(Clone) free, so the later contacts reach only the
        // second copy.
        burned.name = "burned";
        // A fire contact is expected to disable the foe's collider and play its death clip within
        // 0.2 s.
        s.Do("enter fire burned", "wait 0.2");
        Assert.False(burned.collider.enabled);
        Assert.Equal(death, burned.animation.playing);
        Assert.Equal(thrown ? z + 20 : z, burned.transform.position.z, 3);
        // f1obstacle4 stops after the fire check and skips the touch checks.
        if (foe == "f1obstacle4") return;
        var touched = s.Spawn(foe, 6);
        // Touching a foe while the dragon breathes fire kills it and keeps the run going. A second
        // touch with the run clip must also leave the run playing.
        s.Do("play dragon breath fire", "enter dragon_skin " + foe + "(Clone)");
        Assert.True(PONMenu.playing);
        Assert.Equal(death, touched.animation.playing);
        s.Do("play dragon run", "enter dragon_skin " + foe + "(Clone)");
        Assert.True(PONMenu.playing);
    }
}

public class HazardTests
{
    static Session Run() => FoeTests.Run();

    static int Copies(string name) => FoeTests.Copies(name);

    [Fact]
    public void TrollJumpsAtStageOne()
    {
        // At stage 1, entering trollzone makes a troll 60 ahead rise to height 2 with Idle_02 by
        // 0.99 s. It lands back at 0 by 2.09 s without ending the run.
        var s = Run();
        UpdaterScript.stage = 1;
        var troll = s.Spawn("f1obstacle2", 60);
        s.Do("enter dragon_skin trollzone", "wait 0.99");
        Assert.Equal(2, troll.transform.position.y, 3);
        Assert.Equal("Idle_02", troll.animation.playing);
        s.Do("wait 1.1");
        Assert.Equal(0, troll.transform.position.y, 3);
        Assert.True(PONMenu.playing);
    }

    [Fact]
    public void CannonFiresBulletAndSmokeThatGoAway()
    {
        var s = Run();
        var tank = s.Spawn("tank", 30);
        // Entering the tank's zone fires a bullet 4 behind the tank in z and smoke 1 below it. The
        // smoke copy is gone by 2.05 s with its puff child left unparented, and the bullet is gone
        // by about 4 s.
        s.Do("enter dragon_skin tank(Clone)");
        Vector3 bullet = s.At("bullet(Clone)"), smoke = s.At("smoke(Clone)");
        Assert.Equal(tank.transform.position.z - 4, bullet.z);
        Assert.Equal(tank.transform.position.y - 1, smoke.y);
        s.Do("wait 2.05");
        Assert.Equal(0, Copies("smoke"));
        Assert.Null(Host.Objects.Last(o => o.name == "puff").transform.parent);
        Assert.Equal(1, Copies("bullet"));
        s.Do("wait 2");
        Assert.Equal(0, Copies("bullet"));
        Assert.True(PONMenu.playing);
    }

    [Fact]
    public void CarsAndDaggersComeTowardThePlayerWhilePlaying()
    {
        var s = Run();
        // Within a second the car is expected to move 10 toward lower z and the dagger 18, with
        // its blade spinning. The car copy gets one of four coloured textures while the template
        // keeps none, and everything halts once the dragon touches the car.
        var car = s.Spawn("obstacle2", 60, 180);
        var dagger = s.Spawn("f2obstacle3", 60);
        float carZ = car.transform.position.z, daggerZ = dagger.transform.position.z;
        Transform blade = Host.Objects.Last(o => o.name == "blade").transform;
        Quaternion spin = blade.rotation;
        s.Do("wait 1");
        Assert.Equal(carZ - 10, car.transform.position.z, 2);
        Assert.Equal(daggerZ - 18, dagger.transform.position.z, 2);
        Assert.NotEqual(spin.x, blade.rotation.x);
        Assert.Contains(car.renderer.material.mainTexture.name, new[] { "red", "blue", "green", "yellow" });
        Assert.Null(s.Get("obstacle2").renderer.material.mainTexture);
        s.Do("enter dragon_skin obstacle2(Clone)");
        carZ = car.transform.position.z;
        spin = blade.rotation;
        s.Do("wait 1");
        Assert.Equal(carZ, car.transform.position.z);
        Assert.Equal(spin.x, blade.rotation.x);
    }

    [Fact]
    public void CastleIsBuiltOnceAndSpawnsTanksInside()
    {
        var s = Run();
        // Moving to x 3.5, z 2100 brings stage 2 and a castle. Tanks appear only after the
        // entrance is entered, as a pair at different x. Leaving by the exit and waiting 20 s
        // clears incastle without building a second castle.
        s.Do("move player 3.5 0 2100", "wait 2");
        Assert.Equal(2, UpdaterScript.stage);
        var castle = s.WaitFor("f2obstacle1");
        Assert.Equal(0, Copies("tank"));
        s.Do("enter dragon_skin entrance");
        Assert.True(UpdaterScript.incastle);
        var tank = s.WaitFor("tank");
        var pair = Host.Objects.Where(o => o.name == "tank(Clone)").Select(o => o.transform.position.x).ToList();
        Assert.Equal(2, pair.Count);
        Assert.NotEqual(pair[0], pair[1]);
        s.Do("enter dragon_skin exit", "wait 20");
        Assert.False(UpdaterScript.incastle);
        Assert.DoesNotContain(Host.Objects, o => o.name == "f2obstacle1(Clone)" && o != castle);

        // The statics outlive a reload of the scene; its next run builds stage 2 again.
        Application.LoadLevel("dragon");
        s.Do("wait 8", "tap 100 100", "move player 3.5 0 2100", "wait 2");
        s.WaitFor("f2obstacle");
    }

    [Fact]
    public void RainFallsFifteenSecondsAndNeverTwice()
    {
        // The rain sets raining and keeps one copy at a fixed distance behind the player through
        // 14 one-second checks. After the 15th second raining is false and the copy is gone.
        var s = Run();
        var rain = s.WaitFor("rain");
        s.Do("wait 0.0167");
        Assert.True(UpdaterScript.raining);
        float behind = s.At("player").z - rain.transform.position.z;
        for (int i = 0; i < 14; i++)
        {
            s.Do("wait 1");
            Assert.Equal(1, Copies("rain"));
            Assert.Equal(behind, s.At("player").z - rain.transform.position.z, 2);
        }
        s.Do("wait 1");
        Assert.False(UpdaterScript.raining);
        Assert.Equal(0, Copies("rain"));
    }

    [Fact]
    public void PassedCopiesGoAndAllCopiesGoHome()
    {
        var s = Run();
        // Each pair is a template and how far behind the player its copy lasts. A copy spawned at
        // the player survives a move of behind - 1 and is gone after 2 more, so obstacle3 goes
        // between 9 and 11 units behind.
        foreach (var (template, behind) in new[] { ("obstacle3", 10), ("coin", 30), ("rain", 30), ("terrain", 2010) })
        {
            var copy = s.Spawn(template, 0);
            s.Do(FormattableString.Invariant($"move player 0 0 {behind - 1}"), "wait 0.0167");
            Assert.True(copy.activeInHierarchy);
            s.Do("move player 0 0 2", "wait 0.0167");
            Assert.False(copy.activeInHierarchy);
        }
        s.Spawn("obstacle3", 50);
        s.Spawn("coin", 50);
        // The back key is expected to clear every copy except the aura ones while keeping
        // templates such as obstacle3.
        s.Do("key escape", "wait 0.1");
        Assert.DoesNotContain(Host.Objects, o => o.name.EndsWith("(Clone)") && !o.name.StartsWith("aura"));
        Assert.NotNull(s.Get("obstacle3"));
    }
}
