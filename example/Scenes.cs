// Builds each scene's objects in code, as loading the scene would: blank placeholders for art (clips,
// sounds and textures by name only), and only the objects, fields and clips that the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Host.buildScene points at Build, so every Host.Load rebuilds a scene from nothing. The host
/// sends Start and Update in the order of Host.Objects and then of each object's components, so the
/// order of the Make and Add calls below sets the order in which scripts run.
/// </summary>
public static class Scenes
{
    // The scene's objects that scripts' fields of the same name point at, as the scene file wires them.
    static Dictionary<string, object> shared;

    public static void Build(string scene)
    {
        // shared is rebuilt for each scene, so no field can be wired to an object from the
        // previous scene, which Load has already marked destroyed.
        shared = new Dictionary<string, object>();
        switch (scene)
        {
            case "splash":
                // Add returns the script, so .gameObject steps back to the object to attach its
                // GUITexture.
                Add<splash>(Make("splash", null, 0, 0, 0)).gameObject.AddComponent<GUITexture>();
                break;
            case "dragon":
                Dragon();
                break;
            case "start":
                Fly();
                break;
            default:
                // An unknown name leaves the host with no objects, because Load has already
                // cleared them; later frames then do nothing.
                Console.WriteLine("no scene named " + scene);
                break;
        }
    }

    static GameObject Make(string name, GameObject parent, float x, float y, float z, bool active = true)
    {
        // An inactive object still exists, but Host.Frame skips its scripts until it becomes
        // active in the hierarchy.
        var go = new GameObject(name) { active = active };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Label(string name, GameObject parent)
    {
        var go = Make(name, parent, 0, 0, 0);
        go.AddComponent<GUIText>();
        return go;
    }

    /// <summary>Gives an object its clips; "name:seconds" sets a length, and "name:loop" loops.</summary>
    static Animation Clips(GameObject go, params string[] clips)
    {
        var a = go.AddComponent<Animation>();
        foreach (var clip in clips)
        {
            var parts = clip.Split(':');
            // "death:1.5" gives 1.5 seconds. "fly:loop" gives infinity, so Animation.Advance never
            // ends it. A bare "mari" gets defaultLength, which is 1. Any other suffix must parse
            // as a number, read with the invariant culture, or float.Parse throws.
            float length = parts.Length == 1 ? Animation.defaultLength : parts[1] == "loop" ? float.PositiveInfinity : float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
            // A repeated clip name replaces the earlier length.
            a.AddClip(parts[0], length);
        }
        return a;
    }

    /// <summary>Adds a script and sets its fields: the pairs given, then the scene's shared objects by field
    /// name, and a placeholder sound for each sound field.</summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        T script = go.AddComponent<T>();
        // The fields arrive as name/value pairs, so the array must have an even length, and each
        // name must be a public instance field of T.
        for (int i = 0; i < fields.Length; i += 2) Set(script, typeof(T).GetField((string)fields[i]), fields[i + 1]);
        foreach (var f in typeof(T).GetFields())
        {
            // Only fields that are still null get filled, so explicit pairs win over shared
            // entries. Value-type fields are never null, so they are never filled here. Static
            // fields are skipped.
            if (f.IsStatic || f.GetValue(script) != null) continue;
            object value;
            // For example, a field named "cam" in the dragon scene gets the camback object,
            // converted by Set. An AudioClip field with no shared entry gets a placeholder named
            // after the field.
            if (shared.TryGetValue(f.Name, out value)) Set(script, f, value);
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
        }
        return script;
    }

    static void Set(object script, System.Reflection.FieldInfo f, object value)
    {
        var go = value as GameObject;
        // A GameObject given to a field of another type is replaced by that object's component of
        // the field's type, through GetComponent<T>. For example, loadScore's "guiscore" field is
        // handed the highscore1 object and so receives a component of the field's type. Other
        // values, such as textures, floats and bools, are stored as they are.
        if (go != null && f.FieldType != typeof(GameObject))
            value = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(f.FieldType).Invoke(go, null);
        f.SetValue(script, value);
    }

    /// <summary>A spawned template: inactive, with a collider, a sound source and the clips its script plays.</summary>
    static GameObject Prefab(string name, params string[] clips)
    {
        // Templates start inactive, so the host never sends Start or Update to their own scripts.
        var go = Make(name, null, 0, 0, 0, false);
        go.AddComponent<Collider>();
        go.AddComponent<AudioSource>();
        Clips(go, clips);
        return go;
    }

    static GameObject Obstacle(string name, params string[] clips)
    {
        var go = Prefab(name, clips);
        Add<killob>(go);
        return go;
    }

