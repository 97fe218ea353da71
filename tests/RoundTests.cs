/*
 * Drives whole rounds through the Engine at a fixed 0.02-second frame. Helpers clear the static
 * GameManager flags, boot, and load GameStart. ToArena then presses Start and steps twice, once to
 * build the arena and once to set it up. Each test begins with Engine.Reset. Assertions read
 * static GameManager fields, PlayerPrefs, named GUI objects and texture frames to check the round
 * reset, difficulty settings, arena placement, the clock and HUD, and the aiming controls. Rates
 * are checked by holding a button for a counted number of frames and comparing the change against
 * frames times F.
 */
using System;
using UnityEngine;
using Xunit;

// Starting a round, the arena's set-up, the round clock and HUD, and aiming, on the levels of examples/Play.
public class RoundTests
{
    /// <summary>
    /// Frame length in seconds used by every Step here: 50 frames of F are one second, which the
    /// rate arithmetic in the aiming tests relies on.
    /// </summary>
    const float F = 0.02f;

    /// <summary>
    /// Leaves the game on the GameStart screen with the opponent count stored. Static flags that a
    /// previous round can leave set are cleared before anything loads. The boot level then gets two
    /// frames before GameStart is loaded and given one.
    /// </summary>
    static void ToGameStart(int enemies)
    {
        Levels.Register();
        GameManager.DEMO = true;
        GameManager.howManyEscapes = 0;
        GameManager.gameOver = false;
        GameManager.playerProjectileInFlight = GameManager.grabbedBonusIconsGOs = false;
        GameManager.storeHRotationState = GameManager.storePRotationState = false;
        // The opponent count travels through PlayerPrefs; the first test expects the same number
        // back in cpuTurrets once Start is clicked.
        PlayerPrefs.SetInt("Number Of Opponents", enemies);
        Application.LoadLevel(Levels.Boot);
        Engine.Step(F);
        Engine.Step(F);
        Application.LoadLevel("GameStart");
        Engine.Step(F);
    }

    // Clicks Start at the given difficulty; the arena is built, then set up on the next frame (away from its centre zone).
    static void ToArena(int enemies, int difficulty = 1)
    {
        ToGameStart(enemies);
        GameManager.sel_diff = difficulty;
        GameObject.Find("StartButton").SendMessage("OnMouseDown");
        Engine.Step(F);
        // Has to happen between the two steps: GameTerrain only exists after the first Step, and
        // the setup that reads useZoneZero runs on the second.
        GameObject.Find("GameTerrain").GetComponent<prepareGameArena>().useZoneZero = false;
        Engine.Step(F);
    }

    /// <summary>
    /// Keeps the button down for exactly frames steps, so a per-second rate times frames*F gives
    /// the expected change. The extra step after the release lets the game see the button up.
    /// </summary>
    static void Hold(string button, int frames)
    {
        Input.Press(button);
        for (int i = 0; i < frames; i++) Engine.Step(F);
        Input.Release(button);
        Engine.Step(F);
    }

    /// <summary>
    /// The HUD shows digits and icon states as texture frames, so this frame index is what the
    /// tests compare.
    /// </summary>
    static int Frame(string path) { return GameObject.Find(path).guiTexture.texture.frame; }
    static float Heading() { return GameObject.Find("Player").transform.eulerAngles.y; }
    /// <summary>
    /// Signed heading change since from, wrapped into -180..180. For from = 350 and heading 10:
    /// (10-350)%360 = -340, +540 = 200, %360 = 200, -180 = 20.
    /// </summary>
    static float Turned(float from) { return ((Heading() - from) % 360 + 540) % 360 - 180; }

    /// <summary>
    /// Fills the round state with leftovers, then checks that one click zeroes them and fills the
    /// difficulty-2 settings before any frame runs. The level itself only changes on the next Step.
    /// </summary>
    [Fact]
    public void Start_button_resets_the_round_takes_demo_settings_and_loads_the_arena()
    {
        Engine.Reset();
        ToGameStart(2);
        GameManager.sel_diff = 2;
        GameManager.gameScore = 900;
        GameManager.shotsFired = 4;
        GameManager.nukeAvailable = 2;
        GameManager.playerDead = true;
        GameManager.realTime = 50f;
        GameObject button = GameObject.Find("StartButton");
        button.SendMessage("OnMouseDown");

        Assert.Equal(0, GameManager.gameScore);
        Assert.Equal(0, GameManager.shotsFired);
        Assert.Equal(0, GameManager.nukeAvailable);
        Assert.False(GameManager.playerDead);
        Assert.Equal(0, Convert.ToInt32(GameManager.realTime));
        Assert.Equal(2, GameManager.cpuTurrets);
        Assert.Equal(6, GameManager.shieldTime);
        Assert.Equal(0f, GameManager.gameWind);
        Assert.Equal(0.55f, GameManager.cpuDumbness);
        Assert.Equal(6, GameManager.cpuWaitTime);
        Assert.Equal(185f, Convert.ToSingle(GameManager.timeLeft));
        Assert.True(GameManager.selectPlayer);
        Assert.Equal(2, PlayerPrefs.GetInt("Player Turret", 0));
        Assert.Equal("CanyonLevel", GameManager.whichLevel);
        // Assert.Same checks that the loading picture on GUIBackground is the very texture object
        // held by the button's loadingText.
        Assert.Same(button.GetComponent<StartButton>().loadingText, GameObject.Find("GUIBackground").guiTexture.texture);

        Engine.Step(F);
        Assert.Equal("CanyonLevel", Application.loadedLevelName);
    }

