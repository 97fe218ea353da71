// The player's shots, what they hit, the CPU turrets' shots, the player's damage, the dropship.
using System;
using UnityEngine;
using Xunit;

// A demo round started as the game starts it, and the engine's part in a shot: the collision.
static class Round
{
    /// <summary>
    /// One frame of 0.02 s, the step every helper and test advances by.
    /// </summary>
    public const float F = 0.02f;

    /// <summary>
    /// Starts a round the way the menu does: it loads GameStart and clicks its StartButton, with
    /// the opponent count read from the preferences.
    /// </summary>
    public static TurretGameLogic Start(int enemies)
    {
        Engine.Reset();
        Levels.Register();
        GameManager.DEMO = true;
        // These GameManager fields are static and carry over between tests, so each round clears
        // the hit count, shield, game-over flag, escape count and the list of turrets waiting for
        // replacement.
        GameManager.haveHit = 0; GameManager.shieldState = false; GameManager.gameOver = false; GameManager.howManyEscapes = 0;
        GameManager.replaceTurret = new UnityScript.Lang.Array();
        PlayerPrefs.SetInt("Number Of Opponents", enemies);
        Engine.Build(() => Levels.BuildGameManager());
        Application.LoadLevel("GameStart");
        Engine.Step(F);
        GameObject.Find("StartButton").SendMessage("OnMouseDown");
        Engine.Run(3 * F); // the arena loads, is set up, and its turrets start
        // Returns the player's logic component, which tests use to read or set its armour.
        return GameObject.Find("Player").GetComponent<TurretGameLogic>();
    }

    // The Fire button, and the shot once it has left the barrel (null when none did).
    public static GameObject Fire()
    {
        Input.Press("Fire");
        Engine.Step(F);
        Input.Release("Fire");
        Engine.Run(0.8f);
        return GameObject.Find("projectile(Clone)");
    }

    public static void Hit(GameObject shot, Collider target)
    {
        // Builds a Collision with a single contact at the target's centre and an upward normal,
        // and sends OnCollisionEnter straight to the shot. A test therefore chooses what is hit
        // and when, without waiting for the shell to fly there.
        shot.SendMessage("OnCollisionEnter", new Collision { collider = target, contacts = new[] { new ContactPoint { point = target.transform.position, normal = Vector3.up } } });
    }

    /// <summary>
    /// The extra frame lets the hit's effects, such as a destroyed turret, happen before the caller
    /// checks them.
    /// </summary>
    public static void Shoot(Collider target) { Hit(Fire(), target); Engine.Step(F); }

    public static Collider Target(string name, Vector3 at)
    {
        BoxCollider box = null;
        // The tests use the name to set the kind of target: names such as healthBunker(Clone) or
        // dish for bonus targets, and rock for plain ground next to something.
        Engine.Build(() => { box = new GameObject(name).AddComponent<BoxCollider>(); box.transform.position = at; });
        return box;
    }

    public static GameObject CpuShot()
    {
        // Waits at most 1000 frames, 20 seconds of game time at 0.02 s each, for a CPU projectile
        // to appear. It returns null if none does.
        for (int i = 0; i < 1000 && GameObject.Find("cpuProjectile(Clone)") == null; i++) Engine.Step(F);
        return GameObject.Find("cpuProjectile(Clone)");
    }

    /// <summary>
    /// Throws if no object named cpuTurret plus n remains, since GetComponent is then called on
    /// null.
    /// </summary>
    public static CPUTowerGameLogic Cpu(int n) { return GameObject.Find("cpuTurret" + n).GetComponent<CPUTowerGameLogic>(); }
    /// <summary>
    /// timeLeft is converted with Convert.ToSingle so the tests can compare and subtract it as a
    /// float.
    /// </summary>
    public static float TimeLeft { get { return Convert.ToSingle(GameManager.timeLeft); } }
}