    static void Dragon()
    {
        // The intro comes first, so that cutscene starts before PONMenu reads PONMenu.cutscene.
        var cutplayer = Make("cutplayer", null, 0, 5, -40);
        var cutinner = Make("cutinner", cutplayer, 0, 5, -40);
        var cutdragon = Make("cutdragon", cutinner, 0, 5, -40);
        var bluefire = Make("bluefire", cutdragon, 0, 5, -38, false);
        var cutcam = Make("cutcam", cutplayer, 0, 7, -48);

        var player = Make("player", null, 0, 0, 0);
        // The game dragon starts inactive under player. It is shared as both "hero" and "dragon",
        // and PONMenu gets it as "gamedragon".
        var dragon = Make("dragon", player, 0, 0, 0, false);
        var skin = Make("dragon_skin", dragon, 0, 0.5f, 0);
        var fire = Make("fire", dragon, 0, 0.5f, 3);
        var chest = Make("chest", dragon, 0, 1, 0);
        var camfront = Make("camfront", player, 0, 2, -8);
        var camback = Make("camback", player, 0, 3, -6);
        var buttons = Make("GOButtons", player, 0, 0, 0, false);
        var home = Make("home", buttons, 0, 3, 4);
        var rate = Make("rate", null, 4, 0, 2);

        var menu = Make("menu", null, 0, 0, 0);
        var highscore = Label("highscore", menu);
        var totalcoin = Label("totalcoin", menu);
        var highscore1 = Label("highscore1", menu);
        var totalcoin1 = Label("totalcoin1", menu);
        var gamegui = Make("gamegui", null, 0, 0, 0);
        var gamescore = Label("gamescore", gamegui);
        var gamecoin = Label("gamecoin", gamegui);
        var gameovergui = Make("gameovergui", null, 0, 0, 0);
        var goscore = Label("goscore", gameovergui);
        var gocoin = Label("gocoin", gameovergui);
        var fpsLabel = Label("fps", null);
        // The tutorial overlays start inactive. Host.Frame plays their defaultClip, which lasts 3
        // seconds, on the frame they become active.
        var t1 = Make("t1", null, 0, 0, 0, false);
        var t2 = Make("t2", null, 0, 0, 0, false);

        foreach (var go in new[] { cutcam, camfront, camback }) go.AddComponent<Camera>();
        // Colliders are 2×1×0.2 boxes; these are what camera rays can meet.
        foreach (var go in new[] { skin, fire, home, rate }) go.AddComponent<Collider>().size = new Vector3(2, 1, 0.2f);
        foreach (var go in new[] { cutcam, player }) go.AddComponent<AudioSource>();
        Clips(cutplayer, "fly:loop");
        Clips(cutinner, "cutfly:loop");
        Clips(cutdragon, "fly:2", "glide:loop", "breath fire:1", "idle:loop");
        Clips(dragon, "idle:loop", "run:loop", "fly:loop", "breath fire:1", "death:1.5", "fly death:1.5");

        shared["menu"] = menu;
        shared["gamegui"] = gamegui;
        shared["gameovergui"] = gameovergui;
        shared["gamescore"] = gamescore;
        shared["gamecoin"] = gamecoin;
        // The in-game coin label is shared under two field names, gamecoin and coinscore, so
        // scripts using either name get the same text.
        shared["coinscore"] = gamecoin;
        shared["thisscore"] = goscore;
        shared["thiscoin"] = gocoin;
        shared["hero"] = dragon;
        shared["dragon"] = dragon;
        shared["player"] = player;
        shared["chest"] = chest;
        shared["cam"] = camback;
        // ground and blood are inactive placeholders whose only job is to fill fields of those
        // names.
        shared["ground"] = Make("ground", null, 0, 0, 0, false);
        shared["blood"] = Make("blood", null, 0, 0, 0, false);

        Add<cutmove>(cutplayer);
        // The explicit pair gives cutPONMenu's dragon field the cutscene dragon. Shared "dragon",
        // the game dragon, only fills fields that are still null, so it does not override this.
        Add<cutPONMenu>(cutplayer, "dragon", cutdragon);
        Add<cutscene>(cutcam, "dragon", cutdragon, "cutplayer", cutplayer, "cutinner", cutinner, "bluefire", bluefire, "frontcam", camfront, "thiscam", cutcam);
        foreach (var t in new[] { t1, t2 }) t.AddComponent<GUITexture>();
        foreach (var t in new[] { t1, t2 })
        {
            Clips(t, "tutorial:3").defaultClip = "tutorial";
            // Both overlays get "t2" set to t2, so t2's script points at its own object.
            Add<tutorialscript>(t, "me", t, "t2", t2);
        }
        Add<loadScore>(highscore1, "guiscore", highscore1);
        Add<loadCoin>(totalcoin1, "totalcoin", totalcoin1);
        Add<textsize>(highscore);
        Add<scoresize>(gamescore);
        Add<fps>(fpsLabel, "di", fpsLabel);

        var coin = Prefab("coin");
        coin.AddComponent<Renderer>();
        Add<coinpick>(coin);
        // The coin template carries two scripts, coinpick and killfire, and each copy made from it
        // gets both.
        Add<killfire>(coin);
        var rain = Prefab("rain");
        Add<rain>(rain);
        Add<killrain>(rain);
        var terrain = Make("terrain", null, -1000, 0, 0);
        Add<killterrain>(terrain);

        // The spawned obstacles and foes, each on the template whose comment in UpdaterScript fits it.
        var car = Obstacle("obstacle2");
        car.AddComponent<Renderer>();
        Add<move>(car);
        Add<cartexture>(car, "mytex1", new Texture { name = "red" }, "mytex2", new Texture { name = "blue" }, "mytex3", new Texture { name = "green" }, "mytex4", new Texture { name = "yellow" });
        Add<obstaclecollider>(car);
        var troll = Obstacle("f1obstacle2", "Die", "Attack_01", "Idle_02");
        Add<trollcollider>(troll);
        // trollzone is a child of the troll, so it is copied along with it. Instantiate then
        // points the copy's "outer" field at the troll's copy, not at the template.
        Add<trolljumpattack>(Make("trollzone", troll, 0, 0, -10), "outer", troll).gameObject.AddComponent<Collider>();
        var castle = Obstacle("f2obstacle1");
        // The castle's entrance and exit children each get their own castle script and collider.
        foreach (var door in new[] { "entrance", "exit" }) Add<castle>(Make(door, castle, 0, 0, 0)).gameObject.AddComponent<Collider>();
        var dagger = Obstacle("f2obstacle3");
        Add<daggermove>(dagger);
        Add<obstaclecollider>(dagger);
        Add<daggerrotation>(Make("blade", dagger, 0, 0, 0));
        var demon = Obstacle("f1obstacle4", "die");
        Add<demoncollider>(demon);
        Add<obstaclecollider>(demon);
        var bullet = Prefab("bullet");
        Add<cannonfirekill>(bullet);
        var smoke = Make("smoke", null, 0, 0, 0, false);
        Make("puff", smoke, 0, 1, 0);
        // The boxed values must match the field types exactly, which is why 2f is written and not
        // 2; SetValue rejects an int for a float field.
        Add<TimedObjectDestructor>(smoke, "timeOut", 2f, "detachChildren", true);
        var tank = Obstacle("tank");
        // bullet and smoke lie outside the tank's hierarchy, so a copied tank still points at
        // these templates.
        Add<cannonfire>(tank, "bullet", bullet, "smoke", smoke);

        // Each Add<...>(Obstacle(...)).gameObject builds a template, attaches its collider script
        // and passes the object on. All of these run before UpdaterScript itself is added to
        // player.
        Add<UpdaterScript>(player,
            "builtCoin0", coin, "aura", Make("aura", null, 0, 1, 0, false), "rain", rain, "builtterrain1", terrain, "tank", tank,
            "obstacle1", Add<spikecollider>(Obstacle("obstacle1", "Up Down")).gameObject,
            "obstacle2", car, "obstacle3", Add<obstaclecollider>(Obstacle("obstacle3")).gameObject,
            "obstacle4", Add<spidercollider>(Obstacle("obstacle4", "attack1", "jump", "death1")).gameObject,
            "obstacle5", Add<obstaclecollider>(Obstacle("obstacle5")).gameObject,
            "obstacle6", Add<obstaclecollider>(Obstacle("obstacle6")).gameObject,
            "obstacle7", Add<spartancolider>(Obstacle("obstacle7", "run", "diehard", "attack", "victory", "idlebattle")).gameObject,
            "obstacle8", Add<warriorcollider>(Obstacle("obstacle8", "Die01", "Attack", "idle")).gameObject,
            "f1obstacle1", Add<newspidercollider>(Obstacle("f1obstacle1", "Death", "Attack", "Idle")).gameObject,
            "f1obstacle2", troll, "f1obstacle3", Add<obstaclecollider>(Obstacle("f1obstacle3")).gameObject, "f1obstacle4", demon,
            "f1obstacle5", Add<spidercollider>(Obstacle("f1obstacle5", "attack1", "jump", "death1")).gameObject,
            "f1obstacle6", Add<obstaclecollider>(Obstacle("f1obstacle6")).gameObject,
            "f1obstacle7", Add<spartancolider>(Obstacle("f1obstacle7", "run", "diehard", "attack", "victory", "idlebattle")).gameObject,
            "f1obstacle8", Add<warriorcollider>(Obstacle("f1obstacle8", "Die01", "Attack", "idle")).gameObject,
            "f2obstacle1", castle, "f2obstacle2", Add<stage3collider>(Obstacle("f2obstacle2")).gameObject,
            "f2obstacle3", dagger, "f2obstacle4", Add<stage3dragon>(Obstacle("f2obstacle4", "fly death")).gameObject);

        // PONMenu comes before touchlistener, so a tap on "home" goes home without starting a run on
        // the same frame.
        Add<PONMenu>(player, "camfront", camfront, "camback", camback, "t1", t1, "t2", t2, "highscore", highscore,
            "totalcoin", totalcoin, "highscore1", highscore1, "totalcoin1", totalcoin1, "goscore", goscore, "gocoin", gocoin,
            "gamedragon", dragon, "cutplayer", cutplayer, "GOButtons", buttons);
        // backButton is added after PONMenu and before touchlistener, so it runs between them in
        // each frame.
        Add<backButton>(player);
        // The explicit "cam" matches the shared entry; frontcam has no shared entry, so it must be
        // given here.
        Add<touchlistener>(player, "cam", camback, "frontcam", camfront);
    }

