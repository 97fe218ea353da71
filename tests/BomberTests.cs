using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The bomber scripts, each from its start with the objects it names.
public class BomberTests
{
    /// <summary>
    /// Prefab returns an inactive object, and tests find its spawned copies under the name plus
    /// "(Clone)". Child parents through transforms, so a child follows its parent's position and
    /// rotation.
    /// </summary>
    static GameObject Go(string name, params Type[] types) { return new GameObject(name, types); }
    static GameObject Prefab(string name) { var p = Go(name); p.active = false; return p; }
    static GameObject Child(GameObject parent, string name, params Type[] types) { var c = Go(name, types); c.transform.parent = parent.transform; return c; }
    // Stands for the tournament objects the scripts send to; keeps what they are sent.
    class Inbox : MonoBehaviour
    {
        /// <summary>
        /// Static and shared by every Inbox in the scene, so one list shows the order in which all
        /// receivers got their messages; tests clear it before building.
        /// </summary>
        public static readonly List<string> got = new List<string>();
        void UpdateBonusScore(object v) => got.Add("bonus " + v);
        void UpdateKilledBombers(object v) => got.Add("killed " + v);
        void UpdateAliensShotDown(object v) => got.Add("aliens " + v);
        void UpdateBomberBits() => got.Add("bits");
        void UpdateBomberReserve() => got.Add("reserve");
        void UpdateBonus() => got.Add("icon");
        void PrepareNewBomberMission() => got.Add("mission");
        void killATurret() => got.Add("kill");
    }
    /// <summary>
    /// Builds the HUD/BonusDisplay/Bomber chain with a GUITexture and an Inbox on the last object.
    /// Returns the 1x1 texture whose frame is set to the given value, so a test can read that frame
    /// again later.
    /// </summary>
    static Texture2D BomberIcon(int frame)
    {
        GameObject bonus = Child(Go("HUD"), "BonusDisplay");
        // The assignment's value is the new texture itself, cast back from the texture property's
        // type.
        return (Texture2D)(Child(bonus, "Bomber", typeof(GUITexture), typeof(Inbox)).guiTexture.texture = new Texture2D(1, 1) { frame = frame });
    }

    [Fact]
    public void BombardierOverTheTerrainOpensItsDoorsAndDropsTheBomb()
    {
        Engine.Reset();
        GameObject bomber = null, door1 = null, door2 = null;
        // The terrain is a 1000 by 1000 box at the origin, 100 units below the bomber, and the
        // bomb prefab is a Rigidbody.
        Engine.Build(() =>
        {
            Go("GameTerrain", typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);
            bomber = Go("Bomber");
            bomber.transform.position = new Vector3(0, 100, 0);
            door1 = Child(bomber, "door1"); door2 = Child(bomber, "door2");
            var b = bomber.AddComponent<Bombardier>();
            b.bomb = Prefab("Bomb").AddComponent<Rigidbody>();
            b.openSpeed = 10;
        });
        // At 9 s there is no bomb yet, but both doors have swung past 5 degrees. By 10 s the bomb
        // exists and starts at the bomber's position.
        Engine.Run(9f);
        Assert.Null(GameObject.Find("Bomb(Clone)"));
        Assert.True(door1.transform.localEulerAngles.z > 5f && door2.transform.localEulerAngles.z > 5f);
        Engine.Run(1f);
        Assert.Equal(bomber.transform.position, GameObject.Find("Bomb(Clone)").transform.position);
        // After 30 s in all, the door angle must sit just above 100 degrees, which shows the doors
        // stop turning rather than keep opening.
        Engine.Run(20f);
        Assert.InRange(door1.transform.localEulerAngles.z, 100f, 100.5f); // the doors stop once open
    }

