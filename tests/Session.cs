// Starts a scene through the example's Game, as a fresh start of the game would, and collects what it prints.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session
{
    public readonly string Prefs = Path.GetTempFileName();
    public readonly StringWriter Log = new StringWriter();
    readonly StringWriter screen = new StringWriter();
    public Game Game;

    public Session(string scene, string prefs = "")
    {
        // A new process: the scripts' statics start over.
        foreach (var f in typeof(PONMenu).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        File.WriteAllText(Prefs, prefs.Replace(' ', '\n'));
        Console.SetError(Log);
        Console.SetOut(screen);
        Game = new Game(scene, Prefs, screen);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int from = screen.GetStringBuilder().Length;
        foreach (var c in commands) Game.Run(c);
        return screen.ToString().Substring(from);
    }

    public GameObject Get(string name)
    {
        return Host.Objects.FirstOrDefault(o => o.name == name);
    }

    public Vector3 At(string name)
    {
        return Get(name).transform.position;
    }

    /// <summary>Spawns a copy of a template dz ahead of the player, as UpdaterScript does, and starts it.</summary>
    public GameObject Spawn(string template, float dz, float turn = 0)
    {
        Vector3 at = At("player");
        var copy = (GameObject)UnityEngine.Object.Instantiate(Get(template), new Vector3(at.x, at.y, at.z + dz), Quaternion.Euler(0, turn, 0));
        copy.active = true;
        Do("wait 0.0167");
        return copy;
    }

    /// <summary>Runs frames until a copy whose name starts so appears, or fails after a minute of game time.</summary>
    public GameObject WaitFor(string prefix)
    {
        for (int i = 0; i < 3600; i++)
        {
            var copy = Host.Objects.FirstOrDefault(o => o.name.StartsWith(prefix) && o.name.EndsWith("(Clone)") && o.activeInHierarchy);
            if (copy != null) return copy;
            Do("wait 0.0167");
        }
        throw new Xunit.Sdk.XunitException("no " + prefix + " came");
    }
}
