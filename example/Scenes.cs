/*
 * Builds each named scene out of bare GameObjects. Build picks one builder by name. That builder
 * creates objects carrying the tags that scripts search for, adds their components, and fills the
 * scripts' public fields with child objects, labels, sliders, panels and blank art. Objects passed
 * to Host.Prefab serve as the prefabs that scripts clone, such as level buttons, enemies, ships,
 * lasers and cannons. Every helper starts from Make. Art fills a script's art fields by
 * reflection.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, each holding just the objects, references, tags and prefabs that its scripts
/// look up. Art is blank: textures, sprites and materials are named after what they stand for.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program stops once the current scene is missing from this list, so a new scene needs an
    /// entry here as well as a case in Build.
    /// </summary>
    public static readonly string[] Names = { "Map", "MapGUI", "Hangar", "Loading", "GenerationLevel", "Creator" };

    public static void Build(string name)
    {
        // A name with no case builds nothing and raises no error.
        switch (name)
        {
            case "Map": Map(); break;
            case "MapGUI": MapGUI(); break;
            case "Hangar": Hangar(); break;
            case "Loading": Make("LoadingGraphic").AddComponent<LoadingGraphic>(); break;
            case "GenerationLevel": GenerationLevel(); break;
            case "Creator": Creator(); break;
        }
    }

    static void Map()
    {
        var map = Make("UIMap", "UIMap");
        map.AddComponent<AudioSource>();
        var ui = map.AddComponent<UIMap>();
        ui.TopBack = Background("Top Background");
        ui.BottomBack = Background("Bottom Background");
        ui.MaterialsTop = Materials("Sky");
        ui.MaterialsBottom = Materials("Ground");
        // Unlocked buttons carry a UIMapButton with a label and a medal image. Locked ones have
        // only an image and the text "Locked".
        ui.UnLockedButtonTemplate = Host.Prefab(LevelButton("Unlocked", true));
        ui.LockedButtonTemplate = Host.Prefab(LevelButton("Locked", false));
        ui.LevelPanel = Make("LevelPanel");
        ui.LifeDisplay1 = Slider("Life1");
        ui.LifeDisplay2 = Slider("Life2");
        ui.LifeDisplay3 = Slider("Life3");
        ui.PageUpButton = Make("PageUp");
        ui.PageDnButton = Make("PageDown");
        ui.MenuButton = Make("MenuButton");
        // Panel creates each of these inactive, so they start hidden.
        ui.MenuPanel = Panel("MenuPanel");
        ui.OutOfLivesPanel = Panel("OutOfLivesPanel");
        ui.NetworkIssuePanel = Panel("NetworkIssuePanel");
        ui.HighScoresPanel = Panel("HighScoresPanel");
        // The label is made a child of the out-of-lives panel, and the high-scores label a child
        // of its own panel.
        ui.LivesMessageText = Label("LivesMessage", ui.OutOfLivesPanel);
        ui.HighScoresText = Label("HighScores", ui.HighScoresPanel);
        Label("NetworkMessage", ui.NetworkIssuePanel).text = "No network found";
        Make("LifeManager", "LifeManager").AddComponent<LifeManager>();
        Camera().AddComponent<MapCamera>();
    }

    static GameObject LevelButton(string name, bool unlocked)
    {
        var button = Make(name);
        button.AddComponent<Image>().sprite = Sprite(name);
        var text = Label("Label", button);
        text.text = unlocked ? "" : "Locked";
        if (unlocked)
        {
            var script = button.AddComponent<UIMapButton>();
            script.ButtonText = text;
            script.Medal = Make("Medal", parent: button).AddComponent<Image>();
            // The medal sprites are ordered Bronze, Silver, Gold, at indexes 0, 1 and 2.
            script.MedalObjects = new[] { Sprite("Bronze"), Sprite("Silver"), Sprite("Gold") };
        }
        return button;
    }

    /// <summary>
    /// MapGUI sets up the same backgrounds, materials and LifeManager as Map. It uses a
    /// MapController instead of UIMap, with its art fields filled by Art, and it has no camera.
    /// </summary>
    static void MapGUI()
    {
        var map = Make("Map");
        map.AddComponent<AudioSource>();
        var controller = Art(map.AddComponent<MapController>());
        controller.TopBack = Background("Top Background");
        controller.BottomBack = Background("Bottom Background");
        controller.MaterialsTop = Materials("Sky");
        controller.MaterialsBottom = Materials("Ground");
        Make("LifeManager", "LifeManager").AddComponent<LifeManager>();
    }

    /// <summary>
    /// The index in this array is the ship index used by Hangar and GenerationLevel. Its eight
    /// entries match PPAccess.SHIP_COUNT.
    /// </summary>
    static readonly string[] ShipNames = { "Basic", "Jet", "Warship", "Bubble", "Spiker", "Hot wheels", "Vortex", "Delivery" };

    static void Hangar()
    {
        var screen = Make("HangerScreen").AddComponent<HangerScreen>();
        screen.shipLocation = Make("Ship").AddComponent<Image>();
        screen.Stats = Label("Stats");
        screen.CoresText = Label("Cores");
        screen.CostText = Label("Cost");
        screen.BuyButton = Make("BuyButton");
        screen.WeightBar = Slider("Weight");
        screen.SpeedBar = Slider("Speed");
        screen.CapacityBar = Slider("Capacity");
        screen.RegenBar = Slider("Regen");
        // The Sprite helper is passed as a method group, so Ships[i] is a blank sprite named after
        // ShipNames[i].
        screen.Ships = ShipNames.Select(Sprite).ToArray();
        screen.Popup = Panel("Popup");
        screen.Popup2 = Panel("Popup2");
        Label("Message", screen.Popup2).text = "Not enough cores";
        screen.SelectButtons = new Button[ShipNames.Length];
        for (int i = 0; i < ShipNames.Length; i++)
        {
            // Slots are named from "Ship 1" to "Ship 8", while their index runs from 0 to 7.
            var slot = Make("Ship " + (i + 1), "HangarShipButton");
            var button = slot.AddComponent<HangerShipButton>();
            button.index = i;
            button.Unlock = Label("Unlock", slot).gameObject;
            button.Select = Label("Select", slot).gameObject;
            // The Button goes on the Select label, so SelectButtons[i] belongs to the slot whose
            // index is i.
            screen.SelectButtons[i] = button.Select.AddComponent<Button>();
        }
    }

    static void GenerationLevel()
    {
        // These are empty parent objects, found by their tags.
        Make("Enemies", "EnemyParent");
        Make("Objects", "ObjectParent");
        // This single explosion prefab is shared by enemies, cores and ships.
        var explosion = Host.Prefab(Make("Explosion"));

        // The finish prefab holds two trigger lines, each 1 wide and 12 tall. FirstHit is at x 0
        // and FinishLine is at x 5, relative to the prefab.
        var finish = Make("Finish");
        FinishLine(finish, "FirstHit", 0, true);
        FinishLine(finish, "FinishLine", 5, false);
        // Both lines are added before the finish object is handed to Host.Prefab.
        Make("LevelGenerator").AddComponent<LevelGenerator>().FinishObject = Host.Prefab(finish);

        var controller = Make("GameController", "GameController");
        controller.AddComponent<AudioSource>();
        var game = Art(controller.AddComponent<GameController>());
        // A small trigger of 0.5 by 0.5 that carries CoreDrop and the shared explosion.
        var core = Host.Prefab(Collider(Make("Core"), 0.5f, 0.5f, true));
        core.AddComponent<CoreDrop>().PrefabExplosion = explosion;
        // Both floaters use BasicFloater, the turrets and Ship use the base Enemy script, and
        // Exploder has its own. Each prefab is named after its EnemyType.
        game.EnemyPrefabs = new[]
        {
            Enemy<BasicFloater>(EnemyType.BasicFloater, explosion, core), Enemy<BasicFloater>(EnemyType.LargeFloater, explosion, core),
            Enemy<Enemy>(EnemyType.Turret, explosion, core), Enemy<Enemy>(EnemyType.LargeTurret, explosion, core),
            Enemy<Enemy>(EnemyType.Ship, explosion, core), Enemy<Exploder>(EnemyType.Exploder, explosion, core)
        };
        // Enum.GetNames lists names in order of their values. For values 0, 1, 2 and so on, prefab
        // i belongs to value i, which is what ObstacleSpawn.myType indexes. Each obstacle is a
        // solid 1 by 1 box tagged Obstacle.
        game.ObstaclePrefabs = Enum.GetNames(typeof(ObstacleType)).Select(n => Host.Prefab(Collider(Make(n, "Obstacle"), 1, 1))).ToArray();
        // These arrays run parallel to ShipNames. For example, index 2, Warship, gets speed 5,
        // capacity 70 and regen 2.5.
        float[] speed = { 7, 9, 5, 6, 7, 9, 10, 4 }, capacity = { 50, 30, 70, 55, 70, 40, 60, 100 }, regen = { 2, 1, 2.5f, 2, 2.5f, 1.5f, 1, 2.5f };
        // The index overload of Select pairs each name with the same position in the three arrays.
        game.ShipPrefabs = ShipNames.Select((n, i) => ShipPrefab(n, speed[i], capacity[i], regen[i], explosion)).ToArray();
        // The plain laser is shared by the Basic, Rapid, Shot and Shuriken cannons.
        var laser = Laser<Laser>("Laser", 0.5f, 0.1f);
        // There are eight cannons, as many as ShipNames. Only the Package laser is built as a
        // trigger.
        game.WeaponPrefabs = new[]
        {
            Cannon<LaserCannonStandard>("Basic Blaster", laser), Cannon<LaserCannonVariable>("Rapid Blaster", laser),
            Cannon<LaserCannonStandard>("Big Blaster", Laser<Laser>("Big Laser", 1, 0.5f)),
            Cannon<LaserCannonStandard>("Bubble Blaster", Laser<LaserBubble>("Bubble", 0.3f, 0.3f)),
            Cannon<LaserCannonStandard>("Spike Blaster", Laser<LaserPierce>("Spike", 0.5f, 0.1f)),
            Cannon<LaserCannonShot>("Shot Blaster", laser), Cannon<LaserCannonSplit>("Shuriken", laser),
            Cannon<LaserCannonStandard>("Package", Laser<LaserDelivery>("Parcel", 0.5f, 0.5f, true))
        };
        // The ground grid and the two line renderers only receive renderers here. They get no
        // material.
        game.GroundGridRenderer = Make("GroundGrid").AddComponent<MeshRenderer>();
        game.GroundLineRenderer = Make("GroundLine").AddComponent<SpriteRenderer>();
        game.SkyLineRenderer = Make("SkyLine").AddComponent<SpriteRenderer>();
        game.MenuPanel = Panel("MenuPanel");
        game.FinishedPanel = Panel("FinishedPanel");
        game.ShareButton = Make("ShareButton", parent: game.FinishedPanel);
        game.PauseButton = Make("PauseButton");
        game.EnergySlider = Slider("Energy");
        game.ScoreText = Label("Score");
        game.TimeCompletedValueText = Label("TimeCompleted", game.FinishedPanel);
        game.CoresCollectedValueText = Label("CoresCollected", game.FinishedPanel);
        game.LivesRemainingValueText = Label("LivesRemaining", game.FinishedPanel);
        game.FinalScoreValueText = Label("FinalScore", game.FinishedPanel);
        game.MedalImage = Make("Medal", parent: game.FinishedPanel).AddComponent<Image>();

        Make("PlayerSpawn", "PlayerSpawn");
        var camera = Camera();
        camera.AddComponent<CameraSlide>();
        camera.AddComponent<GLGrid>().aMaterial = new Material("Grid");
        camera.AddComponent<LineDrawer>().mat = new Material("Line");
        Make("Grid").AddComponent<Grid>().aMaterial = new Material("Ridge");
        // The loop runs twice, building the bottom background with the Ground materials and the
        // top one with the Sky materials. Each gets a changer.
        foreach (var bottom in new[] { true, false })
        {
            var changer = Background(bottom ? "Bottom Background" : "Top Background").gameObject.AddComponent<BackgroupColorChanger>();
            changer.Bottom = bottom;
            changer.Materials = Materials(bottom ? "Ground" : "Sky");
        }
        var jukebox = Make("JukeBox");
        jukebox.AddComponent<AudioSource>();
        jukebox.AddComponent<JukeBox>().TrackList = new[] { "Track 1", "Track 2", "Track 3" }.Select(n => new AudioClip { name = n }).ToArray();
        // These are solid strips 1 tall, centred at y -5.5 and 5.5. They cover y -6 to -5 and 5 to
        // 6, which leaves the band between them for flight.
        Collider(Make("Ground", "GroundOrSky", y: -5.5f), 100000, 1);
        Collider(Make("Sky", "GroundOrSky", y: 5.5f), 100000, 1);

        // The section prefabs are blank placeholders, so the scene holds one spawn of each kind and a gate.
        Make("EnemySpawn", "EnemySpawn", x: 20).AddComponent<EnemySpawn>().myType = EnemyType.Turret;
        Make("ObstacleSpawn", "ObstacleSpawn", x: 40, y: 3).AddComponent<ObstacleSpawn>().myType = ObstacleType.Block;
        Collider(Make("Gate", x: 8), 1, 4, true).AddComponent<GateTrigger>();
    }

    /// <summary>
    /// Each line is a trigger 1 wide and 12 tall, placed at x relative to the finish object.
    /// </summary>
    static void FinishLine(GameObject finish, string name, float x, bool firstHit) =>
        Collider(Make(name, parent: finish, x: x), 1, 12, true).AddComponent<FinishLine>().FirstHit = firstHit;

    /// <summary>
    /// Every enemy is a solid 1 by 1 box tagged Enemy and named after its type. Its script gets the
    /// explosion and core-drop prefabs.
    /// </summary>
    static GameObject Enemy<T>(EnemyType type, GameObject explosion, GameObject core) where T : Enemy
    {
        var enemy = Make(type.ToString(), "Enemy");
        var script = enemy.AddComponent<T>();
        script.PrefabExplosion = explosion;
        script.PrefabCoreDrop = core;
        return Host.Prefab(Collider(enemy, 1, 1));
    }

    /// <summary>
    /// The ship is tagged Player and carries its stats from the parallel arrays.
    /// </summary>
    static GameObject ShipPrefab(string name, float speed, float capacity, float regen, GameObject explosion)
    {
        var ship = Make(name, "Player");
        var script = ship.AddComponent<Ship>();
        script.Speed = speed;
        script.MaxEnergyCapacity = capacity;
        script.EnergyRegen = regen;
        script.PrefabExplosion = explosion;
        // The weapon mount sits 0.75 ahead of the ship's centre.
        script.WeaponPlacement = Make("WeaponPlacement", parent: ship, x: 0.75f);
        // Ship.Update sets its velocity through GetComponent<Rigidbody2D>, so a ship prefab
        // without this body would fail there.
        ship.AddComponent<Rigidbody2D>();
        Collider(ship, 1, 1);
        var trail = Make("Trail", parent: ship);
        trail.AddComponent<TrailRenderer>();
        trail.AddComponent<Assign2dLayer>().AssigningTo = AssignTo.Trail_Renderer;
        return Host.Prefab(ship);
    }

    static GameObject Laser<T>(string name, float width, float height, bool trigger = false) where T : Laser
    {
        var laser = Make(name, "Laser");
        // Every laser built here targets enemies.
        laser.AddComponent<T>().TargetGroup = WeaponTarget.Enemy;
        laser.AddComponent<Rigidbody2D>();
        return Host.Prefab(Collider(laser, width, height, trigger));
    }

    static GameObject Cannon<T>(string name, GameObject laser) where T : Weapon
    {
        var cannon = Make(name);
        // The field is set by reflection, using the name Laser on T. If T has no public field of
        // that name, GetField returns null and this line throws.
        typeof(T).GetField("Laser").SetValue(cannon.AddComponent<T>(), laser);
        return Host.Prefab(cannon);
    }

    static void Creator()
    {
        // The editor scene holds only the LevelCreator with its art filled in and a camera.
        var editor = Make("LevelCreator");
        editor.AddComponent<AudioSource>();
        var creator = Art(editor.AddComponent<LevelCreator>());
        creator.MaxEnemyAssets = 47;
        creator.MaxObjectAssets = 33;
        Camera();
    }

    /// <summary>
    /// Tag defaults to "Untagged". A null parent leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name) { tag = tag };
        // The parent is set before localPosition, so x and y are relative to the parent when one
        // is given.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Panel(string name)
    {
        var panel = Make(name);
        panel.SetActive(false);
        return panel;
    }

    static Text Label(string name, GameObject parent = null) => Make(name, parent: parent).AddComponent<Text>();

    static Slider Slider(string name) => Make(name).AddComponent<Slider>();

    static Sprite Sprite(string name) => new Sprite { name = name };

    /// <summary>
    /// Returns the same GameObject, so the call can be wrapped in Host.Prefab or chained with
    /// AddComponent.
    /// </summary>
    static GameObject Collider(GameObject go, float width, float height, bool trigger = false)
    {
        var collider = go.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return go;
    }

    static GameObject Camera()
    {
        var camera = Make("Main Camera", "MainCamera");
        // The camera sits at z -10, behind the scene objects at z 0.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    static Renderer Background(string name)
    {
        var renderer = Make(name).AddComponent<MeshRenderer>();
        renderer.material = new Material(name);
        return renderer;
    }

    /// <summary>
    /// Gives five blank materials. For example, "Sky" yields "Sky 1" through "Sky 5".
    /// </summary>
    static Material[] Materials(string name) => Enumerable.Range(1, 5).Select(i => new Material(name + " " + i)).ToArray();

    /// <summary>Blank art for every texture, style and sprite field that a script leaves to the scene.</summary>
    static T Art<T>(T script)
    {
        // Only public fields of T are visited, where T is the static type of the argument. Only
        // fields of exactly Texture2D, Sprite or GUIStyle are set, so other field types stay as
        // they are.
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(Texture2D))
                field.SetValue(script, new Texture2D(1, 1) { name = field.Name });
            else if (field.FieldType == typeof(Sprite))
                field.SetValue(script, Sprite(field.Name));
            else if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle());
        }
        return script;
    }
}