    /// <summary>
    /// Calls ArePrefsSet directly on a bare GameManager to read how each difficulty and environment
    /// choice maps to level, wind, CPU skill, wait and time, without loading any level.
    /// </summary>
    [Fact]
    public void Full_game_settings_follow_difficulty_and_arena()
    {
        Engine.Reset();
        GameManager gm = null;
        Engine.Build(() => gm = Levels.BuildGameManager());
        GameManager.sel_enemies = 2;
        GameManager.sel_diff = 3;
        GameManager.sel_env = 5;
        gm.ArePrefsSet();
        Assert.Equal("FaultlineLevel", GameManager.whichLevel);
        Assert.Equal(16f, GameManager.gameWind);
        // For a wind setting of 16 the real wind is expected at 0.016.
        Assert.Equal(0.016f, GameManager.gameWindReal);
        Assert.Equal(1f, GameManager.cpuDumbness);
        Assert.Equal(1, GameManager.cpuWaitTime);
        Assert.Equal(81f, Convert.ToSingle(GameManager.timeLeft));

        GameManager.sel_diff = 4;
        GameManager.sel_env = 4;
        gm.ArePrefsSet();
        Assert.Equal("MonolithLevel", GameManager.whichLevel);
        Assert.Equal(2f, GameManager.gameWind);
        Assert.Equal(2, GameManager.cpuWaitTime);
        // Difficulty 4 on environment 4 expects 91 + 14 + 60 = 165 seconds.
        Assert.Equal(91f + 14 + 60, Convert.ToSingle(GameManager.timeLeft));

        // With DEMO off and CanyonLevel recorded as last played, environment 0 must choose some
        // other level and record that choice as the last played one.
        GameManager.sel_diff = 1;
        GameManager.sel_env = 0;
        GameManager.DEMO = false;
        GameManager.whichLevelHaveIPlayed = "CanyonLevel";
        gm.ArePrefsSet();
        // DEMO is turned back on before the asserts, so a failing assert still leaves it on.
        GameManager.DEMO = true;
        Assert.Equal(6, GameManager.cpuWaitTime);
        Assert.NotEqual("CanyonLevel", GameManager.whichLevel);
        Assert.Equal(GameManager.whichLevel, GameManager.whichLevelHaveIPlayed);
    }

    [Fact]
    public void Arena_places_the_player_and_cpu_turrets_on_the_ground_with_bunkers_and_starts_the_clock()
    {
        Engine.Reset();
        ToArena(3);
        Transform player = GameObject.Find("Player").transform;
        Assert.Equal(0f, player.position.y, 3);
        // Compares the player's forward vector with the flat direction from the player to the
        // origin; under one degree means it faces the arena centre.
        Assert.True(Vector3.Angle(player.forward, new Vector3(-player.position.x, 0, -player.position.z)) < 1f);
        for (int i = 1; i <= 3; i++)
        {
            GameObject cpu = GameObject.Find("cpuTurret" + i);
            Assert.Equal(0f, cpu.transform.position.y, 3);
            Assert.Equal(6f, cpu.GetComponent<CPUTurretAI>().shotDelay);
            // Only the first CPU turret tracks the Player; the others track the terrain.
            Assert.Equal(i == 1 ? "Player" : "GameTerrain", cpu.GetComponent<CPUTurretAI>().objectToTrackName);
        }
        Assert.Null(GameObject.Find("cpuTurret4"));
        Assert.Equal(3, Convert.ToInt32(GameState.howManyTurrets));
        Assert.Equal(2, GameManager.healthBunkerCount);
        Assert.Equal(2, GameManager.nukeBunkerCount);
        Assert.Equal(1, GameManager.shieldBunkerCount);
        foreach (string bunker in new[] { "healthBunker0", "healthBunker1", "nukeBunker0", "nukeBunker1", "shieldBunker0" })
            Assert.NotNull(GameObject.Find(bunker));
        Assert.Equal(1, Frame("BonusDisplay/Health"));
        Assert.Equal(0, Frame("BonusDisplay/Shields"));

        // A single frame must already take something off the clock, so timeLeft drops below
        // origTime.
        Engine.Step(F);
        Assert.True(Convert.ToSingle(GameManager.timeLeft) < Convert.ToSingle(GameManager.origTime));
    }

