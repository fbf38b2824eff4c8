// The host's part of the engine: with no scene files here, this builds the menu canvas and the four
// scenes in code, runs the frames and turns typed lines into the presses a player would make.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    /// <summary>The length of one frame in seconds.</summary>
    public const float Step = 0.05f;

    /// <summary>
    /// Names of Game_Manager's GameObject fields whose screens start inactive; matching is exact,
    /// and any field not listed starts shown.
    /// </summary>
    static readonly string[] hidden = ("LevelCleared GameOverobj PauseMenu Loading ModeSelection LevelSelection SceneSelection " +
        "GunSelection GamePlay Sorrypanel Discription quitDialog time daymsg nightmsg").Split(' ');

    /// <summary>Builds the canvas, kept across loads, registers the scenes and loads the menu scene.</summary>
    public static void Start()
    {
        SceneManager.Reset();
        var canvas = new GameObject("Canvas");
        Object.DontDestroyOnLoad(canvas);
        // The canvas is active, so each AddComponent calls Awake at once, before any screen, text
        // or slider below is assigned.
        var game = canvas.AddComponent<Game_Manager>();
        var score = canvas.AddComponent<Score_Count>();
        var sensitivity = canvas.AddComponent<sensitivity>();
        // Only public GameObject fields match, and each gets an empty canvas child named after it;
        // Guns and fields of other types are filled below.
        foreach (var field in typeof(Game_Manager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var screen = Make(field.Name, canvas.transform, 0, 0, 0);
            screen.SetActive(!hidden.Contains(field.Name));
            field.SetValue(game, screen);
        }
        game.Guns = Enumerable.Range(1, 5).Select(i => Make("Gun" + i, canvas.transform, 0, 0, 0)).ToArray();
        foreach (var gun in game.Guns) gun.SetActive(false);
        // Status reads the time and briefing texts added here.
        game.discriptiontxt = game.Discription.AddComponent<Text>();
        game.Tim = game.time.AddComponent<Text>();
        score.Score = game.GamePlay.AddComponent<Text>();
        score.totalscore = game.MainMenu.AddComponent<Text>();
        game.HealthImage.AddComponent<Image>();
        game.soundbutton.AddComponent<Image>();
        game.Slider = sensitivity._sensitivity = game.sliderGameObject.AddComponent<Slider>();
        game.Soundon = new Sprite();
        game.Sound0ff = new Sprite();

        // Day and night reuse the menu's builder with menu false, which adds the player and leaves
        // objectsToGenerate unset.
        SceneManager.AddScene(1, "MenuLiveScene", () => Defence(true));
        SceneManager.AddScene(2, "DayScene", () => Defence(false));
        SceneManager.AddScene(3, "AttackScene", Attack);
        SceneManager.AddScene(4, "NightScene", () => Defence(false));
        // LoadLevel only records the index; the frame that follows brings scene 1 in before
        // Program prints the first status.
        Application.LoadLevel(1);
        SceneManager.Frame(Step);
    }

    /// <summary>
    /// The position is set before parenting and SetParent keeps the world place, so x, y, z are
    /// world coordinates: a rider made at (-10, 1.5, 21.5) under the truck at (-10, 0, 20) sits at
    /// local (0, 1.5, 1.5).
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, float z)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        made.transform.SetParent(parent);
        return made;
    }

    /// <summary>An inactive holder: what lies under it is a prefab, outside the running scene.</summary>
    static Transform Prefabs()
    {
        // The holder is inactive, so components added under it skip Awake and FindObjectsOfType
        // ignores them: a template neither acts, blocks Raycast nor counts as an enemy in Status.
        var prefabs = Make("Prefabs", null, 0, 0, 0);
        prefabs.SetActive(false);
        return prefabs.transform;
    }

    static void Player()
    {
        var player = Make("Player", null, 0, 0, 0);
        // Aim and Status find the player by this tag; with no player, as in the menu, Status shows
        // health as -.
        player.tag = "Player";
        player.AddComponent<GunHanddle>();
        player.AddComponent<Player_EnergyBar>();
    }

    /// <summary>The menu's live backdrop (a few walkers, no waves, no player) or a defence scene.</summary>
    static void Defence(bool menu)
    {
        if (!menu) Player();
        var paths = Make("WayPoints", null, 0, 0, 0);
        paths.tag = "waypoints";
        var points = paths.AddComponent<WayPoints>();
        points.waypoints = Path(paths.transform, 1);
        points.waypoints2 = Path(paths.transform, -1);
        var enemy = Make("Enemy", Prefabs(), 0, 0, 0);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<CharacterController>();
        var walk = enemy.AddComponent<movement>();
        walk.speed = 3;
        walk.isMoving = true;
        var manager = Make("EnemyManager", null, 0, 0, 80).AddComponent<EnemyManager>();
        manager.cube = enemy;
        manager.scence2 = menu;
        if (menu) manager.objectsToGenerate = 3;
    }

    /// <summary>Six points from the enemies' gate towards the player at the origin.</summary>
    static GameObject[] Path(Transform parent, int side)
    {
        // With side 1 the x, z points are (15, 65), (18, 53), (12, 41), (6, 29), (3, 17) and (0,
        // 5); side -1 mirrors x.
        return new[] { 15f, 18, 12, 6, 3, 0 }.Select((x, i) => Make("Point", parent, side * x, 0, 65 - 12 * i)).ToArray();
    }

    static void Attack()
    {
        Player();
        var manager = Make("LevelManager", null, 0, 0, 0).AddComponent<LevelManager>();
        var level = new Transform[6];
        // Levels start inactive, so nothing under one wakes or reaches Raycast or Status until it
        // is set active.
        for (int i = 0; i < 6; i++)
        {
            var made = Make("Level" + (i + 1), null, 0, 0, 0);
            made.SetActive(false);
            // LevelManager must have public fields Level1 to Level6 that take a GameObject; a
            // missing one makes GetField return null and this line throw.
            typeof(LevelManager).GetField("Level" + (i + 1)).SetValue(manager, made);
            level[i] = made.transform;
        }
        Guards(level[0], -4, 30, 0, 34, 4, 30);
        Guards(level[1], -20, 30, -16, 34, -12, 30, 12, 30, 16, 34, 20, 30);
        Guards(level[2], -20, 30, -16, 34, -12, 30, 12, 30, 16, 34, 20, 30, 0, 60);

        var truck = Make("Truck", level[3], -10, 0, 20);
        truck.AddComponent<Animator>();
        var drive = truck.AddComponent<Movement_11>();
        drive.speed = 5;
        drive.CurrentSpeed = 2;
        drive.StopTruck = true;
        drive.isDriving = true;
        // The loop's x, z corners are (20, 30), (20, 50), (-20, 50) and (-20, 30); the truck
        // starts off the loop at (-10, 20).
        Loop(drive, level[3], 0, 40, 20, 10);
        Guard(truck.transform, "Rider", -10, 1.5f, 21.5f).intruck = true;
        Guard(truck.transform, "Rider", -10, 1.5f, 18.5f).intruck = true;
        var wheels = "FL RL RL1 RR1 RR".Split(' ').Select(n => Make(n, truck.transform, -10, 0, 20)).ToArray();
        Make("Body", truck.transform, -10, 0, 20);
        var tyres = Make("Tyres", truck.transform, -10, 0, 20).AddComponent<TyreRotation>();
        tyres.Rotational_Speed = 360;
        tyres.FL = wheels[0];
        tyres.RL = wheels[1];
        tyres.RL1 = wheels[2];
        tyres.RR1 = wheels[3];
        tyres.RR = wheels[4];

        // No troop is closer than 15 to x = 0; for x = -45 the square's corners are (-43.5, 38.5),
        // (-43.5, 41.5), (-46.5, 41.5) and (-46.5, 38.5).
        foreach (var x in new[] { -45f, -40, -35, -30, -25, -20, -15, 15, 20, 25, 30, 35, 40, 45 })
        {
            var troop = Make("Troop", level[4], x, 0, 40);
            troop.tag = "movingbody";
            troop.AddComponent<Animator>();
            troop.AddComponent<CharacterController>();
            var walk = troop.AddComponent<Movement_11>();
            walk.enemyHealth = 60;
            walk.speed = 1;
            walk.isWalking = true;
            walk.isDriving = true;
            Loop(walk, level[4], x, 40, 1.5f, 1.5f);
        }

        var heli = Make("Helicopter", level[5], -30, 15, 60);
        var fly = heli.AddComponent<Move_Heli>();
        fly.anim = heli.AddComponent<Animator>();
        fly.speed = 6;
        fly.pointa = Make("a", level[5], -15, 15, 50);
        fly.pointb = Make("b", level[5], 0, 15, 55);
        fly.pointc = Make("c", level[5], 15, 15, 50);
        fly.pointd = Make("d", level[5], 30, 15, 60);
        fly.Paratrooper = Make("Paratrooper", Prefabs(), 0, 0, 0);
        fly.Paratrooper.AddComponent<Animator>();
        fly.Paratrooper.AddComponent<BoxCollider>();
        fly.Paratrooper.AddComponent<Paratroper_Rotation>().Parachut = Make("Parachut", fly.Paratrooper.transform, 0, 2, 0);
        // Ten landing points at z = 40, with x from -36 to 36 in steps of 8.
        fly.trooperpoints = Enumerable.Range(0, 10).Select(i => Make("Landing", level[5], -36 + 8 * i, 0, 40)).ToArray();
    }

    static Enemy_static Guard(Transform parent, string name, float x, float y, float z)
    {
        var guard = Make(name, parent, x, y, z);
        guard.tag = "staticbody";
        guard.AddComponent<Animator>();
        guard.AddComponent<CharacterController>();
        var enemy = guard.AddComponent<Enemy_static>();
        enemy.isIdle = true;
        return enemy;
    }

    static void Guards(Transform level, params float[] xz)
    {
        // Arguments come in x, z pairs: (-4, 30, 0, 34, 4, 30) gives three guards, and an odd
        // count makes xz[i + 1] throw.
        for (int i = 0; i < xz.Length; i += 2) Guard(level, "Guard", xz[i], 0, xz[i + 1]);
    }

    /// <summary>Points a to d round a rectangle, driven in that order.</summary>
    static void Loop(Movement_11 mover, Transform parent, float x, float z, float halfX, float halfZ)
    {
        mover.pointa = Make("a", parent, x + halfX, 0, z - halfZ);
        mover.pointb = Make("b", parent, x + halfX, 0, z + halfZ);
        mover.pointc = Make("c", parent, x - halfX, 0, z + halfZ);
        mover.pointd = Make("d", parent, x - halfX, 0, z - halfZ);
    }

    /// <summary>One typed line: a Game_Manager button, wait S, aim NAME, key KEY or slider V.</summary>
    public static void Do(string line)
    {
        // At most two parts, so an aim name containing spaces stays one argument.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var argument = words.Length > 1 ? words[1].Trim() : "";
        // Buttons are parameterless public instance methods declared on Game_Manager itself,
        // matched case-sensitively; the switch is checked first, so wait, aim, key and slider win
        // over a method of the same name.
        var button = typeof(Game_Manager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
        try
        {
            switch (words[0])
            {
                case "wait":
                    // "wait 1.5" is 1.5 / 0.05 = 30 frames; less than half a frame, or a negative
                    // value, gives none, and the return skips the frame at the end.
                    for (var i = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Step); i > 0; i--)
                        SceneManager.Frame(Step);
                    return;
                case "aim":
                    // This takes the first exact name match in creation order; spawned copies
                    // carry the "(Clone)" that Instantiate adds.
                    var target = Object.FindObjectsOfType<Collider>().FirstOrDefault(c => c.enabled && c.gameObject.name == argument);
                    var player = GameObject.FindGameObjectWithTag("Player");
                    if (target == null || player == null)
                    {
                        Console.WriteLine("nothing to aim at named " + argument);
                        return;
                    }
                    player.transform.LookAt(target.transform);
                    break;
                case "key":
                    // KeyCode has only Escape and Enum.Parse is case-sensitive; the key is held
                    // for one frame, since finally releases it.
                    Input.SetKey(Enum.Parse<KeyCode>(argument), true);
                    break;
                case "slider":
                    Game_Manager.Instance.Slider.value = float.Parse(argument, CultureInfo.InvariantCulture);
                    break;
                default:
                    if (button == null)
                    {
                        Console.WriteLine("unknown command: " + line + " (try a Game_Manager button, wait S, aim NAME, key Escape, slider V)");
                        return;
                    }
                    // Invoke wraps an exception thrown by the button, hence the InnerException
                    // below.
                    button.Invoke(Game_Manager.Instance, null);
                    break;
            }
            SceneManager.Frame(Step);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
        finally
        {
            // This runs on every path, early returns included.
            Input.SetKey(KeyCode.Escape, false);
        }
    }

    /// <summary>The scene, the screens shown, score, total, time, health and the briefing text.</summary>
    public static string Status()
    {
        var game = Game_Manager.Instance;
        // A screen counts as shown by its own flag, even under an inactive parent.
        var shown = typeof(Game_Manager).GetFields().Select(f => f.GetValue(game)).OfType<GameObject>().Concat(game.Guns)
            .Where(g => g.activeSelf).Select(g => g.name);
        var player = GameObject.FindGameObjectWithTag("Player");
        var status = "scene " + Application.loadedLevel + " " + Application.loadedLevelName + " | shown: " + string.Join(" ", shown) +
            "\nscore " + Score_Count.Instance.score + " | total " + Score_Count.Instance.TotalScore + " | time " + game.Tim.text +
            " | health " + (player == null ? "-" : player.GetComponent<Player_EnergyBar>().player_health.ToString()) +
            " | enemies " + Object.FindObjectsOfType<Collider>().Count(c => c.enabled);
        if (game.Discription.activeSelf) status += "\nbriefing: " + game.discriptiontxt.text;
        return status;
    }
}
