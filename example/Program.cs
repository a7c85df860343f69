/*
 * Builds the main scene by hand and then plays it as a player would. Main builds in a fixed order:
 * the game manager with its tower, references and two avatar slots, then the levels, the camera
 * rig, the spawn definitions with their enemy templates and spawners, and the main screen. After
 * Play is pressed it runs twelve one-second slices, printing the state and each bird's position.
 * The alive dictionary, the watched set and the spawned counter are shared by the loop and the
 * death handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: plays the host's part for the main scene. It builds the scene's objects from the
/// game's classes as the scene file holds them (made inactive, components added, serialized fields
/// set, then activated), presses the play button and runs the player loop, printing what the game
/// logs and where the enemies are.
/// </summary>
static class Program
{
    /// <summary>
    /// Objects start inactive so that components added and fields set before SetActive(true) are
    /// already in place when Unity first wakes them.
    /// </summary>
    static GameObject Inactive(string name, Transform parent = null) { return EngineHost.CreateInactive(name, parent); }

    /// <summary>
    /// The tuples are applied in order after AddComponent, each naming a serialized field that
    /// EngineHost.Set fills; with no tuples the component keeps its defaults.
    /// </summary>
    static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        foreach (var (field, value) in fields) EngineHost.Set(c, field, value);
        return c;
    }

    static AvatarSlot Slot(string name, float x)
    {
        var avatar = Inactive(name);
        avatar.AddComponent<AvDefend>();
        // AvDefend is added first so that Avatar's AvDefend property, a GetComponent lookup, finds
        // it; the Avatar becomes the slot's serialized avatar, so the slot is not free.
        var slot = Add<AvatarSlot>(Inactive(name + " slot"), ("avatar", Add<Avatar>(avatar)));
        // The chained assignment puts both the slot and its avatar at (x, 0, 0): the archer at -2
        // and the wizard at 2.
        slot.transform.position = avatar.transform.position = new Vector3(x, 0, 0);
        avatar.SetActive(true);
        slot.gameObject.SetActive(true);
        return slot;
    }

    static GameObject Enemy(string name, Vector3 direction, float speed)
    {
        // The enemy root stays inactive, because it is handed to a spawn definition as its prefab.
        var enemy = Inactive(name);
        var approach = Inactive("approach", enemy.transform);
        approach.AddComponent<MoveObjective>();
        Add<UAMMove>(approach, ("initialVelocity", speed), ("direction", direction));
        approach.SetActive(true);
        // The Mover's start objective is the MoveObjective on the approach child, whose UAMMove
        // holds the speed as its initial velocity, plus the direction.
        Add<Mover>(enemy, ("startObjective", approach.GetComponent<MoveObjective>()));
        Add<BirdLife>(enemy);
        Add<TimeAutoKill>(enemy, ("lifetime", 3f));
        return enemy;
    }

    static void Main()
    {
        var game = Inactive("GameManager");
        // C# evaluates the tuple arguments left to right, so Tower, BuildReferences,
        // DefendReferences and both slots exist before GameManager is added; game's components
        // wake together when game is activated below.
        var manager = Add<GameManager>(game, ("tower", Add<Tower>(game)),
            ("buildReferences", Add<BuildReferences>(game)),
            ("defendReferences", Add<DefendReferences>(game, ("defendTime", 12f))),
            ("avatarSlots", new[] { Slot("archer", -2), Slot("wizard", 2) }));
        Add<ComboController>(game);
        Add<ConditionOfDefeat>(game);
        game.SetActive(true);

        var levels = Inactive("Levels");
        Add<LevelController>(levels, ("levels", new[] { Add<FixedLevel>(Inactive("level 1"), ("length", 40)) }));
        levels.SetActive(true);
        manager.tower.Height = 20;

        var rig = Inactive("Camera rig");
        var zoom = Inactive("zoom", rig.transform);
        var camera = Inactive("Main Camera", zoom.transform);
        // Unity's Camera.main finds the camera by this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraBounds>();
        // Four up and twenty back in the zoom transform's space; CameraController moves that
        // transform along its forward axis when zooming.
        camera.transform.localPosition = new Vector3(0, 4, -20);
        Add<CameraController>(rig, ("zoomTransform", zoom.transform));
        camera.SetActive(true);
        zoom.SetActive(true);
        rig.SetActive(true);

        var spawns = Inactive("Spawns");
        // Each definition is activated at once, before its Spawns parent, and gets a fresh
        // inactive enemy template as its prefab.
        Add<SpawnIntervalDefinition>(Inactive("crows", spawns.transform), ("end", 1f), ("minFreq", 0.5f), ("maxFreq", 1f),
            ("spawnLimit", 6), ("maxLevel", 5f), ("prefab", Enemy("crow", Vector3.down, 2f))).gameObject.SetActive(true);
        Add<SpawnIntervalDefinition>(Inactive("bombers", spawns.transform), ("end", 1f), ("minFreq", 0.25f), ("maxFreq", 0.5f),
            ("spawnLimit", 3), ("maxLevel", 5f), ("prefab", Enemy("bomber", new Vector3(1, -1, 0), 1.5f))).gameObject.SetActive(true);
        var spawners = new List<AreaSpawner>();
        foreach (var x in new[] { -6f, 6f })
        {
            var spawner = Add<AreaSpawner>(Inactive("spawner"), ("area", new Area3D { size = new Vector3(4, 2, 0) }));
            // The two spawners sit at x = -6 and x = 6, ten units up; AreaSpawner copies its
            // transform position into the area on each Spawn.
            spawner.transform.position = new Vector3(x, 10, 0);
            spawner.gameObject.SetActive(true);
            spawners.Add(spawner);
        }
        // SpawnController gets spawners that are already active, and it wakes with Spawns below.
        Add<SpawnController>(spawns, ("areaSpawners", spawners.ToArray()));
        spawns.SetActive(true);

        var main = Inactive("Main screen");
        Add<MainScreen>(main);
        Add<PlayGameBtn>(Inactive("Play", main.transform)).gameObject.SetActive(true);
        // AddScreen is given the MainScreen of the still inactive main object; the Play button is
        // then looked up under the screen that AddScreen returns.
        var screen = ScreenCanvas.AddScreen(main.GetComponent<MainScreen>());
        EngineHost.Step();

        Console.WriteLine("-- the player presses Play");
        // GameManager starts in IntroState; the per-second line below shows the state that follows
        // the click.
        screen.GetComponentInChildren<PlayGameBtn>().OnClick();

        // The host watches the enemies: each one that appears gets a number for its life.
        var alive = new Dictionary<BirdLife, string>();
        // This set is kept apart from alive, whose entries are removed at death: a bird object
        // that returns gets a new number but no second death handler.
        var watched = new HashSet<BirdLife>();
        int spawned = 0;
        for (int second = 1; second <= 12; second++)
        {
            EngineHost.RunFor(1f);
            Console.WriteLine("-- {0} s, {1}", second, manager.gameState.GetType().Name);
            foreach (var bird in UnityEngine.Object.FindObjectsOfType<BirdLife>())
            {
                if (!alive.ContainsKey(bird))
                    alive[bird] = bird.name.Replace("(Clone)", " #" + ++spawned);
                if (watched.Add(bird))
                    bird.RegisterToOnDeathEvent((go, killed) =>
                    {
                        // Time.time is the game clock at death, so it can fall between the
                        // one-second reports.
                        Console.WriteLine("   {0} gone at {1:0.00} s", alive[bird], Time.time);
                        alive.Remove(bird);
                    });
                Console.WriteLine("   {0} at {1}", alive[bird], bird.transform.position);
            }
        }
    }
}
