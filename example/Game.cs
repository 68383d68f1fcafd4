// The engine's part for a player at a console: loads the first scene, runs the frames and feeds the
// touches, the back key and the physics contacts that the typed commands name.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Game keeps no scene state of its own: it works through the static Host, Input, Screen and
/// PlayerPrefs. The constructor loads the first scene, so it has to run before Run.
/// </summary>
public sealed class Game
{
    /// <summary>A frame is 1/60 s of game time.</summary>
    public const float Step = 1f / 60;

    readonly TextWriter screen;

    public Game(string scene, string prefsPath, TextWriter screen)
    {
        this.screen = screen;
        // Tap coordinates are pixels on this 1280×720 screen, and Camera.ScreenPointToRay divides
        // by these sizes to aim its ray.
        Screen.width = 1280;
        Screen.height = 720;
        PlayerPrefs.path = prefsPath;
        // Clearing quit lets a new Game run even after an earlier one quit, since Program's loop
        // stops while it is set.
        Host.quit = false;
        // Host.Load calls buildScene, so this must be set before the Load below and before any
        // later level change.
        Host.buildScene = Scenes.Build;
        Host.Load(scene);
    }

    /// <summary>Runs one typed command.</summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Each word after the command becomes a number, or NaN where it does not parse, so the
        // guards below can reject bad arguments. For example, "tap 10 x" gives [10, NaN]; the NaN
        // sum fails the tap guard, and the command falls through to "unknown command".
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        switch (words[0])
        {
            case "wait" when numbers.Length == 1 && numbers[0] >= 0:
                // Seconds are rounded to whole frames. For example, "wait 0.5" gives 0.5 / (1/60)
                // = 30 frames, and "wait 0.01" gives 0.6, which rounds to 1. The loop stops early
                // if a frame makes the game quit. A negative wait fails the guard.
                for (int i = (int)Math.Round(numbers[0] / Step); i > 0 && !Host.quit; i--) Frame();
                break;
            case "tap" when numbers.Length == 2 && !float.IsNaN(numbers[0] + numbers[1]):
                var at = new Vector2(numbers[0], numbers[1]);
                // A tap takes two frames: the touch begins in one frame and ends in the next.
                Frame(new Touch { position = at, phase = TouchPhase.Began });
                Frame(new Touch { position = at, phase = TouchPhase.Ended });
                break;
            case "key" when words.Length == 2 && words[1] == "escape":
                Input.keysDown.Add(KeyCode.Escape);
                Frame();
                break;
            case "enter" when words.Length == 3:
                // The second name is looked up only when the first was found, so a missing object
                // prints one message and no contact is queued.
                GameObject a = Find(words[1]), b = a == null ? null : Find(words[2]);
                if (b == null) return;
                // Contact only queues the pair; the Frame after it delivers OnTriggerEnter.
                Host.Contact(a, b);
                Frame();
                break;
            case "play" when words.Length >= 3:
                // Clip names can hold spaces ("breath fire"), so all words after the object name
                // are joined back together. No frame runs here.
                Find(words[1])?.animation?.Play(string.Join(" ", words.Skip(2)));
                break;
            // The object's name is parsed too, usually as NaN, so numbers has 4 entries and the
            // check sums only the last three. For example, "move player 0 1 0" gives [NaN, 0, 1,
            // 0].
            case "move" when numbers.Length == 4 && !float.IsNaN(numbers.Skip(1).Sum()):
                var go = Find(words[1]);
                if (go != null) go.transform.position = go.transform.position + new Vector3(numbers[1], numbers[2], numbers[3]);
                break;
            case "seed" when numbers.Length == 1 && !float.IsNaN(numbers[0]):
                // The cast truncates toward zero, so "seed 3.9" sets 3.
                UnityEngine.Random.seed = (int)numbers[0];
                break;
            case "show":
                Show();
                break;
            default:
                screen.WriteLine("unknown command: " + line);
                break;
        }
        // This runs after every command, including one that triggered Application.Quit inside a
        // frame.
        if (Host.quit) screen.WriteLine("the game quit");
    }

    void Frame(params Touch[] touches)
    {
        // The touches and keys exist for this one frame only; clearing them afterwards stops a tap
        // or an Escape from being seen again in later frames.
        Input.touches = touches;
        Host.Frame(Step);
        Input.touches = new Touch[0];
        Input.keysDown.Clear();
    }

    GameObject Find(string name)
    {
        // Only active objects match; when names repeat, the first in Host.Objects order wins.
        var go = Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (go == null) screen.WriteLine("no active object named " + name);
        return go;
    }

    /// <summary>Prints the screen: the active camera, texts with their font sizes, objects with their clips, insets,
    /// textures and turns, and the saved prefs.</summary>
    void Show()
    {
        var live = Host.Objects.Where(o => o.activeInHierarchy).ToList();
        // This reports the first active object that has a Camera; when none has one, the line ends
        // after "camera: ".
        screen.WriteLine("camera: " + live.FirstOrDefault(o => o.GetComponent<Camera>() != null));
        foreach (var o in live)
        {
            var label = o.GetComponent<GUIText>();
            string text = label?.text ?? o.GetComponent<TextMesh>()?.text;
            // Only GUIText carries a font size, so TextMesh texts print without one, as does a
            // GUIText whose size is 0.
            int size = label?.fontSize ?? 0;
            if (text != null) screen.WriteLine("text " + o.name + ": " + text + (size > 0 ? " size " + size : ""));
        }
        foreach (var o in live)
        {
            string line = "object " + o.name + " " + o.transform.position + " " + o.animation?.playing;
            var inset = o.GetComponent<GUITexture>()?.pixelInset;
            if (inset != null) line += " inset " + inset.Value.width + "×" + inset.Value.height;
            Texture texture = o.GetComponent<Renderer>()?.material.mainTexture;
            if (texture != null) line += " texture " + texture.name;
            Quaternion turn = o.transform.rotation;
            // A rotation with x, y and z all zero is unturned, so it is left off the line.
            if (turn.x != 0 || turn.y != 0 || turn.z != 0) line += " rotation " + turn;
            screen.WriteLine(line);
        }
        screen.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
    }
}
