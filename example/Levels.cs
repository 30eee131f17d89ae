// The game's two levels, built from its own behaviours with their fields wired as the Unity scenes
// would wire them: level 0, the menu, and level 3, the game. Art is left out (nothing is drawn).
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Order matters: index i sets each kind's position and the numbered game_manager fields it
    /// fills, and Program walks this same array. Each name, capitalised, must also match a
    /// gem_behavior PickupType field and a Pedestal_ tag.
    /// </summary>
    public static readonly string[] Kinds = { "diamond", "circle", "square", "star" };

    /// <summary>
    /// AddComponent(Type) returns a plain Component, so the cast hands the caller the typed
    /// reference, which lets the builders below wire fields in one line.
    /// </summary>
    public static T Add<T>(this GameObject owner) where T : Component => (T) owner.AddComponent(typeof(T));

    public static GameObject Make(string name, Vector3 position, Transform parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.position = position;
        made.transform.parent = parent;
        // Activity is set after position and parent, so an object made with active false is
        // already inactive before any component is added to it.
        made.SetActive(active);
        return made;
    }

    /// <summary>Host.LevelLoader: builds level 0 or 3.</summary>
    public static void Build(int level)
    {
        // Any other level number builds nothing, so level 1, which the tutorial button loads,
        // comes up empty apart from objects kept across loads.
        if (level == 0) BuildMenu();
        if (level == 3) BuildGame();
    }

    /// <summary>The main camera with the level fade, loading 2 seconds after fadeOut.</summary>
    public static GameObject MainCamera(Vector3 position)
    {
        var camera = Make("Main Camera", position);
        camera.tag = "MainCamera";
        camera.Add<Camera>();
        camera.Add<load_level_fade>().loadLevelInSeconds = 2;
        return camera;
    }

    static GameObject Label(string name, bool active = true)
    {
        var label = Make(name, new Vector3(0.5f, 0.5f, 0), null, active);
        // The shown text starts as the object's name with underscores as spaces, so high_score
        // reads "high score" until a behaviour writes over it.
        label.Add<GUIText>().text = name.Replace('_', ' ');
        return label;
    }

    static GameObject Button(string name, int level)
    {
        // Buttons sit at (0.5, 0.3), below the labels' centre, and start inactive.
        var button = Make(name, new Vector3(0.5f, 0.3f, 0), null, false);
        button.Add<AudioSource>();
        button.Add<gui_button_load_level>().LoadLevelNumber = level;
        return button;
    }

    static void BuildMenu()
    {
        MainCamera(new Vector3(0, 1, -10));
        var menu = Label("high_score").Add<prefs_read_high_score>();
        menu.PlayTutorialButton = Button("tutorial_button", 1);
        menu.PlayGameButton = Button("play_button", 3);
        var music = Make("Music", new Vector3(0, 0, 0));
        music.tag = "Music";
        music.Add<AudioSource>();
        music.Add<dont_destroy>().IsMusicObject = true;
        var services = Make("services", new Vector3(0, 0, 0));
        services.Add<GoogleLogin>();
        services.Add<SocialReport>();
        services.Add<UpsightInit>();
        services.Add<unity_ads_init>();
        services.Add<unity_ads_call_ad>();
    }

    static void BuildGame()
    {
        // The box is 100 by 1 by 100 and centred at y -0.5, so its top face lies at y 0, the
        // height where the player and the enemy are placed.
        Make("ground", new Vector3(0, -0.5f, 0)).Add<BoxCollider>().size = new Vector3(100, 1, 100);
        var player = Make("Player", new Vector3(0, 0, 0));
        player.tag = "Player";
        player.Add<BoxCollider>();
        player.Add<AudioSource>();
        // The marker sits 0.01 above the ground's top face.
        var marker = Make("Marker", new Vector3(0, 0.01f, 0));
        // The death replacement is an inactive child of the player at the same spot. It serves
        // both as npc_character_dead_replace's object and as the controller's
        // EnableChildDeathCObject.
        var dead = Make("player_dead", player.transform.position, player.transform, false);
        dead.Add<npc_character_dead_replace>().ParentObject = player;
        var controller = player.Add<controller_player>();
        controller.WalkSpeed = 0.1f;
        controller.MarkerTarget = marker.transform;
        controller.DisableChildMeshObject = Make("player_mesh", player.transform.position, player.transform);
        controller.EnableChildDeathCObject = dead;
        player.Add<player_animator_mecanim>().AnimState = player.Add<Animator>();
        var pointer = marker.Add<marker_behavior>();
        pointer.ClickButton = KeyCode.Mouse0;
        pointer.TargetSpeed = 5;
        pointer.PlayerObject = player;

        var camera = MainCamera(new Vector3(20, 25, -20));
        // Looking along the negative of the camera's own position aims it at the origin, so from
        // (20, 25, -20) it looks down across the arena diagonally.
        camera.transform.rotation = Quaternion.LookRotation(new Vector3(-20, -25, 20), Vector3.up);
        camera.Add<camera_follow_player>().PlayerObject = player;

        var manager = Make("game_manager", new Vector3(0, 0, 0)).Add<game_manager>();
        manager.GuiObjectYouAreDead = Label("you_are_dead", false);
        manager.GuiObjectNewHighScore = Label("new_high_score", false);
        manager.PedestalResetParticleParent = Make("pedestal_particles", new Vector3(0, 0, 0), null, false);
        // Worked example: i 0 (diamond) puts the spawner at (-15, 5.39, 15) and the pedestal at
        // (-15, 0, -15). i 3 (star) puts them at x 15, so the four kinds are 10 apart along x.
        for (var i = 0; i < 4; i++)
        {
            var kind = Kinds[i];
            // The first letter is upper-cased, so diamond becomes Diamond, for the tag and the
            // reflected field name.
            var Kind = char.ToUpper(kind[0]) + kind.Substring(1);
            var spawner = Make("spawn_" + kind, new Vector3(10 * i - 15, 5.393668f, 15));
            spawner.Add<round_start_new_placement>();
            for (var n = 1; n <= 9; n++)
                Make("spawn_placement_" + kind + "_" + n, new Vector3(5 * n - 25, 5.393668f, 10 * i - 15));
            var pedestal = Make("pedestal_" + kind, new Vector3(10 * i - 15, 0, -15));
            pedestal.tag = "Pedestal_" + Kind;
            pedestal.Add<BoxCollider>();
            // The gem is a child of its spawner, 7.4083 high, about 2 above the spawner itself.
            var gem = Make("gem_" + kind, new Vector3(10 * i - 15, 7.4083f, 15), spawner.transform);
            gem.Add<BoxCollider>();
            gem.Add<AudioSource>();
            var pickup = gem.Add<gem_behavior>();
            // GetField returns null for a name with no such public field, so a kind without a
            // matching PickupType field makes SetValue throw and stops the build.
            typeof(gem_behavior).GetField("PickupType" + Kind).SetValue(pickup, true);
            pickup.ParentObject = spawner;
            pickup.ParentTransform = spawner.transform;
            pickup.PickupReturnedLocation = pedestal.transform;
            // The lit pedestal is an inactive child placed exactly on the pedestal.
            pickup.EnablePedestalObject = Make("pedestal_" + kind + "_lit", pedestal.transform.position, pedestal.transform, false);
            pickup.PlayerObject = player;
            pickup.PlayerCenter = player.transform;
            pickup.FollowPlayerDistance = 3;
            // Each particle is parented under pedestal_particles, which was made inactive, so it
            // stays inactive in the hierarchy until that parent is activated.
            var particle = Make("pedestal_particle_" + kind, pedestal.transform.position, manager.PedestalResetParticleParent.transform);
            particle.Add<ParticleSystem>();
            // game_manager's fields are numbered from 1, so kind i fills number i + 1. For
            // example, star at i 3 fills SpawnerObject4, PickupObject4 and
            // PedestalParticle4Object.
            typeof(game_manager).GetField("SpawnerObject" + (i + 1)).SetValue(manager, spawner);
            typeof(game_manager).GetField("PickupObject" + (i + 1)).SetValue(manager, gem);
            typeof(game_manager).GetField("PedestalParticle" + (i + 1) + "Object").SetValue(manager, particle);
        }
        Label("round_label").Add<gui_nonphysical_gui_manager>().UseFadeOut = true;
        Label("rounds_completed").Add<ScoreDraw>();

        // The enemy starts 6 units from the player along x. That is inside the AgroDistance of 8
        // set below and outside the AgroStopDistance of 1.5.
        var enemy = Make("enemy", new Vector3(6, 0, 0));
        enemy.Add<BoxCollider>();
        var npc = enemy.Add<controller_npc>();
        npc.AnimState = enemy.Add<Animator>();
        npc.UseRandomStartState = true;
        npc.PlayerObject = player;
        npc.PlayerTransform = player.transform;
        npc.AgroDistance = 8;
        npc.AgroStopDistance = 1.5f;
        npc.ChaseStopDistance = 20;
        npc.RunSpeed = 4;
        npc.InstantDeathOnAllPickups = false;
        npc.DeadReplaceObject = Make("enemy_dead", enemy.transform.position, enemy.transform, false);
    }
}
