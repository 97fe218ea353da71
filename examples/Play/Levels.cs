// The host's part of the levels: for each level name the game loads, a builder that creates the
// objects the level holds, with the game's own scripts on them and a blank placeholder wherever art
// would be. Prefabs are objects kept inactive; the arena's are rebuilt with each arena.
using UnityEngine;

/// <summary>
/// Register pairs each level name with a builder. Arena fills the static prefab and object fields
/// below, so those fields only hold anything once an arena has been built, and then they hold the
/// objects of the arena built last.
/// </summary>
public static class Levels
{
    public const string Boot = "Boot";
    /// <summary>
    /// All eight arena names share the one Arena builder, so every arena gets the same flat
    /// terrain, HUD and prefabs.
    /// </summary>
    public static readonly string[] Arenas = { "AlpineLevel", "SnowLevel", "CanyonLevel", "MonolithLevel", "FaultlineLevel", "LavaLevel", "MoonLevel", "RingLevel" };
    /// <summary>
    /// The terrain spans this length along both x and z, centred on the origin: 260 gives -130 to
    /// 130.
    /// </summary>
    public const float ArenaSize = 260f;

    // The last arena's prefabs and objects.
    public static GameObject PlayerPrefab, PlayerProjectile, CpuPrefab, CpuProjectile, Explosion, Smoke, Shield, Dropship;
    public static GameObject HealthBunker, NukeBunker, BonusBunker, ShieldBunker, Terrain, GameLogic;

    public static void Register()
    {
        Engine.RegisterLevel(Boot, BootLevel);
        // These levels get an empty builder, so loading them creates no objects here.
        Engine.RegisterLevel("Demo_Intro", () => { });
        Engine.RegisterLevel("GameStart", GameStart);
        // Each arena name maps to the same Arena method.
        foreach (string arena in Arenas) Engine.RegisterLevel(arena, Arena);
        Engine.RegisterLevel("GameScore", GameScore);
        // One-object levels: each builder makes a named object and gives it the screen's script.
        Engine.RegisterLevel("OutOfTime", () => Make("TimeOut").AddComponent<TimeOutScreen>());
        Engine.RegisterLevel("GameYouWon", GameYouWon);
        Engine.RegisterLevel("HighScores", HighScores);
        Engine.RegisterLevel("HsNo", () => Make("BackToStart").AddComponent<BackToStart>());
        Engine.RegisterLevel("HSChecking", () => { });
        Engine.RegisterLevel("GameQuit", () => { Make("Quit").AddComponent<Quit>(); Make("Yes").AddComponent<YesButton>(); });
        Engine.RegisterLevel("BombdropSkirmish", () => { });
        Engine.RegisterLevel("HighScore_Credits", () => { });
    }

    // Boot: the GameManager (kept across levels, with its music) and SetUpGoTo.
    static void BootLevel()
    {
        BuildGameManager();
        Make("SetUp").AddComponent<SetUpGoTo>();
    }
    /// <summary>
    /// The two audio objects are made children of the GameManager object, so they go wherever it
    /// goes. The manager is returned so a caller can reach it directly.
    /// </summary>
    public static GameManager BuildGameManager()
    {
        GameObject go = Make("GameManager");
        var gm = go.AddComponent<GameManager>();
        gm.GameAudio = Make("GameAudio", go);
        // The clip is a blank AudioClip carrying only a name; the same holds for the menu clip two
        // lines below.
        gm.GameAudio.AddComponent<AudioSource>().clip = new AudioClip { name = "game music" };
        gm.MenuAudio = Make("MenuAudio", go);
        gm.MenuAudio.AddComponent<AudioSource>().clip = new AudioClip { name = "menu music" };
        return gm;
    }

    /// <summary>
    /// The start button is given the background object and a blank "loading" texture to work with.
    /// </summary>
    static void GameStart()
    {
        GameObject background = Make("GUIBackground");
        Tex(background);
        GameObject start = Make("StartButton");
        Tex(start);
        var button = start.AddComponent<StartButton>();
        button.GUIBackground = background;
        button.loadingText = new Texture2D(1, 1) { name = "loading" };
    }