    static void Fly()
    {
        // The whole start scene sits near x 1000. The mummy, its skin and the camera ride as
        // children of car.
        var car = Make("car", null, 1000, -3.5f, 23);
        var mummy = Make("mummy", car, 1000, -3.5f, 23);
        var skin = Make("dragon_skin", car, 1000, -3.5f, 23);
        var valayam = Make("valayam", car, 1000, -3.5f, 23, false);
        var cam = Make("cam", car, 1000, 0, 13);
        cam.AddComponent<Camera>();
        var labels = new Dictionary<string, GameObject>();
        // These five are TextMesh labels, so Show lists them without a font size.
        foreach (var name in new[] { "tap", "score", "coin", "totcoin", "highscore" })
        {
            labels[name] = Make(name, car, 1000, 0, 33);
            labels[name].AddComponent<TextMesh>();
        }
        foreach (var go in new[] { mummy, skin, Make("0Player", car, 1000, -3.5f, 23) }) go.AddComponent<Collider>();
        Clips(mummy, "idle:loop", "fly:loop", "fly attack:1");
        Clips(skin, "death:1.5");
        // In this scene a field named "player" gets the car.
        shared["player"] = car;

        var mari = Make("mari", null, 1000, -3.5f, 300);
        mari.AddComponent<Collider>();
        Clips(mari, "mari");
        Add<mari>(mari);
        // The explosion starts off at y -50, below the play area, with the templates.
        Add<killer>(mummy, "mummy", mummy, "e", Make("explosion", null, 1000, -50, 0));

        // The templates stay at z 0, where killpoke and killerrain leave them in place.
        var terrain = Make("terrain", null, 1000, -10, 0);
        Add<killerrain>(terrain);
        var prefabs = new List<object>();
        string[] names = { "CaveWorm", "SPIDER", "Necromancer", "rock", "bat", "MUMMY", "Troll", "spikes", "pillar" };
        for (int i = 0; i < names.Length; i++)
        {
            // Each template goes at y -50, z 0; killpoke and killplayer are wired with "p" set to
            // the car.
            var o = Make(names[i], null, 1000, -50, 0);
            o.AddComponent<Collider>();
            Add<killpoke>(o);
            Add<killplayer>(o, "p", car);
            // The list alternates name and object for obstacle's fields. For example, i = 0 adds
            // "o1" and then CaveWorm; the shield is added last as "o10".
            prefabs.Add("o" + (i + 1));
            prefabs.Add(o);
        }
        var shield = Make("shield", null, 1000, -50, 0);
        shield.AddComponent<Collider>();
        // valayam is the inactive child of car that the shield's pack script is handed.
        Add<pack>(shield, "valayam", valayam);
        Add<killpoke>(shield);
        prefabs.Add("o10");
        prefabs.Add(shield);

        // accelerometer comes before start, so that it sees npos 0 and resets the speed to 20.
        Add<accelerometer>(car, "dragon", mummy);
        Add<start>(car, "tap", labels["tap"], "score", labels["score"], "coin", labels["coin"], "totcoin", labels["totcoin"],
            "highscore", labels["highscore"], "car", car, "cam", cam, "mummy", mummy);
        // The name/value list becomes Add's params array, which sets obstacle's fields o1 to o10.
        Add<obstacle>(car, prefabs.ToArray());
        Add<mult>(car, "terrain", terrain);
    }
}
