/*
 * Drives an endless runner from this object's z position each frame: it picks a lane from x,
 * advances the stage when fly points are passed, and spawns obstacles, tanks, coins, rain and
 * floor segments a set distance ahead. Each spawner fires once per distance window, using a
 * previous index or a bool latch so that a window lasting several frames spawns only once. The
 * static stage, castle and incastle flags pick which prefab set is used. Start must run before
 * Update because it sets the gaps, multipliers and fly points. MoveObject is a coroutine that
 * Update starts to lift this object between stages.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class UpdaterScript : MonoBehaviour
{
    /// <summary>
    /// Latch for floor spawning: it is set when a terrain segment is built, and cleared once z %
    /// 1000 passes 50 so the next 1000-unit window can build again.
    /// </summary>
    public bool first;
    /// <summary>
    /// Distance between main obstacle rows; Start sets it to 40.
    /// </summary>
    public int gap;
    /// <summary>
    /// Holds the index z / gap of the last row handled, compared with current so that each row
    /// spawns once.
    /// </summary>
    public int previous;
	public int current;
	public int rand;
	public int item;
    /// <summary>
    /// Height of extra-path obstacles in stages 0 and 1 and of the extra-path bridge.
    /// </summary>
    public int groundheight;
    [NonSerialized]
    public static int cargap; // gap between cars
    [NonSerialized]
    public static int cargapbackup;
    public int carrand;
    public float previouscar;
    public float currentcar;
    /// <summary>
    /// Distance between score ticks; Start sets it to 2.
    /// </summary>
    public int scoregap;
    public int previousscore;
    public int currentscore;
    public int planegap;
    public float previousplane;
    public float currentplane;
    /// <summary>
    /// Static, so it belongs to the class rather than one instance; Update adds 4 for each scoregap
    /// crossed.
    /// </summary>
    [NonSerialized]
    public static int score = 0;
    [NonSerialized]
    public static int coincount;
    [NonSerialized]
    public static float x;
    public int mul; // idealy, 2
    public float planeheight;
    public Transform builtCoin0;
    public Transform obstacle1;
    public Transform obstacle2;
    public Transform obstacle3;
    public Transform obstacle4;
    public Transform obstacle5;
    public Transform obstacle6;
    public Transform obstacle7;
    public Transform obstacle8;
    public Transform f1obstacle1;
    public Transform f1obstacle2;
    public Transform f1obstacle3;
    public Transform f1obstacle4;
    public Transform f1obstacle5;
    public Transform f1obstacle6;
    public Transform f1obstacle7;
    public Transform f1obstacle8;
    public Transform f2obstacle1;
    public Transform f2obstacle2;
    public Transform f2obstacle3;
    public Transform f2obstacle4;
    public Transform f2obstacle5;
    public Transform f2obstacle6;
    public Transform f2obstacle7;
    public Transform f2obstacle8;
    public Transform builtterrain1;
    public Transform builtterrain2;
    public float xpos;
    public float coinpos;
    /// <summary>
    /// Lane index from x: 0 for x &lt;= -3, 1 for the middle, 2 for x &gt;= 3; it picks the bonus
    /// coin lane.
    /// </summary>
    public int xposcount;
    public int omul; // idealy, 2
    public int randvar;
    public GUIText gamescore;
    public GUIText gamecoin;
    [NonSerialized]
    public static bool pyramid = false;
    [NonSerialized]
    public static bool pyramidin = false;
    public Transform dragon;
    [NonSerialized]
    public static int stage = 0;
    /// <summary>
    /// Latch for the extra spawner: it is set on trigger and cleared when intpos % cargap exceeds
    /// 20, so the 1..4 window fires once per cargap.
    /// </summary>
    public bool carfirst;
    /// <summary>
    /// Player z rounded to an int; the level-up checks and the extra spawner's modulo tests use it.
    /// </summary>
    public int intpos;
    public int flypoint1; // 1st stage
    public int flypoint2; // 2nd stage
    public int f1height; // height of 1st stage
    public AudioClip stagesound;
    public int coinheight;
    [NonSerialized]
    public static bool stageonce;
    public Transform aura;
    public Transform rain;
    [NonSerialized]
    public static bool raining;
    /// <summary>
    /// Set when a bridge (f2obstacle1) spawns in stage 2; while it is true, regular stage 2
    /// obstacles stop on both paths.
    /// </summary>
    [NonSerialized]
    public static bool castle;
    /// <summary>
    /// With castle set, tanks spawn only while this is true.
    /// </summary>
    [NonSerialized]
    public static bool incastle;
    public float tankpos;
    /// <summary>
    /// Tanks spawn tankgap * tankmul ahead, which is 160 units with Start's values.
    /// </summary>
    public int tankgap;
    public Transform tank;
    public int tankmul;

    /// <summary>
    /// Moves thisTransform from startPos to endPos over time seconds: i grows by deltaTime / time
    /// each frame and Lerp clamps it, so the last frame lands on endPos. With time 1, as Update
    /// passes, rate is 1 and the move lasts about one second.
    /// </summary>
    virtual public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    /// <summary>
    /// Sets the spacing, multipliers and fly points that every spawner in Update depends on, resets
    /// the static stage and castle flags, and places an aura at each level-up distance.
    /// </summary>
    virtual public void Start()
    {
        stage = 0;
        intpos = 0;
        // Random.Range with int arguments excludes the max, so flypoint1 lies in 600..799 and
        // stage 1 begins once intpos exceeds flypoint1 + 30.
        flypoint1 = UnityEngine.Random.Range(600, 800);
        flypoint2 = 2000;
        f1height = 2;
        this.first = false;
        gap = 40;
        // cargap starts at 50, so the extra spawner fires about every 50 units.
        cargapbackup = 50;
        cargap = cargapbackup;
        scoregap = 2;
        previous = 0;
        gamescore.text = "0";
        gamecoin.text = "0";
        this.xpos = 0;
        this.xposcount = 0;
        this.coinpos = 0;
        omul = 2;
        this.mul = 2;
        // The auras sit at z flypoint1 + 30 and flypoint2 + 30, the same distances the level-up
        // checks in Update use.
        Transform builtaura = Instantiate(aura, new Vector3(0, aura.position.y, flypoint1 + 30), Quaternion.Euler(0, 0, 0)) as Transform;
        builtaura.active = true;
        Transform builtaura2 = Instantiate(aura, new Vector3(0, 2, flypoint2 + 30), Quaternion.Euler(0, 0, 0)) as Transform;
        builtaura2.active = true;
        coinheight = 0;
        this.tankpos = 0;
        this.tankgap = 80;
        this.tankmul = 2;
        castle = false;
        incastle = false;
    }

    /// <summary>
    /// Runs the spawners in a fixed order each frame: lane, level-up, main obstacles, extra
    /// obstacles with coins and rain, score, then floor. Each spawner tests z modulo a spacing
    /// against a narrow window and guards against firing twice within it.
    /// </summary>
    virtual public void Update()
    {
        float jx = 0.4f; // ground jump coin height
        float jy = 2.5f; // plane jump coin hieght
        intpos = (int)Mathf.Round(transform.position.z);
        // Uses a ±3 threshold, so any x strictly between -3 and 3 maps to the middle lane at 0;
        // main obstacles go in the player's lane.
        if (this.transform.position.x >= 3)
        {
            xpos = 3.5f; // position of left obstacle
            this.xposcount = 2;
        }
        else if (this.transform.position.x <= -3)
        {
            xpos = -3.5f; // position of right obstacle
            this.xposcount = 0;
        }
        else
        {
            xpos = 0; // position of middle obstacle
            this.xposcount = 1;
        }
        // Level up
        if (intpos > flypoint1 + 30 && stage == 0 && !dragon.animation.IsPlaying("breath fire"))
        {
            // Stage 1 starts only past flypoint1 + 30 and not while the dragon plays "breath
            // fire"; the check repeats each frame until that animation stops.
            stage = 1;
            // Lifts by f1height (2) and moves 5 forward over one second, starting from the current
            // position.
            StartCoroutine(MoveObject(this.transform, this.transform.position, new Vector3(this.transform.position.x, (this.transform.position.y + f1height), this.transform.position.z + 5), 1F)); // go up
            dragon.animation.Play("fly");
            audio.volume = 1;
            audio.PlayOneShot(stagesound);
        }
        else if (intpos > flypoint2 + 30 && stage == 1 && !dragon.animation.IsPlaying("breath fire"))
        {
            // The stage 2 threshold is fixed at intpos above 2030 and is reached only from stage
            // 1.
            stage = 2;
            // Rises 15 units; stage 2 obstacles use transform.position.y + 1, so they follow this
            // new height.
            StartCoroutine(MoveObject(this.transform, this.transform.position, new Vector3(this.transform.position.x, (this.transform.position.y + 15), this.transform.position.z + 5), 1F)); // go up
            audio.volume = 1;
            audio.PlayOneShot(stagesound);
        }
        // Built obstacles main
        if (this.transform.position.z % gap > 0) if (this.transform.position.z % gap < 1) if (this.transform.position.x != 0)
        {
            // Also requires x not exactly 0. For example, gap 40 and z 80.3 give 80.3 % 40 = 0.3,
            // inside the 0..1 window, and current 2; later frames up to z 81 also give 2 and are
            // skipped.
            current = (int)(this.transform.position.z / gap);
            if (previous != current)
            {
                // Random.Range(0, 100) gives 0..99, so items 0 to 7 have odds of 15, 16, 10, 15,
                // 15, 10, 9 and 10 percent.
                rand = UnityEngine.Random.Range(0, 100);
                if (rand < 15) item = 0;
                else if (rand <= 30) item = 1;
                else if (rand <= 40) item = 2;
                else if (rand <= 55) item = 3;
                else if (rand <= 70) item = 4;
                else if (rand <= 80) item = 5;
                else if (rand < 90) item = 6;
                else item = 7;
                // stage picks the prefab set; main-path prefabs land at z + gap * omul.
                switch (stage)
                {
                    case 0:
                        // Stage 0 spawns nothing once intpos reaches flypoint1, so no main
                        // obstacles appear in the stretch up to the level-up at flypoint1 + 30.
                        if (intpos < flypoint1)
                            switch (item)
                            {
                                case 0:// jumnp1 (jump)
                                    // z + gap * omul is 80 units ahead with Start's 40 and 2, at
                                    // height planeheight.
                                    Transform builtObstacle = Instantiate(obstacle1, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 0, 0)) as Transform;
                                    builtObstacle.active = true;
                                    break;
                                case 1:// jump2 (fast jump)
                                    Transform builtObstacle2 = Instantiate(obstacle2, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                    builtObstacle2.active = true;
                                    break;
                                case 2: // slide1
                                    Transform builtObstacle3 = Instantiate(obstacle3, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 0, 0)) as Transform;
                                    builtObstacle3.active = true;
                                    break;
                                case 3: // slide2
                                    Transform builtObstacle4 = Instantiate(obstacle4, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                    builtObstacle4.active = true;
                                    break;
                                case 4: // jump & slide arrow
                                    Transform builtObstacle5 = Instantiate(obstacle5, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                    builtObstacle5.active = true;
                                    break;
                                case 5: // jump & slide arrow
                                    Transform builtObstacle6 = Instantiate(obstacle6, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                    builtObstacle6.active = true;
                                    break;
                                case 6: // bad guy
                                    Transform builtObstacle7 = Instantiate(obstacle7, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                    builtObstacle7.active = true;
                                    UnityEngine.Debug.Log("lion");
                                    break;
                                case 7: // bad guy
                                    Transform builtObstacle8 = Instantiate(obstacle8, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                    builtObstacle8.active = true;
                                    UnityEngine.Debug.Log("mummy");
                                    break;
                            }
                        break;
                    case 1:
                        // Stage 1 uses the f1 prefabs with the same item odds and placement.
                        switch (item)
                        {
                            case 0: // obs1
                                Transform builtObstacle9 = Instantiate(f1obstacle1, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle9.active = true;
                                break;
                            case 1: // obs2
                                Transform builtObstacle10 = Instantiate(f1obstacle2, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 0, 0)) as Transform;
                                builtObstacle10.active = true;
                                break;
                            case 2: // obs3
                                Transform builtObstacle11 = Instantiate(f1obstacle3, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle11.active = true;
                                break;
                            case 3: // obs3
                                Transform builtObstacle12 = Instantiate(f1obstacle4, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle12.active = true;
                                break;
                            case 4: // obs3
                                Transform builtObstacle13 = Instantiate(f1obstacle5, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle13.active = true;
                                break;
                            case 5: // obs3
                                Transform builtObstacle14 = Instantiate(f1obstacle6, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle14.active = true;
                                break;
                            case 6: // obs3
                                Transform builtObstacle15 = Instantiate(f1obstacle7, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle15.active = true;
                                UnityEngine.Debug.Log("lion");
                                break;
                            case 7: // obs3
                                Transform builtObstacle16 = Instantiate(f1obstacle8, new Vector3(xpos, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle16.active = true;
                                UnityEngine.Debug.Log("mummy");
                                break;
                        }
                        break;
                    case 2:
                        // Once castle is set, the main path spawns nothing more in stage 2.
                        if (!castle)
                        {
                            switch (item)
                            {
                                case 0: // obs1
                                    // Item 0 (15 percent) spawns the bridge in the middle lane
                                    // whatever the player's lane, and sets castle.
                                    Transform builtObstacle17 = Instantiate(f2obstacle1, new Vector3(0, planeheight, this.transform.position.z + (gap * omul)), Quaternion.Euler(270, 0, 0)) as Transform;
                                    castle = true;
                                    builtObstacle17.active = true;
                                    UnityEngine.Debug.Log("bridge1");
                                    break;
                                case 1: // obs2
                                case 4:
                                    // These stage 2 obstacles take their height from the player,
                                    // one unit above it, rather than from planeheight.
                                    Transform builtObstacle18 = Instantiate(f2obstacle2, new Vector3(xpos, transform.position.y + 1, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 0, 0)) as Transform;
                                    builtObstacle18.active = true;
                                    break;
                                case 2: // obs3
                                case 7:
                                    Transform builtObstacle19 = Instantiate(f2obstacle3, new Vector3(xpos, transform.position.y + 1, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 0, 0)) as Transform;
                                    builtObstacle19.active = true;
                                    UnityEngine.Debug.Log("arrow1");
                                    break;
                                case 3:
                                case 5:
                                case 6: // obs3
                                    Transform builtObstacle20 = Instantiate(f2obstacle4, new Vector3(xpos, transform.position.y + 1, this.transform.position.z + (gap * omul)), Quaternion.Euler(0, 180, 0)) as Transform;
                                    builtObstacle20.active = true;
                                    break;

                            }
                        }
                        break;
                }
                // Recorded after every attempt in the window, including stage 0 past flypoint1,
                // where nothing spawns.
                previous = (int)(this.transform.position.z / gap);
            }
        }
        // Build obstacles extra
        if (intpos % cargap > 20) carfirst = false;
        // Fires when intpos % cargap is 1..4 and PONMenu.playing is true. For example, cargap 50
        // triggers at intpos 101, stays latched until intpos % 50 passes 20 at 121, and can fire
        // again at 151.
        if (intpos % cargap > 0 && intpos % cargap < 5 && PONMenu.playing && !carfirst)
        {
            carfirst = true;
            // Each trigger adds 0.5 to PONMenu.speed while it is below 35, so speed climbs in 0.5
            // steps and stops once it is 35 or more.
            if (!(PONMenu.speed >= 35)) PONMenu.speed += 0.5F;
            // Four items at 25 percent each.
            rand = UnityEngine.Random.Range(0, 100);
            if (rand < 25) item = 0;
            else if (rand < 50) item = 1;
            else if (rand < 75) item = 2;
            else item = 3;
            // Extra obstacles go in the middle lane at x 0.
            switch (stage)
            {
                case 0:
                    switch (item)
                    {
                        case 0:// jump1 (jump)
                            // Stage 0 places these at z + cargap * mul - 10, which is 90 ahead
                            // with 50 and 2; item 3 uses obstacle6.
                            Transform builtObstacle = Instantiate(obstacle1, new Vector3(0, groundheight, this.transform.position.z + cargap * mul - 10), Quaternion.Euler(0, 0, 0)) as Transform;
                            builtObstacle.active = true;
                            break;
                        case 1:// jump2 (fast jump)
                            Transform builtObstacle2 = Instantiate(obstacle2, new Vector3(0, groundheight, this.transform.position.z + cargap * mul - 10), Quaternion.Euler(0, 180, 0)) as Transform;
                            builtObstacle2.active = true;
                            break;
                        case 2: // slide1
                            Transform builtObstacle3 = Instantiate(obstacle3, new Vector3(0, groundheight, this.transform.position.z + cargap * mul - 10), Quaternion.Euler(0, 0, 0)) as Transform;
                            builtObstacle3.active = true;
                            break;
                        case 3: // A
                            Transform builtObstacle4 = Instantiate(obstacle6, new Vector3(0, groundheight, this.transform.position.z + cargap * mul - 10), Quaternion.Euler(0, 180, 0)) as Transform;
                            builtObstacle4.active = true;
                            break;
                    }
                    break;
                case 1:
                    switch (item)
                    {
                        case 0: // obs1
                            // Stage 1 places these at z + cargap * mul, 100 ahead; it has no case
                            // for item 3, so a quarter of stage 1 triggers spawn no obstacle here.
                            Transform builtObstacle5 = Instantiate(f1obstacle1, new Vector3(0, groundheight, this.transform.position.z + (cargap) * mul), Quaternion.Euler(0, 180, 0)) as Transform;
                            builtObstacle5.active = true;
                            break;
                        case 1: // obs2
                            Transform builtObstacle6 = Instantiate(f1obstacle2, new Vector3(0, groundheight, this.transform.position.z + (cargap) * mul), Quaternion.Euler(0, 0, 0)) as Transform;
                            builtObstacle6.active = true;
                            break;
                        case 2: // obs3
                            Transform builtObstacle7 = Instantiate(f1obstacle3, new Vector3(0, groundheight, this.transform.position.z + (cargap) * mul), Quaternion.Euler(0, 180, 0)) as Transform;
                            builtObstacle7.active = true;
                            break;
                    }
                    break;

                case 2:
                    if (!castle)
                    {
                        switch (item)
                        {
                            case 0: // obs1
                            case 1: // obs2
                                // Item 0 becomes the bridge with a further 40 percent chance, 10
                                // percent of triggers overall. The break inside leaves the switch;
                                // otherwise item 0 falls through to f2obstacle2 like item 1.
                                if (item == 0 && UnityEngine.Random.Range(0, 100) < 40)
                                {
                                    Transform builtObstacle8 = Instantiate(f2obstacle1, new Vector3(0, groundheight, this.transform.position.z + (cargap) * mul), Quaternion.Euler(270, 0, 0)) as Transform;
                                    builtObstacle8.active = true;
                                    castle = true;
                                    UnityEngine.Debug.Log("bridge2");
                                    break;
                                }
                                // Stage 2 extra obstacles go only cargap ahead (50 units), one
                                // unit above the player.
                                Transform builtObstacle9 = Instantiate(f2obstacle2, new Vector3(0, transform.position.y + 1, this.transform.position.z + (cargap)), Quaternion.Euler(0, 0, 0)) as Transform;
                                builtObstacle9.active = true;
                                break;
                            case 2: // obs3
                                Transform builtObstacle10 = Instantiate(f2obstacle3, new Vector3(0, transform.position.y + 1, this.transform.position.z + (cargap)), Quaternion.Euler(0, 0, 0)) as Transform;
                                builtObstacle10.active = true;
                                UnityEngine.Debug.Log("arrow2");
                                break;
                            case 3: // obs3
                                Transform builtObstacle11 = Instantiate(f2obstacle4, new Vector3(0, transform.position.y + 1, this.transform.position.z + (cargap)), Quaternion.Euler(0, 180, 0)) as Transform;
                                builtObstacle11.active = true;
                                UnityEngine.Debug.Log("dragon2");
                                break;

                        }
                    }
                    else
                    {
                        // With castle set, tanks spawn only when incastle is true; otherwise this
                        // trigger spawns no obstacle.
                        if (incastle) // IN castle tank
                        {
                            // The first tank takes a side lane, each side with 50 percent. The
                            // second never shares its lane, so one of the three lanes stays open.
                            if (UnityEngine.Random.Range(0, 100) < 50) tankpos = -3.5F;
                            else tankpos = 3.5F;

                            Transform builtObstacle13 = Instantiate(tank, new Vector3(tankpos, transform.position.y, this.transform.position.z + (tankgap * tankmul)), Quaternion.Euler(270, 0, 180)) as Transform;
                            builtObstacle13.active = true;

                            // From -3.5, the second tank goes to the middle 70 percent of the time
                            // and to 3.5 otherwise; the 3.5 case mirrors this. tankpos was
                            // assigned exactly, so the float equality holds.
                            if (tankpos == -3.5F)
                            {
                                if (UnityEngine.Random.Range(0, 100) < 70)
                                {
                                    Transform builtObstacle14 = Instantiate(tank, new Vector3(0, transform.position.y, this.transform.position.z + (tankgap * tankmul)), Quaternion.Euler(270, 0, 180)) as Transform;
                                    builtObstacle14.active = true;
                                }
                                else
                                {
                                    Transform builtObstacle14 = Instantiate(tank, new Vector3(3.5F, transform.position.y, this.transform.position.z + (tankgap * tankmul)), Quaternion.Euler(270, 0, 180)) as Transform;
                                    builtObstacle14.active = true;
                                }
                            }
                            else if (tankpos == 3.5F)
                            {
                                if (UnityEngine.Random.Range(0, 100) < 70)
                                {
                                    Transform builtObstacle15 = Instantiate(tank, new Vector3(0, transform.position.y, this.transform.position.z + (tankgap * tankmul)), Quaternion.Euler(270, 0, 180)) as Transform;
                                    builtObstacle15.active = true;
                                }
                                else
                                {
                                    Transform builtObstacle15 = Instantiate(tank, new Vector3(-3.5F, transform.position.y, this.transform.position.z + (tankgap * tankmul)), Quaternion.Euler(270, 0, 180)) as Transform;
                                    builtObstacle15.active = true;
                                }
                            }
                        }
                    }
                    break;
            }
            // built bonus coins

            if (UnityEngine.Random.Range(0, 100) < 10)
            {
                // Coins go in a side lane: lane 0 gives 3.5, lanes 1 and 2 give -3.5.
                switch (this.xposcount)
                {
                    case 0: coinpos = 3.5F; break;
                    case 1: coinpos = -3.5F; break;
                    case 2: coinpos = -3.5F; break;
                }
                // coinheight is an int, so jx 0.4 becomes 0 and jy 2.5 becomes 2; stage 2 uses 17.
                if (stage == 0) coinheight = (int)jx;
                else if (stage == 1) coinheight = (int)jy;
                else coinheight = 17;
                // Coins spawn cargap * 2.5 ahead, 125 units with cargap 50; the 10 percent roll
                // happens once per extra trigger.
                Transform builtCoin = Instantiate(builtCoin0, new Vector3(coinpos, coinheight, this.transform.position.z + cargap * 2.5F), Quaternion.identity) as Transform;
                builtCoin.active = true;
                // Rain has a 30 percent chance per coin while raining is false.
                if (UnityEngine.Random.Range(0, 100) < 30 && !raining)
                {
                    Transform builtRain = Instantiate(rain, new Vector3(0, transform.position.y, this.transform.position.z + 4), Quaternion.Euler(0, 180, 0)) as Transform;
                    builtRain.active = true;
                    // Parented to this transform so it moves along with it, starting 4 units
                    // ahead.
                    builtRain.parent = transform;
                    UnityEngine.Debug.Log("Rain");
                }
            }

        }
        // Score function
        if (this.transform.position.z % scoregap > 0) if (this.transform.position.z % scoregap < 1)
            {
                // With scoregap 2, z 10.4 gives 10.4 % 2 = 0.4 and currentscore 5; 4 is added once
                // per index, about 2 points per unit travelled.
                currentscore = (int)(this.transform.position.z / scoregap);
                if (previousscore != currentscore)
                {
                    score += 4;
                    gamescore.text = "Score: " + score;
                }
                // Updated on every frame in the window, after the comparison.
                previousscore = (int)(this.transform.position.z / scoregap);
            }

        // built Floor segments
        if (this.transform.position.z % 1000 > 50)
        {
            first = false;
        }

        // Builds when z % 1000 is between 0 and 10. For example, z 1003 places builtterrain1 at x
        // -1000 and z 2983, nearly 2000 ahead.
        if (this.transform.position.z % 1000 > 0) if (this.transform.position.z % 1000 < 10)
        {
            if (first == false)
            {
                first = true;
                Instantiate(builtterrain1, new Vector3(-1000, 0, this.transform.position.z + 1980), Quaternion.identity);
            }
        }
    }

    public void Main()
    {
        // Sets planeheight, the y of main-path obstacles in stages 0 and 1 and of the main-path
        // bridge, to 0.
        planeheight = 0;
    }
}