public class CombatTests
{
    [Fact]
    public void Fire_LaunchesTheShotFromTheBarrelAtMuzzleVelocityAndMarksItInFlight()
    {
        Round.Start(1);
        // The barrel's shootFrom point gives where the shell should leave and in which direction.
        Transform muzzle = GameObject.Find("Player/barrel/shootFrom").transform;
        Input.Press("Fire"); Engine.Step(Round.F); Input.Release("Fire"); Engine.Run(0.3f);
        GameObject shot = Round.Fire(); // pressed again before the first shell has left: one shot
        Assert.Equal(muzzle.position, shot.transform.position);
        // The launch velocity is 40 along the muzzle's forward axis, checked within a 0.001
        // tolerance.
        Assert.True((shot.rigidbody.velocity - muzzle.forward * 40f).magnitude < 0.001f);
        Assert.True(GameManager.playerProjectileInFlight);
        Assert.Equal(1, GameManager.shotsFired);
        // While the shell is in flight, a further press fires nothing. Only a hit, here on the
        // terrain, clears playerProjectileInFlight and lets the next press count as shot 2.
        Round.Fire();
        Assert.Equal(1, GameManager.shotsFired);
        Round.Hit(shot, Levels.Terrain.collider);
        Assert.False(GameManager.playerProjectileInFlight);
        Assert.NotNull(Round.Fire());
        Assert.Equal(2, GameManager.shotsFired);
    }

    [Fact]
    public void MegaBlastArmsBeforeFiring_Turret3Nudges_Turret1SelfDestructs_ShieldsStopFiring()
    {
        Round.Start(1);
        var fire = GameObject.Find("shootFrom").GetComponent<FireProjectile>();
        // A 0.5 s shot delay makes the armed shot leave late enough that the nuke sound can be
        // checked before shotsFired rises.
        fire.shotDelayTime = 0.5f;
        Input.Press("SetMegaBlast");
        Engine.Run(0.1f); // held for a few frames: one arming
        Input.Release("SetMegaBlast");
        Engine.Run(0.3f);
        Assert.True(fire.nukeSound.isPlaying);
        Assert.Equal(0, GameManager.shotsFired);
        // After 1.6 s in all, the armed shot has left. nukeEnabled is still true, because only the
        // shot's landing spends it.
        Engine.Run(1.2f);
        Assert.Equal(1, GameManager.shotsFired);
        Assert.True(GameManager.nukeEnabled);

        // sel_turret picks the turret type. With 3, one NudgeLeft press lowers the shot's velocity
        // by exactly the barrel's right vector. With 1, ProjectileDestruct removes the shell at
        // once and frees the player to fire.
        GameManager.sel_turret = 3;
        Rigidbody shot = GameObject.Find("projectile(Clone)").rigidbody;
        Vector3 before = shot.velocity;
        Input.Press("NudgeLeft"); Engine.Step(Round.F); Input.Release("NudgeLeft"); Engine.Step(Round.F);
        Assert.True((shot.velocity - (before - fire.transform.right)).magnitude < 0.001f);
        GameManager.sel_turret = 1;
        Input.Press("ProjectileDestruct"); Engine.Step(Round.F); Input.Release("ProjectileDestruct");
        Assert.Null(GameObject.Find("projectile(Clone)"));
        Assert.False(GameManager.playerProjectileInFlight);

        GUITexture icon = GameObject.Find("BonusDisplay/Shields").guiTexture;
        // Hitting a shieldBunker earns a shield, shown as frame 1 of the BonusDisplay icon.
        // Enabling it spends the shield, and while it is up Fire adds no shot, so shotsFired stays
        // at 2 until shieldTime has passed.
        Round.Shoot(Round.Target("shieldBunker(Clone)", new Vector3(0, 50, 0)));
        Assert.True(GameManager.shieldAvailable && icon.texture.frame == 1);
        Input.Press("EnableShields"); Engine.Step(Round.F); Input.Release("EnableShields"); Engine.Step(Round.F);
        Assert.True(GameManager.shieldState);
        Assert.False(GameManager.shieldAvailable || icon.texture.frame == 1);
        Assert.NotNull(GameObject.Find("shield(Clone)"));
        Round.Fire();
        Assert.Equal(2, GameManager.shotsFired);
        Engine.Run(GameManager.shieldTime + 0.1f);
        Assert.False(GameManager.shieldState);
        Assert.Null(GameObject.Find("shield(Clone)"));
        Assert.NotNull(Round.Fire());
    }