    [Fact]
    public void Uberhell_places_six_health_and_nuke_bunkers_and_the_bonus_bunker_drops_later()
    {
        Engine.Reset();
        ToArena(1, 4);
        Assert.Equal(6, GameManager.healthBunkerCount);
        Assert.Equal(6, GameManager.nukeBunkerCount);
        Assert.Equal(1, GameManager.shieldBunkerCount);
        Assert.Equal(0, GameManager.bonusBunkerCount);

        while (GameManager.bonusBunkerCount == 0 && Time.time < 200f) Engine.Step(0.1f);
        // The loop above gives up after 200 seconds of game time, so a bonus bunker that never
        // drops fails this assert instead of looping forever.
        Assert.NotNull(GameObject.Find("bonusBunker0"));
        Assert.Equal("bonusAnnounce", GameManager.playWhichTurretSound);
        Assert.Equal(1, Frame("BonusDisplay/Radar"));
    }

    [Fact]
    public void Clock_counts_down_into_the_timer_and_loads_OutOfTime_at_zero()
    {
        Engine.Reset();
        ToArena(1);
        for (int i = 0; i < 100; i++) Engine.Step(F);
        float left = Convert.ToSingle(GameManager.timeLeft);
        Assert.InRange(left, 180.9f, 181.0f);
        // The timer shows the seconds left rounded as its frame, so about 180.96 seconds shows
        // frame 181.
        Assert.Equal((int)Math.Round(left), Frame("timer"));
        Assert.Equal("Calm", GameObject.Find("GUI/wind").guiText.text);
        Assert.Equal("0/1", GameObject.Find("GUI/kills").guiText.text);
        Assert.StartsWith("Heading: ", GameObject.Find("GUI/angle").guiText.text);

        GameManager.gameScore = 1234;
        GameManager.instance.DisplayScore();
        // DisplayScore spreads 1234 over five digit counters: counter 1 shows 0 and counters 2 to
        // 5 show 1, 2, 3 and 4, so counter i has frame i-1.
        for (int i = 1; i <= 5; i++) Assert.Equal(i - 1, Frame("ScoreDisplay/score_counter" + i));

        // With 0.01 seconds left the clock hits zero on the first frame. The 1.2-second run leaves
        // room for the level change to finish before OutOfTime and the playing menu music are
        // checked.
        GameManager.timeLeft = 0.01f;
        Engine.Run(1.2f, F);
        Assert.Equal("OutOfTime", Application.loadedLevelName);
        Assert.True(GameManager.instance.MenuAudio.audio.isPlaying);
    }

    [Fact]
    public void Added_time_counts_wind_shows_and_game_over_goes_to_the_score_screen()
    {
        Engine.Reset();
        // Sets the round up by hand and loads CanyonLevel directly, so wind, turret count and time
        // are exactly the values written here.
        ToGameStart(1);
        GameManager.gameWind = 16;
        GameManager.whichLevel = "CanyonLevel";
        GameManager.cpuTurrets = 1;
        GameManager.origTime = GameManager.timeLeft = 100f;
        GameManager.timeAdded = GameManager.realTime = 0;
        Application.LoadLevel("CanyonLevel");
        Engine.Step(F);
        Engine.Step(F);
        // A wind of 16 reads Gale; the zero wind in the clock test reads Calm.
        Assert.Equal("Gale", GameObject.Find("GUI/wind").guiText.text);

        GameManager.timeAdded = 10;
        Engine.Step(F);
        // timeAdded is folded into the clock within one frame: 100 seconds, less the little that
        // has run, plus 10 lands between 109.9 and 110.
        Assert.InRange(Convert.ToSingle(GameManager.timeLeft), 109.9f, 110f);

        // With gameOver set, running out of time leads to GameScore instead of OutOfTime.
        GameManager.gameOver = true;
        GameManager.timeLeft = 0.01f;
        Engine.Run(1.2f, F);
        Assert.Equal("GameScore", Application.loadedLevelName);
    }