    /// <summary>
    /// The build order matters. Explosion must exist before Projectile reads its transform. Shield
    /// must exist before PlayerTurret, Smoke before CpuTurret and DropshipPrefab, and both
    /// projectiles before the turrets. CpuPrefab must exist before DropshipPrefab, which copies its
    /// transform.
    /// </summary>
    static void Arena()
    {
        Explosion = Prefab("explosion");
        Smoke = Prefab("smoke");
        Shield = Prefab("shield");
        PlayerProjectile = Projectile("projectile");
        CpuProjectile = Projectile("cpuProjectile");
        PlayerPrefab = PlayerTurret();
        CpuPrefab = CpuTurret();
        Dropship = DropshipPrefab();
        // This closes the loop between CPU turret and dropship. It can only be set once both
        // prefabs exist, since DropshipPrefab reads CpuPrefab.
        CpuPrefab.GetComponent<CPUTowerGameLogic>().dropshipPrefab = Dropship.transform;
        HealthBunker = Bunker("healthBunker");
        NukeBunker = Bunker("nukeBunker");
        BonusBunker = Bunker("bonusBunker");
        ShieldBunker = Bunker("shieldBunker");

        // HUD objects, found by name.
        GameObject timer = Make("timer");
        // Tex adds the GUITexture and returns its blank texture, so the texture set and the
        // GUITexture share one texture.
        timer.AddComponent<TimerTextureSet>().texture = Tex(timer);
        GameObject scores = Make("ScoreDisplay");
        // The five digits are named score_counter1 to score_counter5 under ScoreDisplay; Program
        // reads them by the path "ScoreDisplay/score_counter" + i.
        for (int i = 1; i <= 5; i++) { GameObject d = Make("score_counter" + i, scores); d.AddComponent<ScoreTextureSet>().texture = Tex(d); }
        GameObject gui = Make("GUI");
        GameObject velocity = Make("velocity", gui);
        velocity.AddComponent<VelocityTextureSet>().texture = Tex(velocity);
        GameObject health = Make("playerHealth", gui);
        health.AddComponent<HealthTextureSet>().texture = Tex(health);
        // Two separate noise cameras are made. Both are later handed to prepareGameArena, and the
        // first also goes to GameState.
        GameObject noise = Make("noiseCamera", gui), noise2 = Make("noiseCamera2", gui);
        noise.AddComponent<Camera>(); noise2.AddComponent<Camera>();
        GameObject help = Make("onlineHelp", gui);
        // The help text starts hidden.
        help.AddComponent<GUIText>().enabled = false;
        GameObject smudge = Make("barrelSmudgeGUI", gui);
        Tex(smudge);
        var sm = smudge.AddComponent<SetSmudge>();
        // There are eleven smudge textures, cameraSmudge0 to cameraSmudge10. The loop bound is
        // inclusive, so the array needs 11 slots.
        Texture2D[] smudges = new Texture2D[11];
        for (int i = 0; i <= 10; i++) smudges[i] = new Texture2D(1, 1) { name = "cameraSmudge" + i };
        sm.cameraSmudge0 = smudges[0]; sm.cameraSmudge1 = smudges[1]; sm.cameraSmudge2 = smudges[2]; sm.cameraSmudge3 = smudges[3];
        sm.cameraSmudge4 = smudges[4]; sm.cameraSmudge5 = smudges[5]; sm.cameraSmudge6 = smudges[6]; sm.cameraSmudge7 = smudges[7];
        sm.cameraSmudge8 = smudges[8]; sm.cameraSmudge9 = smudges[9]; sm.cameraSmudge10 = smudges[10];
        GameObject bonus = Make("BonusDisplay");
        // Each icon becomes a child of BonusDisplay carrying a GUITexture whose texture has the
        // icon's name.
        foreach (string icon in new[] { "Health", "MegaBlast", "Radar", "Shields", "StoreRotation" }) Tex(Make(icon, bonus));
        GameObject pano = Make("MainPanoCamera");
        pano.AddComponent<Camera>();
        Make("Escape").AddComponent<ExitGameBackToStartScreen>();
        // The Airfield object is created inline as the parent; only its BlackHole child is built
        // under it.
        Make("BlackHole", Make("Airfield")); // the dropships' airfield (SendDropship.drop)

        // The round's logic and its HUD texts.
        GameLogic = Make("GameLogic");
        // The HUD texts are made under GUI, so they can be found by paths such as "GUI/wind", as
        // Program does.
        var state = GameLogic.AddComponent<GameState>();
        state.HUDwind = Make("wind", gui).AddComponent<GUIText>();
        state.HUDangle = Make("angle", gui).AddComponent<GUIText>();
        state.HUDkills = Make("kills", gui).AddComponent<GUIText>();
        GameObject difficulty = Make("difficulty", gui);
        Tex(difficulty);
        // guiTexture is only non-null here because Tex added a GUITexture on the line above. The
        // same holds for GameOver below.
        state.HUDdifficulty = difficulty.guiTexture;
        state.beginner2DTexture = new Texture2D(1, 1) { name = "beginner" };
        state.advance2DTexture = new Texture2D(1, 1) { name = "advance" };
        state.expert2DTexture = new Texture2D(1, 1) { name = "expert" };
        GameObject gameOver = Make("GameOver", gui);
        Tex(gameOver);
        state.GameOver = gameOver.transform;
        state.noiseCam = noise.camera;

        // The terrain: a flat grid mesh, its collider, and the arena set-up.
        Terrain = Make("GameTerrain");
        var mesh = new Mesh { name = "terrain" };
        // This is the number of grid points per side at 10-unit spacing: 260 / 10 + 1 = 27, so 729
        // vertices in all.
        int n = (int)(ArenaSize / 10) + 1;
        var vertices = new Vector3[n * n];
        // Vertices are stored row by row at index x * n + z. For example, x = 0 gives -130 and x =
        // 26 gives 260 - 130 = 130, matching ArenaSize / 2 on each side.
        for (int x = 0; x < n; x++) for (int z = 0; z < n; z++) vertices[x * n + z] = new Vector3(x * 10 - ArenaSize / 2, 0, z * 10 - ArenaSize / 2);
        mesh.vertices = vertices;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        Terrain.AddComponent<MeshFilter>().mesh = mesh;
        // The filter and the collider share the same Mesh instance.
        Terrain.AddComponent<MeshCollider>().sharedMesh = mesh;
        Terrain.AddComponent<TerrainGameLogic>();
        var arena = Terrain.AddComponent<prepareGameArena>();
        arena.pull = 0;
        // All four player slots get the one player prefab, and the next line does the same for the
        // four CPU slots.
        arena.playerPrefab1 = arena.playerPrefab2 = arena.playerPrefab3 = arena.playerPrefab4 = PlayerPrefab.transform;
        arena.cpuPrefab1 = arena.cpuPrefab2 = arena.cpuPrefab3 = arena.cpuPrefab4 = CpuPrefab.transform;
        arena.bunkerHealth = HealthBunker.transform;
        arena.bunkerNuke = NukeBunker.transform;
        arena.bunkerBonus = BonusBunker.transform;
        arena.shieldBonus = ShieldBunker.transform;
        arena.GameLogicController = GameLogic;
        arena.MainPanoCamera = pano;
        arena.NoiseCamera = noise;
        arena.NoiseCamera2 = noise2;
    }