    [Fact]
    public void PlayersShotLands_DirectHitDamagesTheCpuTurretAndScores()
    {
        Round.Start(1);
        GameObject shot = Round.Fire();
        // With timeLeft at 100, the direct hit's 10 s bonus reads as 110. The same hit leaves the
        // turret at 66 armour and scores 250.
        GameManager.timeLeft = 100f;
        Round.Hit(shot, Round.Cpu(1).collider);
        Assert.Equal(66, Round.Cpu(1).howMuchArmour);
        Assert.Equal(1, GameManager.directHits);
        Assert.Equal(250, GameManager.gameScore);
        Assert.Equal(110f, Round.TimeLeft);
    }

    [Fact]
    public void EveryBunkerKind_ScoresAndAddsTimeByDifficulty()
    {
        TurretGameLogic player = Round.Start(1);
        // Difficulty 2 sets the table's time bonuses. Armour 50 lets the health bunker's effect
        // show as a return to 100.
        GameManager.sel_diff = 2;
        player.howMuchArmour = 50;
        // Each row gives a target name, then the expected rise in gameScore, scoreBombers,
        // scoreDropships and seconds left for one shot at (0, 50, 0). Bombers and dropships add to
        // their own tallies rather than to gameScore.
        var cases = new (string name, int score, int bombers, int drops, float time)[] {
            ("healthBunker(Clone)", 400, 0, 0, 30), ("nukeBunker(Clone)", 400, 0, 0, 30), ("bonusBunker(Clone)", 5000, 0, 0, 40),
            ("dish", 5000, 0, 0, 40), ("bomber", 0, 4000, 0, 40), ("dropship", 0, 0, 2000, 40), ("shield", 200, 0, 0, 10) };
        foreach (var c in cases)
        {
            int score = GameManager.gameScore, bombers = GameManager.scoreBombers, drops = GameManager.scoreDropships;
            GameObject shot = Round.Fire();
            float time = Round.TimeLeft;
            Round.Hit(shot, Round.Target(c.name, new Vector3(0, 50, 0)));
            Assert.Equal(c.score, GameManager.gameScore - score);
            Assert.Equal(c.bombers, GameManager.scoreBombers - bombers);
            Assert.Equal(c.drops, GameManager.scoreDropships - drops);
            // The time gain is a float, so it is compared to three decimal places.
            Assert.Equal(c.time, Round.TimeLeft - time, 3);
            Engine.Step(Round.F);
        }
        // After the loop, the health bunker has restored full armour, the nuke bunker has given
        // one nuke, and the bomber and dropship count one kill each. The shield row chose the
        // shield sound.
        Assert.Equal(100, player.howMuchArmour);
        Assert.Equal(1, GameManager.nukeAvailable);
        Assert.Equal(1, GameManager.bombersDestroyed);
        Assert.Equal(1, GameManager.dropshipsDestroyed);
        Assert.Equal("shieldAquired", GameManager.playWhichTurretSound);
    }

    [Fact]
    public void BlastRadius_DamagesNearTurretsAndThePlayer_ANukeMissIsSpent()
    {
        TurretGameLogic player = Round.Start(1);
        GameManager.timeLeft = 100f;
        // A rock 3 units from turret 1 takes the shot. The blast costs the turret 10 armour and
        // scores 50 as a radius hit. The same blast 3 units from the player costs the player 10
        // armour and takes the 50 back, leaving 0.
        Round.Shoot(Round.Target("rock", Round.Cpu(1).transform.position + new Vector3(3, 0, 0)));
        Assert.Equal(90, Round.Cpu(1).howMuchArmour);
        Assert.Equal(1, GameManager.radiusblastHits);
        Assert.Equal(50, GameManager.gameScore);
        Round.Shoot(Round.Target("rock", player.transform.position + new Vector3(0, 0, 3)));
        Assert.Equal(90, player.howMuchArmour);
        Assert.Equal(0, GameManager.gameScore);
        GameManager.nukeEnabled = true;
        // A nuke that lands far from everything, at height 500, is still spent and damages
        // nothing.
        Round.Shoot(Round.Target("rock", new Vector3(0, 500, 0)));
        Assert.False(GameManager.nukeEnabled);
        Assert.Equal(90, Round.Cpu(1).howMuchArmour);
    }