    [Fact]
    public void Aiming_turns_pitches_and_sets_velocity_within_limits_at_three_rates()
    {
        Engine.Reset();
        ToArena(1);
        float h = Heading();
        Input.SetAxis("Heading", 1f);
        Hold("Heading", 50);
        // 50 frames at the normal rate are one second and 50 degrees, so the plain turn rate is 50
        // degrees per second.
        Assert.Equal(50f, Turned(h), 1);
        Input.Press("SlowModifier");
        Hold("Heading", 50);
        Input.Release("SlowModifier");
        Input.Press("FastModifier");
        Hold("Heading", 10);
        Input.Release("FastModifier");
        // The slow second and the 10 fast frames together add 65 degrees, for 115 in all.
        Assert.Equal(115f, Turned(h), 1);

        Hold("PitchDown", 50);
        // One second of PitchDown gives 40 degrees.
        Assert.Equal(40f, BarrelPitch.publishPitch, 1);
        Hold("PitchDown", 100);
        // Two more seconds would reach 120 degrees, but the pitch stops just under 80.
        Assert.InRange(BarrelPitch.publishPitch, 80f, 80.9f);
        Hold("PitchUp", 200);
        // Four seconds of PitchUp bring the barrel back to the bottom of its range, within a
        // degree of 0.
        Assert.InRange(BarrelPitch.publishPitch, 0f, 0.9f);

        Hold("VelocityUp", 50);
        Assert.Equal(50f, FireProjectile.muzzleVelocity, 1);
        // Velocity climbs 50 per second, and the velocity gauge frame equals the whole-number
        // speed.
        Assert.Equal(50, Frame("GUI/velocity"));
        Input.Press("FastModifier");
        Hold("VelocityUp", 50);
        Input.Release("FastModifier");
        // A fast-modifier second only adds about 21 here, and the slow second below removes about
        // 1.
        Assert.InRange(FireProjectile.muzzleVelocity, 71f, 71.7f);
        Input.Press("SlowModifier");
        Hold("VelocityDown", 50);
        Input.Release("SlowModifier");
        Assert.InRange(FireProjectile.muzzleVelocity, 70f, 70.7f);
        Hold("VelocityDown", 700);
        // Fourteen seconds at 50 per second would pass zero, so the 9.8 to 10 range is the lower
        // limit of the velocity.
        Assert.InRange(FireProjectile.muzzleVelocity, 9.8f, 10f);
    }

    [Fact]
    public void StoreRotation_keeps_heading_pitch_and_velocity_and_a_second_press_returns_to_them()
    {
        Engine.Reset();
        ToArena(1);
        Hold("PitchDown", 25);
        Input.SetAxis("Heading", 1f);
        Hold("Heading", 10);
        Transform barrel = GameObject.Find("Player/barrel").transform;
        float h = Heading();
        Quaternion pitch = barrel.localRotation;
        Hold("StoreRotation", 1);
        // The first press saves the aim: the store icon lights and the rotSaved sound is queued.
        Assert.Equal(1, Frame("BonusDisplay/StoreRotation"));
        Assert.Equal("rotSaved", GameManager.playWhichTurretSound);

        Hold("Heading", 40);
        Hold("PitchDown", 25);
        Hold("VelocityUp", 50);
        Hold("StoreRotation", 1);
        // The second press restores the aim. After 150 more frames (3 seconds), heading, barrel
        // pitch and the velocity of 40 held at the save are back, and the icon is off.
        Assert.Equal("rotRestored", GameManager.playWhichTurretSound);
        for (int i = 0; i < 150; i++) Engine.Step(F);
        Assert.Equal(0f, Turned(h), 0);
        Assert.True(Quaternion.Angle(pitch, barrel.localRotation) < 0.1f);
        Assert.InRange(FireProjectile.muzzleVelocity, 40f, 40.2f);
        Assert.Equal(0, Frame("BonusDisplay/StoreRotation"));
        // 20 degrees is 25 frames, half a second, of PitchDown at 40 degrees per second.
        Assert.Equal(20f, BarrelPitch.publishPitch, 1);

        Hold("StoreRotation", 1); // only the velocity changes before the return
        Hold("VelocityUp", 50);
        Hold("StoreRotation", 1);
        for (int i = 0; i < 150; i++) Engine.Step(F);
        // A second save-and-restore cycle brings velocity back to 40 again, and the gauge frame
        // follows it.
        Assert.InRange(FireProjectile.muzzleVelocity, 40f, 40.2f);
        Assert.Equal(40, Frame("GUI/velocity"));

        ToArena(1); // the next round's barrel starts level
        Engine.Step(F);
        Assert.Equal(0f, BarrelPitch.publishPitch);
    }
}