    // The player's turret: body (heading, armour), barrel (pitch), muzzle (firing), camera.
    static GameObject PlayerTurret()
    {
        // Prefab leaves the turret inactive. The tag marks it as the player's turret, which the
        // CPU turret does not get.
        GameObject root = Prefab("playerTurret");
        root.tag = "player_turret";
        // The box is 3 tall and centred 1.5 up, so its bottom sits at the object's origin.
        Box(root, new Vector3(4, 3, 4), new Vector3(0, 1.5f, 0));
        root.AddComponent<TurretRotate>();
        var logic = root.AddComponent<TurretGameLogic>();
        logic.playerShield = Shield.transform;
        root.AddComponent<MeshRenderer>(); // its skin, by the armour left (ChangeTexture)
        // There are six skins: normal and snow, each at full, 30 and 70 armour.
        logic.NormalTex = Skin("normal"); logic.NormalTex30 = Skin("normal30"); logic.NormalTex70 = Skin("normal70");
        logic.SnowTex = Skin("snow"); logic.SnowTex30 = Skin("snow30"); logic.SnowTex70 = Skin("snow70");
        // The barrel sits 2.5 above the body. The muzzle below is placed 3 forward in the barrel's
        // local space, so it follows the barrel's pitch.
        GameObject barrel = Make("barrel", root, new Vector3(0, 2.5f, 0));
        barrel.tag = "player_barrel";
        barrel.AddComponent<MeshRenderer>();
        barrel.AddComponent<BarrelPitch>();
        GameObject muzzle = Make("shootFrom", barrel, new Vector3(0, 0, 3));
        var fire = muzzle.AddComponent<FireProjectile>();
        // FireProjectile gets the player projectile's Rigidbody, which Projectile adds to it.
        fire.projectile = PlayerProjectile.GetComponent<Rigidbody>();
        fire.nukeSound = muzzle.AddComponent<AudioSource>();
        fire.nukeEnabled = new AudioClip { name = "nukeEnabled" };
        fire.nukeDeployed = new AudioClip { name = "nukeDeployed" };
        // The barrel's renderer exists because a MeshRenderer was added to the barrel above.
        fire.redLightBlink = barrel.renderer;
        GameObject cam = Make("turretCamera", root, new Vector3(0, 1.6f, -6));
        // The turret camera is tagged MainCamera.
        cam.tag = "MainCamera";
        logic.myCamera = cam.AddComponent<Camera>();
        cam.AddComponent<CameraShake>();
        cam.AddComponent<PanoCamAdjust>();
        cam.AddComponent<FogSelector>();
        return root;
    }