    [Fact]
    public void CpuTurret_TracksThePlayerAndFiresEveryShotDelay_ItsHitDamagesThePlayer()
    {
        TurretGameLogic player = Round.Start(1);
        var ai = GameObject.Find("cpuTurret1").GetComponent<CPUTurretAI>();
        // With the default setup, turret 1 waits 6 s between shots and aims at the object named
        // Player.
        Assert.Equal(6f, ai.shotDelay);
        Assert.Equal("Player", ai.objectToTrackName);
        GameObject shot = Round.CpuShot();
        float first = Time.time;
        // The first CPU shot appears between 6.9 and 7.2 s of game time. The next appears about 6
        // s later, one shotDelay.
        Assert.InRange(first, 6.9f, 7.2f);
        Vector3 aim = player.transform.position - ai.turretHead.transform.position, facing = ai.turretHead.transform.forward;
        // The aim is checked in the horizontal plane only, with y dropped from both vectors, so
        // the barrel's pitch does not count. The head must face the player within 1 degree.
        Assert.InRange(Vector3.Angle(new Vector3(aim.x, 0, aim.z), new Vector3(facing.x, 0, facing.z)), 0f, 1f);
        Round.Hit(shot, player.collider);
        // A CPU direct hit at the round's starting difficulty leaves the player at 89 armour.
        Assert.Equal(89, player.howMuchArmour);
        // One frame passes before waiting again, so that CpuShot looks for a new shell rather than
        // the one that just hit.
        Engine.Step(Round.F);
        Assert.NotNull(Round.CpuShot());
        Assert.InRange(Time.time - first, 5.9f, 6.1f);
    }

    [Fact]
    public void CpuTurret_OnlyTheFirstHitOfAShotCounts_ThirdDirectHitDestroysIt()
    {
        Round.Start(2);
        GameObject shot = Round.Fire();
        Round.Hit(shot, Round.Cpu(1).collider);
        // The same shell hitting twice counts once: armour stays at 66 and directHits at 1.
        Round.Hit(shot, Round.Cpu(1).collider);
        Assert.Equal(66, Round.Cpu(1).howMuchArmour);
        Assert.Equal(1, GameManager.directHits);
        Engine.Step(Round.F);
        // Damage changes the hit turret's texture to normal30, while turret 2 still has no main
        // texture.
        Assert.Equal("normal30", Round.Cpu(1).renderer.material.mainTexture.name); // its own skin only
        Assert.Null(Round.Cpu(2).renderer.material.mainTexture);
        // Hits on the child turret and barrel colliders also count against cpuTurret1. Together
        // with the first hit they make three direct hits, which destroy it.
        Round.Shoot(GameObject.Find("cpuTurret1/turret").collider);
        Round.Shoot(GameObject.Find("cpuTurret1/turret/barrel").collider);
        Assert.Null(GameObject.Find("cpuTurret1"));
        // The kill lowers cpuTurrets from 2 to 1 and counts in playerScore and enemiesDestroyed.
        // It leaves smoke, sets the kills text to 1/1-2 and, at this difficulty, brings no
        // dropship.
        Assert.Equal(1, GameManager.cpuTurrets);
        Assert.Equal(1, GameManager.playerScore);
        Assert.Equal(1, GameManager.enemiesDestroyed);
        Assert.Equal(4 * 250 + 500, GameManager.gameScore); // each direct hit's bonus, and the kill
        Assert.NotNull(GameObject.Find("smoke(Clone)"));
        Assert.Equal("1/1-2", GameObject.Find("GUI/kills").guiText.text);
        Assert.Null(GameObject.Find("dropship(Clone)"));
    }