    [Fact]
    public void ShotDownBomberSendsOutPilotAndCrewAndEndsItsFlight()
    {
        Engine.Reset();
        Inbox.got.Clear();
        // All four flags start true, so the asserts below can only pass if the script cleared
        // them. The bonus of 70 is what Inbox must receive.
        BomberInFlight.landed = BomberInFlight.player = BomberInFlight.lifeDeducted = BomberInFlight.completed = true;
        RetainTournamentScore.bonusScore = 70;
        GameObject bomber = null, shell = null;
        Engine.Build(() =>
        {
            Go("TournamentManager", typeof(Inbox));
            var d = (bomber = Go("Bomber", typeof(BoxCollider))).AddComponent<destroyBomber>();
            d.Pilot = Prefab("Pilot"); d.Crew = Prefab("Crew");
            shell = Go("Shell", typeof(BoxCollider));
        });
        // Delivers the hit directly through SendMessage with a Collision that names the shell's
        // collider; no physics step is involved.
        bomber.SendMessage("OnCollisionEnter", new Collision { collider = shell.collider });
        Assert.False(BomberInFlight.landed);
        // The pilot must not exist at 1.4 s and must exist by 1.6 s, at the fixed spot (3, -1,
        // 37.5).
        Engine.Run(1.4f);
        Assert.Null(GameObject.Find("Pilot(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(3, -1, 37.5f), GameObject.Find("Pilot(Clone)").transform.position);
        Assert.False(!GameObject.Find("Crew(Clone)") || BomberInFlight.player || BomberInFlight.lifeDeducted || BomberInFlight.completed);
        Assert.Equal(new[] { "bonus 70" }, Inbox.got);
    }

    [Fact]
    public void WreckedBomberDropsItsCargoAndCountsTheKill()
    {
        Engine.Reset();
        Inbox.got.Clear();
        // Starting from 2 killed bombers, the script must report "killed 3". A mission of 3 lets
        // the test see when it drops to 0.
        CountKilledBombers.killedBombers = 2;
        BomberInFlight.player = true;
        BomberInFlight.mission = 3;
        Engine.Build(() =>
        {
            foreach (string n in new[] { "TournamentManager", "BomberBitString", "BomberReserve", "BomberCommand" }) Go(n, typeof(Inbox));
            BomberIcon(4);
            var d = Go("Wreck").AddComponent<destroyNcreateDrop>();
            d.transform.position = new Vector3(1, 2, 3);
            d.Drop = Prefab("Drop");
        });
        // One 0.02 s step is enough to spawn the drop at the wreck's position and to clear the
        // player flag.
        Engine.Step(0.02f);
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Drop(Clone)").transform.position);
        Assert.False(BomberInFlight.player);
        // The mission must still be 3 at 6.92 s and 0 by 7.12 s, with the icon's frame 4 copied
        // into SyncAllGUIs.bombers. The messages must arrive in exactly the listed order.
        Engine.Run(6.9f);
        Assert.Equal(3, BomberInFlight.mission);
        Engine.Run(0.2f);
        Assert.True(BomberInFlight.mission == 0 && SyncAllGUIs.bombers == 4 && CountKilledBombers.killedBombers == 3);
        Assert.Equal(new[] { "bits", "reserve", "icon", "mission", "killed 3" }, Inbox.got);
    }

    [Fact]
    public void TurretKillerNukesARandomSpotAndRemovesTheTurret()
    {
        Engine.Reset();
        Inbox.got.Clear();
        // Expects "aliens 5", which is the count set here.
        BombdropSkirmishScore.aliensShotDown = 5;
        GameObject turret = null;
        Engine.Build(() =>
        {
            Go("TournamentManager", typeof(Inbox));
            var k = Go("Killer").AddComponent<killATurretEnemy>();
            k.turret = turret = Go("Turret");
            k.gridBroadcaster = Go("Grid", typeof(Inbox));
            k.ultimate = Prefab("Nuke");
            // With xmax and zmax set to 10, the nuke must land at height 70 with x and z in [0,
            // 10).
            k.xmax = k.zmax = 10;
        });
        Engine.Run(8.1f);
        Vector3 at = GameObject.Find("Nuke(Clone)").transform.position;
        Assert.True(at.y == 70 && at.x >= 0 && at.x < 10 && at.z >= 0 && at.z < 10);
        // A destroyed object converts to false, so this checks that the turret was removed.
        Assert.False(turret);
        Assert.Equal(new[] { "aliens 5", "kill" }, Inbox.got);
    }

    [Fact]
    public void TournamentScorerShowsTheScoreForTheMission()
    {
        Engine.Reset();
        RetainTournamentScore.finalScore = 100;
        RetainTournamentScore.mission = 1;
        GameObject display = null, scorer = null;
        // The shown text depends on the static final score and mission, and after each message
        // also on the number sent with it. Each change needs one step before the text updates.
        Engine.Build(() => { display = Go("Display01", typeof(GUIText)); scorer = Go("Scorer", typeof(tournamentScorer)); });
        Engine.Step(0.02f);
        Assert.Equal("160", display.guiText.text);
        scorer.SendMessage("OnXBVerified", 100);
        Engine.Step(0.02f);
        Assert.Equal("200", display.guiText.text);
        RetainTournamentScore.mission = 3;
        scorer.SendMessage("OnXBNotVerified", 50);
        Engine.Step(0.02f);
        Assert.Equal("72", display.guiText.text);
    }

    [Fact]
    public void LightsBlinkAndCreditsFadeBeforeTheNextLevel()
    {
        Engine.Reset();
        GameObject buttons = null, blink = null, credits = null;
        Engine.Build(() =>
        {
            buttons = Go("Red_Buttons", typeof(MeshRenderer), typeof(waitBeforeNuke));
            blink = Go("Light", typeof(MeshRenderer), typeof(Blink));
            blink.renderer.materials = new[] { new Material(), new Material { color = Color.blue } };
            credits = Child(Go("TitleCredits"), "Credits", typeof(GUITexture));
            Go("Waiter", typeof(waitSomeTime));
        });
        // HashSet uses Color.Equals and GetHashCode, which compare exactly, not the tolerant ==.
        var seen = new HashSet<Color>();
        var blinks = new HashSet<Color>();
        // 500 steps of 0.02 s cover the first 10 s. In that time the buttons must show only white,
        // red and gray, ending on red, and the light's second material must only alternate between
        // blue and white.
        for (int i = 0; i < 500; i++) { Engine.Step(0.02f); seen.Add(buttons.renderer.material.color); blinks.Add(blink.renderer.materials[1].color); }
        Assert.Equal(new[] { Color.white, Color.red, Color.gray }, seen);
        Assert.Equal(Color.red, buttons.renderer.material.color);
        Assert.Equal(new[] { Color.blue, Color.white }, blinks);
        // At 33 s the credits' alpha must be part-way through its fade. At 55.2 s no level has
        // been loaded yet, and by 56.2 s BombdropSkirmish has been loaded.
        Engine.Run(23f);
        Assert.InRange(credits.guiTexture.color.a, 0.2f, 0.8f);
        Engine.Run(22.2f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(1f);
        Assert.Equal("BombdropSkirmish", Application.loadedLevelName);
        // The loader is built after the earlier level load and must load HighScore_Credits within
        // 1.1 s.
        Engine.Build(() => Go("Loader", typeof(LoadingToHighScores)));
        Engine.Run(1.1f);
        Assert.Equal("HighScore_Credits", Application.loadedLevelName);
    }

    [Fact]
    public void ObjectsGrowShrinkFadeAndMoveAsTheirCoroutinesSay()
    {
        Engine.Reset();
        Texture2D icon = null;
        Inbox.got.Clear();
        GameObject expand = null, grow = null, shrink = null, fade = null, mover = null;
        Engine.Build(() =>
        {
            icon = BomberIcon(5);
            Go("BomberCommand", typeof(Inbox));
            expand = Go("Expand", typeof(GUITexture));
            expand.transform.localScale = Vector3.one * 0.5f;
            // The object starts at half scale, so the 0.5 s initial delay can be seen: the scale
            // has not changed at 0.4 s. By 1.6 s it has grown to about 1 while its alpha has
            // fallen.
            var e = expand.AddComponent<Expando>(); e.fadeSpeed = 1; e.initialDelay = 0.5f;
            var g = (grow = Go("Grow")).AddComponent<ObjGrowUp>(); g.fadeSpeed = 1;
            var s = (shrink = Go("Shrink")).AddComponent<ObjDownAndDestroy>(); s.fadeSpeed = 1;
            var f = (fade = Go("Fade", typeof(MeshRenderer))).AddComponent<ObjFadeAndDestroy>(); f.fadeSpeed = 5;
            mover = Go("Mover", typeof(CoroutineTest));
        });
        // Started by name with the argument 0.1 after Build, so it runs alongside the other
        // scripts from the same point in time.
        mover.GetComponent<CoroutineTest>().StartCoroutine("MoveForwardWaitAndMoveUp", 0.1f);
        Engine.Run(0.4f);
        Assert.Equal(0.5f, expand.transform.localScale.x);
        Engine.Run(1.2f);
        Assert.InRange(expand.transform.localScale.x, 1f, 1.05f);
        Assert.True(expand.guiTexture.color.a < 0.45f);
        Assert.InRange(grow.transform.localScale.x, 2.5f, 2.7f);
        Assert.False(shrink);
        // The icon's frame starting at 5 must end at 0, and "mission" must be the only message
        // sent.
        Assert.Equal(0, icon.frame);
        Assert.Equal(new[] { "mission" }, Inbox.got);
        Assert.False(fade);
        Assert.InRange(mover.transform.position.x, 5f, 6f);
        Engine.Run(4f);
        Assert.True(mover.transform.position.y > 0);
    }

    [Fact]
    public void CoolCamSwitchesToNoiseThenRemovesItself()
    {
        Engine.Reset();
        // Volume starts at 0 so the test can see the script raise it to 1.
        AudioListener.volume = 0;
        GameObject hud = null, noise = null, cool = null;
        Engine.Build(() =>
        {
            hud = Go("coolHUD", typeof(GUIText));
            hud.guiText.text = "alive";
            noise = Go("noiseCam", typeof(Camera));
            noise.camera.enabled = false;
            cool = Go("CoolCam", typeof(Camera), typeof(coolCamControl));
            cool.GetComponent<coolCamControl>().cam = cool.camera;
        });
        Engine.Step(0.02f);
        Engine.Run(2f);
        Assert.True(AudioListener.volume == 1f && hud.guiText.text == "" && noise.camera.enabled && noise.camera.depth == 1 && cool.camera.depth == -1);
        Engine.Run(0.6f);
        Assert.True(!noise.camera.enabled && noise.camera.depth == -1 && !cool);
        // The second scene runs at a time scale of 3, and CoolCam has no Camera of its own. After
        // a single step the noise camera must already be on at depth 1 and CoolCam gone.
        Engine.Reset();
        Time.timeScale = 3;
        Engine.Build(() => { noise = Go("noiseCam", typeof(Camera)); Go("coolHUD", typeof(GUIText)); cool = Go("CoolCam", typeof(coolCamControl)); });
        Engine.Step(0.02f);
        Assert.True(noise.camera.enabled && noise.camera.depth == 1 && !cool);
    }

    [Fact]
    public void OldBarrelPitchTiltsUpToItsLimit()
    {
        Engine.Reset();
        GameObject barrel = null, shootFrom = null;
        Engine.Build(() => { barrel = Go("Barrel", typeof(BarrelPitch_notwork)); shootFrom = Child(barrel, "shootFrom"); });
        Engine.Step(0.02f);
        // PitchUp stays held through both runs. The pitch must be about 5 degrees after 0.1 s and
        // exactly 15 after 1.1 s, to three decimals. The child shootFrom must match, because it
        // inherits the parent's rotation.
        Input.Press("PitchUp");
        Engine.Run(0.1f);
        Assert.InRange(barrel.transform.eulerAngles.x, 4f, 6f);
        Engine.Run(1f);
        Assert.Equal(15f, barrel.transform.eulerAngles.x, 3);
        Assert.Equal(15f, shootFrom.transform.eulerAngles.x, 3);
    }
}