    // A CPU turret: body (armour, AI) with a turning head and barrel, and a smoke point.
    static GameObject CpuTurret()
    {
        GameObject root = Prefab("cpuTurret");
        // The body box is 2 tall, centred 1 up, so it rests on the origin like the player's.
        Box(root, new Vector3(4, 2, 4), new Vector3(0, 1, 0));
        var logic = root.AddComponent<CPUTowerGameLogic>();
        logic.smokerPrefab = Smoke.transform;
        root.AddComponent<MeshRenderer>();
        logic.NormalTex = Skin("normal"); logic.NormalTex30 = Skin("normal30"); logic.NormalTex70 = Skin("normal70");
        logic.SnowTex = Skin("snow"); logic.SnowTex30 = Skin("snow30"); logic.SnowTex70 = Skin("snow70");
        // The head is placed 2.5 up with a 3x1x3 box centred on itself. The barrel, a child of the
        // head, is 2 forward, so it turns with the head.
        GameObject head = Make("turret", root, new Vector3(0, 2.5f, 0));
        Box(head, new Vector3(3, 1, 3), Vector3.zero);
        GameObject barrel = Make("barrel", head, new Vector3(0, 0, 2));
        Box(barrel, new Vector3(0.5f, 0.5f, 2), Vector3.zero);
        Make("smoker", root, new Vector3(0, 3, 0));
        var ai = root.AddComponent<CPUTurretAI>();
        ai.turretHead = head;
        ai.projectile = CpuProjectile;
        ai.shotDelay = 5;
        ai.stopRange = 20;
        ai.turretMovementSpeed = 2;
        // This must match the terrain object's name set in Arena, "GameTerrain".
        ai.objectToTrackName = "GameTerrain";
        return root;
    }

    /// <summary>
    /// Both player and CPU projectiles are built here. They differ only by name and share the same
    /// explosion for all three hit kinds.
    /// </summary>
    static GameObject Projectile(string name)
    {
        GameObject go = Prefab(name);
        go.AddComponent<Rigidbody>();
        go.AddComponent<SphereCollider>().radius = 0.25f;
        var explode = go.AddComponent<CPUExplode>();
        explode.explosionPlayerPrefab = explode.explosionEnemyPrefab = explode.explosionLandSeaPrefab = Explosion.transform;
        go.AddComponent<CPUProjectileGameLogic>();
        return go;
    }