    [Fact]
    public void CpuShot_DriftsWithTheWind_ANukeDirectHitDestroys_ExplodeAIDamagesByDifficulty()
    {
        Round.Start(2);
        // gameWind 6 with xWind 1 and zWind -1 gives the CPU shell a velocity of exactly (0.5, 0,
        // -0.5) one frame later. The wind is then set to 0 so later shots do not drift.
        GameManager.gameWind = 6; GameState.xWind = 1f; GameState.zWind = -1f;
        Rigidbody shot = Round.CpuShot().rigidbody;
        Engine.Step(Round.F);
        Assert.Equal(new Vector3(0.5f, 0, -0.5f), shot.velocity);
        GameManager.gameWind = 0;
        // An armed nuke destroys turret 2 with a single direct hit and is spent by it.
        GameManager.nukeEnabled = true;
        Round.Shoot(Round.Cpu(2).collider);
        Assert.Null(GameObject.Find("cpuTurret2"));
        Assert.False(GameManager.nukeEnabled);

        // At difficulty 3, an explodeAI bomb that hits an object named theprojectile_turret
        // carrying CPUTowerGameLogic leaves it at 20 armour. Both objects are built in one
        // Engine.Build and given a frame before the hit.
        GameManager.sel_diff = 3;
        CPUTowerGameLogic target = null;
        Engine.Build(() =>
        {
            var bomb = new GameObject("bomb").AddComponent<explodeAI>();
            bomb.explosionBombPrefab = Levels.Explosion.transform;
            target = Round.Target("theprojectile_turret", new Vector3(0, 60, 0)).gameObject.AddComponent<CPUTowerGameLogic>();
        });
        Engine.Step(Round.F);
        Round.Hit(GameObject.Find("bomb"), target.collider);
        Assert.Equal(20, target.howMuchArmour);
    }

    [Fact]
    public void PlayerTakesDamage_Armour_Penalty_HealthTexture_CameraShake_Death()
    {
        TurretGameLogic player = Round.Start(2);
        // At difficulty 2, a CPU direct hit leaves the player at 83 armour and costs 50 points.
        // The health display shows frame 83 / 5 + 1 = 17.
        GameManager.sel_diff = 2;
        GameManager.gameScore = 1000;
        Transform cam = GameObject.Find("Player/turretCamera").transform;
        float camY = cam.localPosition.y;
        Round.Hit(Round.CpuShot(), player.collider);
        Assert.Equal(83, player.howMuchArmour);
        Assert.Equal(950, GameManager.gameScore);
        Assert.Equal(83 / 5 + 1, GameObject.Find("GUI/playerHealth").GetComponent<HealthTextureSet>().texture.frame);
        Engine.Step(Round.F);
        // By the next frame the hit has moved the camera's height, which is the shake.
        Assert.NotEqual(camY, cam.localPosition.y);
        // A CPU shell landing 1.5 units beside the player costs another 10 armour, from 83 to 73.
        Round.Hit(Round.CpuShot(), Round.Target("rock", player.transform.position + new Vector3(1.5f, 0, 0)));
        Assert.Equal(73, player.howMuchArmour); // a blast hit beside it
        Engine.Step(Round.F);
        // ApplyDamageToPlayer takes an array, here with 0 and 34. One second later the camera must
        // be back at its height with no roll, so overlapping shakes still end level.
        player.SendMessage("ApplyDamageToPlayer", new UnityScript.Lang.Array(0, 34)); // a second hit while the camera shakes
        Engine.Run(1f);
        Assert.Equal(camY, cam.localPosition.y);
        Assert.Equal(0f, cam.localEulerAngles.z, 3);

        // With 10 armour, a CPU direct hit kills. It chooses the armour warning sound, sets
        // playerDead and turns on the noise and panorama cameras and the help text. A frame later
        // the Player object is gone and the kills text reads 0/1-2.
        player.howMuchArmour = 10;
        Round.Hit(Round.CpuShot(), player.collider);
        Assert.Equal("armorWarning", GameManager.playWhichTurretSound);
        Assert.True(GameManager.playerDead);
        Assert.True(GameObject.Find("GUI/noiseCamera").camera.enabled && GameObject.Find("MainPanoCamera").camera.enabled);
        Assert.True(GameObject.Find("GUI/onlineHelp").guiText.enabled);
        Engine.Step(Round.F);
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal("0/1-2", GameObject.Find("GUI/kills").guiText.text);
    }


    [Fact]
    public void ArmourThresholds_OfTheBarrelSmudgeAndTheDamageTexture()
    {
        TurretGameLogic player = Round.Start(1);
        Material skin = player.renderer.material;
        GUITexture smudge = GameObject.Find("GUI/barrelSmudgeGUI").guiTexture;
        // Pairs of armour values give the same smudge, since index i selects cameraSmudge i / 2 +
        // 1. So 94 and 85 give 1, 64 (i = 6) gives 4, 14 and 10 give 9, and 9 gives 10.
        int[] armour = { 94, 85, 84, 75, 74, 65, 64, 55, 54, 45, 44, 35, 34, 25, 24, 15, 14, 10, 9 };
        for (int i = 0; i < armour.Length; i++)
        {
            player.howMuchArmour = armour[i];
            Engine.Step(Round.F);
            Assert.Equal("cameraSmudge" + (i / 2 + 1), smudge.texture.name);
        }
        // The hull texture is checked going down and then back up. 70 gives normal30 and 30 gives
        // normal70; rising to 71 keeps normal70, and 72 returns to normal.
        player.howMuchArmour = 70; Engine.Step(Round.F);
        Assert.Equal("normal30", skin.mainTexture.name);
        player.howMuchArmour = 30; Engine.Step(Round.F);
        Assert.Equal("normal70", skin.mainTexture.name);
        player.howMuchArmour = 71; Engine.Step(Round.F);
        Assert.Equal("normal70", skin.mainTexture.name);
        player.howMuchArmour = 72; Engine.Step(Round.F);
        Assert.Equal("normal", skin.mainTexture.name);
    }

    [Fact]
    public void Uberhell_ADestroyedTurretBringsADropshipThatPlacesOneReplacementOnTheTerrain()
    {
        Round.Start(2);
        // At difficulty 4 with a nuke, one shot kills turret 1. It also sets dropshipMax to 5 and
        // queues the turret's name in replaceTurret.
        GameManager.sel_diff = 4;
        GameManager.nukeEnabled = true;
        Vector3 at = Round.Cpu(1).transform.position;
        Round.Shoot(Round.Cpu(1).collider);
        Assert.Equal(5, GameManager.dropshipMax);
        Assert.Equal("cpuTurret1", GameManager.replaceTurret[0]);
        SendDropship drop = GameObject.Find("dropship(Clone)").GetComponent<SendDropship>();
        // The dropship starts 150 units above the dead turret and drops at that same point. 2.1 s
        // later cpuTurret3 stands on the ground at that x and z, the turret count is back to 2,
        // and the new turret fires every 1 s.
        Assert.Equal(at + new Vector3(0, 150, 0), drop.dropFrom);
        Assert.Equal(drop.dropFrom, drop.dropTo);
        Engine.Run(2.1f);
        GameObject placed = GameObject.Find("cpuTurret3");
        Assert.Equal(new Vector3(at.x, 0, at.z), placed.transform.position);
        Assert.Equal(2, GameManager.cpuTurrets);
        Assert.Equal(1, GameManager.enemiesFought);
        Assert.Equal(1f, placed.GetComponent<CPUTurretAI>().shotDelay);

        GameManager.nukeEnabled = true;
        // Turret 2 is moved one unit beyond half the arena width, so its replacement must be
        // placed back inside, at x no more than ArenaSize / 2.
        Round.Cpu(2).transform.position = new Vector3(Levels.ArenaSize / 2 + 1, 0, 0); // just off the terrain's edge
        Round.Shoot(Round.Cpu(2).collider);
        // The run happens on a worker task that must finish within 10 s. Placement that never ends
        // therefore fails the test instead of hanging it.
        Assert.True(System.Threading.Tasks.Task.Run(() => Engine.Run(2.1f)).Wait(10000));
        placed = GameObject.Find("cpuTurret4");
        Assert.True(placed.transform.position.y == 0 && placed.transform.position.x <= Levels.ArenaSize / 2);
    }
}