    /// <summary>
    /// The dropship model is a second inactive prefab, made as a separate object rather than under
    /// the dropship.
    /// </summary>
    static GameObject DropshipPrefab()
    {
        GameObject go = Prefab("dropship");
        var send = go.AddComponent<SendDropship>();
        send.cpuPrefab1 = send.cpuPrefab2 = send.cpuPrefab3 = send.cpuPrefab4 = CpuPrefab.transform;
        send.Dropship = Prefab("dropshipModel");
        send.sp = Smoke.transform;
        return go;
    }

    static GameObject Bunker(string name)
    {
        GameObject go = Prefab(name);
        // Each bunker is a 3x2x3 box resting on its origin.
        Box(go, new Vector3(3, 2, 3), new Vector3(0, 1, 0));
        return go;
    }

    static void GameScore()
    {
        GameObject background = Make("GUIBackground");
        Tex(background);
        GameObject name = Make("PlayersName");
        name.AddComponent<GUIText>();
        name.AddComponent<TypingInName>();
        GameObject dialog = Make("NameDialog");
        Tex(dialog);
        // The name dialog's GUITexture starts hidden.
        dialog.guiTexture.enabled = false;
        GameObject play = Make("PlayButton");
        Tex(play);
        var p = play.AddComponent<ScorePlayButton>();
        // name.guiText is the GUIText added above. The play and back buttons share the same name
        // field and dialog.
        p.GUIBackground = background; p.PlayersName = name.guiText; p.dialog = dialog;
        p.loadingText = new Texture2D(1, 1) { name = "loading" };
        GameObject back = Make("BackButton");
        Tex(back);
        var b = back.AddComponent<ScoreBackButton>();
        b.PlayersName = name.guiText; b.dialog = dialog;
    }

    static void GameYouWon()
    {
        GameObject go = Make("LastTowerStanding");
        go.AddComponent<AudioSource>();
        var won = go.AddComponent<LastTowerStanding>();
        won.GT = go.AddComponent<GUIText>();
    }

    static void HighScores()
    {
        Make("HighScores").AddComponent<GUIText>();
        Make("PlayerStats").AddComponent<GUIText>();
        GameObject top = Make("TopScores");
        top.AddComponent<GUIText>();
        // TopScores carries both its GUIText and the script that fills it.
        top.AddComponent<gettingScores>();
        GameObject posted = Make("PostedScore"); // the server's answer to the round's post
        posted.AddComponent<GUIText>();
        posted.AddComponent<SendHS>();
        GameObject title = Make("Title"); // blinks its own text while the lists load
        title.AddComponent<GUIText>();
        title.AddComponent<DisplayHighScores>();
        title.AddComponent<DisplayPlayerStats>();
        GameObject back = Make("BackButton");
        Tex(back);
        back.AddComponent<BackButtonHS>();
    }

    // Helpers: an object (under a parent, at a local position), an inactive prefab, a box collider,
    // a blank skin, a GUITexture with a blank texture.
    public static GameObject Make(string name, GameObject parent = null, Vector3 local = default(Vector3))
    {
        // Without a parent, the local argument is ignored.
        var go = new GameObject(name);
        // The local position and rotation are set after parenting, so they are relative to the
        // parent; rotation is reset to identity.
        if (parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = local; go.transform.localRotation = Quaternion.identity; }
        return go;
    }
    static GameObject Prefab(string name)
    {
        GameObject go = Make(name);
        // The object is marked inactive. Every object built through Prefab gets this.
        go.active = false;
        return go;
    }
    static void Box(GameObject go, Vector3 size, Vector3 center)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
    }
    /// <summary>
    /// Skins are 1x1 textures carrying only the given name.
    /// </summary>
    static Texture2D Skin(string name) { return new Texture2D(1, 1) { name = name }; }
    static Texture2D Tex(GameObject go)
    {
        // The texture takes the object's name. This is why the HUD textures can be told apart by
        // name.
        var tex = new Texture2D(1, 1) { name = go.name };
        go.AddComponent<GUITexture>().texture = tex;
        return tex;
    }
}
