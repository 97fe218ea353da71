/*
 * Builds small scenes by hand inside Engine.Build, each a few named objects carrying one game
 * script. Tests then step or run the engine and check level names, GUI textures and text, audio
 * and quit requests. Go and Add create objects by type, Tex makes throw-away named textures, and
 * Manager makes a GameManager with both audio objects. LevelAfterClick builds a button, clicks it,
 * and reports the level loaded 1.2 seconds later. Engine.Reset between cases clears the scene, the
 * loaded level name and any quit request.
 */
using System;
using UnityEngine;
using Xunit;

// Level changes through LevelLoadFade, menu buttons, HUD and level dressing.
public class ScreenTests
{
    static GameObject Go(string name, params Type[] types) { return new GameObject(name, types); }
    /// <summary>
    /// Names the object after T so it can be found by the script's type name.
    /// </summary>
    static T Add<T>(params Type[] types) where T : Component { return Go(typeof(T).Name, types).AddComponent<T>(); }
    /// <summary>
    /// A 1x1 texture whose name is the only thing the asserts compare.
    /// </summary>
    static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }
    /// <summary>
    /// Gives the manager the MenuAudio and GameAudio objects whose audio sources later asserts
    /// read.
    /// </summary>
    static GameManager Manager()
    {
        var gm = Add<GameManager>();
        gm.MenuAudio = Go("MenuAudio", typeof(AudioSource));
        gm.GameAudio = Go("GameAudio", typeof(AudioSource));
        return gm;
    }
    /// <summary>
    /// Each call builds a fresh button and lets one frame pass before the click. The 1.2-second run
    /// covers the load, which the first test sees between 0.25 and 0.55 seconds after a click.
    /// </summary>
    static string LevelAfterClick(Type button)
    {
        GameObject go = null;
        Engine.Build(() => go = Go("Button", typeof(GUITexture), button));
        Engine.Step(0.02f);
        go.SendMessage("OnMouseDown");
        Engine.Run(1.2f);
        return Application.loadedLevelName;
    }

    [Fact]
    public void ButtonsFadeInLoadTheirLevelFadeOutAndCleanUp()
    {
        Engine.Reset();
        Levels.Register();
        GameManager.DEMO = true;
        GameObject button = null;
        Engine.Build(() => button = Go("Menu", typeof(GUITexture), typeof(MenuButton)));
        Engine.Step(0.02f);
        button.SendMessage("OnMouseDown");
        // The click creates a Fade object; its texture is kept to check later that it is destroyed
        // too.
        GameObject fade = GameObject.Find("Fade");
        Texture texture = fade.guiTexture.texture;
        Engine.Run(0.25f);
        // A quarter second in, the fade is more than 0.4 opaque and no level has loaded yet.
        Assert.True(fade.guiTexture.color.a > 0.4f && Application.loadedLevelName == "");
        Engine.Run(0.3f);
        // By 0.55 seconds GameStart has loaded, the button has gone with the old level, and the
        // fade object has survived the load.
        Assert.True(Application.loadedLevelName == "GameStart" && !button && fade);
        Engine.Run(0.6f);
        // After another 0.6 seconds both the fade object and its texture are destroyed.
        Assert.False(fade || texture);
        Assert.Equal("Demo_Intro", LevelAfterClick(typeof(HighScoreButton)));
        Assert.Equal("GameQuit", LevelAfterClick(typeof(QuitButton)));
        Assert.Equal("GameStart", LevelAfterClick(typeof(BackToStart)));
        Engine.Reset();
        Assert.Equal("GameStart", LevelAfterClick(typeof(BackButtonHS)));
        Engine.Reset();
        // Reset clears the loaded level, and ReloadLevel with no saved game state loads nothing.
        Assert.Equal("", LevelAfterClick(typeof(ReloadLevel)));
        PlayerPrefs.SetString("Game State", "ready");
        Assert.Equal("AlpineLevel", LevelAfterClick(typeof(ReloadLevel)));
        // On quit, ReloadLevel stores quit as the game state.
        Engine.Build(() => Go("Reload", typeof(ReloadLevel)).SendMessage("OnApplicationQuit"));
        Assert.Equal("quit", PlayerPrefs.GetString("Game State"));
    }

    [Fact]
    public void LoadingAndWaitingTimeOutFadeToTheLevelWithoutCursor()
    {
        Engine.Reset();
        Levels.Register();
        GameManager.DEMO = true;
        GameManager.whichLevelHaveIPlayed = "AlpineLevel";
        Engine.Build(() => { Manager(); Go("Loading", typeof(Loading)); });
        Engine.Run(1.2f);
        // Loading with a played level on record loads it within 1.2 seconds and hides the cursor.
        Assert.True(Application.loadedLevelName == "AlpineLevel" && !Screen.showCursor);
        Screen.showCursor = true;
        // The cursor is shown again first, so WaitingTimeOut can be seen to hide it. The level
        // stays put for the 2 seconds and HighScores loads within the next second.
        GameManager.instance.StartCoroutine(GameManager.instance.WaitingTimeOut(2, "HighScores"));
        Engine.Run(2f);
        Assert.True(Application.loadedLevelName == "AlpineLevel" && !Screen.showCursor);
        Engine.Run(1f);
        Assert.Equal("HighScores", Application.loadedLevelName);
    }

    [Fact]
    public void HelpButtonFadesTheHelpScreenInWhileTheMouseIsOver()
    {
        Engine.Reset();
        HelpButton help = null;
        Engine.Build(() =>
        {
            help = Add<HelpButton>(typeof(GUITexture));
            help.helpScreen = Go("HelpScreen", typeof(GUITexture)).guiTexture;
            help.helpScreen.color = Color.clear;
            help.overStart = Tex("over");
        });
        help.SendMessage("OnMouseEnter");
        // On enter the over texture shows at once. The help screen stays clear through 0.9 seconds
        // and reaches at least half opacity by 1.7. After exit it fades to clear within 0.6
        // seconds and the button texture is cleared.
        Assert.Equal("over", help.guiTexture.texture.name);
        Engine.Run(0.9f);
        Assert.Equal(0f, help.helpScreen.color.a);
        Engine.Run(0.8f);
        Assert.True(help.helpScreen.color.a >= 0.5f);
        help.SendMessage("OnMouseExit");
        Engine.Run(0.6f);
        Assert.True(help.helpScreen.color.a <= 0f && help.guiTexture.texture == null);
    }

    [Fact]
    public void YesButtonStopsTheMusicAndQuitsAndQuitQuitsOnClickOrAfterFiveSeconds()
    {
        Engine.Reset();
        GameManager gm = null;
        Engine.Build(() => gm = Manager());
        Engine.Step(0.02f);
        // Game audio is started so YesButton can be seen to stop it together with the menu music.
        gm.GameAudio.audio.Play();
        Engine.Build(() => Add<YesButton>().SendMessage("OnMouseDown"));
        Assert.True(Application.quitRequested && !gm.MenuAudio.audio.isPlaying && !gm.GameAudio.audio.isPlaying);
        Engine.Reset();
        Engine.Build(() => Add<Quit>().SendMessage("OnMouseDown"));
        Assert.True(Application.quitRequested);
        Engine.Reset();
        // Left alone, Quit requests the quit after five seconds: not at 4.9, but by 5.1.
        Engine.Build(() => Add<Quit>());
        Engine.Run(4.9f);
        Assert.False(Application.quitRequested);
        Engine.Run(0.2f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TurretPicturesFollowTheTurretAndFontsTheScreenWidth()
    {
        Engine.Reset();
        GameManager.sel_turret = 3;
        GameManager.DEMO = false;
        GameManager.screenWidth = 1152;
        Type[] choosers = { typeof(GUIBGChooser), typeof(HSBGChooser), typeof(HSBGChooserLTS), typeof(ProjBGChooser), typeof(DisplayGUITurret) };
        var shown = new GUITexture[5];
        var fonts = new GUIText[4];
        Engine.Build(() =>
        {
            for (int i = 0; i < 5; i++)
            {
                Component c = Go(choosers[i].Name, typeof(GUITexture)).AddComponent(choosers[i]);
                // Each chooser gets the five named textures through reflection; the
                // null-conditional skips names a chooser has no field for.
                foreach (string t in new[] { "spacemen", "reds", "goodguys", "tinmen", "sc_full" }) choosers[i].GetField(t)?.SetValue(c, Tex(t));
                shown[i] = c.guiTexture;
            }
            // HSBGChooser is given the first chooser's transform as sc.
            shown[1].GetComponent<HSBGChooser>().sc = shown[0].transform;
            for (int i = 0; i < 4; i++)
            {
                var s = Add<SetFontSize>(typeof(GUIText));
                // Every Font field on SetFontSize gets a font named after the field, so the chosen
                // field can be read from the font name.
                foreach (var f in typeof(SetFontSize).GetFields()) if (f.FieldType == typeof(Font)) f.SetValue(s, new Font { name = f.Name });
                s.MainFont = i == 0; s.Heading = i == 1; s.GameFont = i == 2; s.HighScoreFont = i == 3;
                fonts[i] = s.guiText;
            }
        });
        Engine.Step(0.02f);
        // For turret 3 in the full game, the first chooser shows sc_full and the other four show
        // goodguys; sending 4 to DisplayGUITurret switches it to tinmen.
        Assert.Equal(new[] { "sc_full", "goodguys", "goodguys", "goodguys", "goodguys" }, Array.ConvertAll(shown, g => g.texture.name));
        shown[4].SendMessage("LoadInTurretToDisplay", 4);
        Assert.Equal("tinmen", shown[4].texture.name);
        // At a width of 1152 only the high-score font takes its 1152 variant; the other three use
        // their 1280 fonts.
        Assert.Equal(new[] { "MainStandard1280", "Heading1280", "GameStandard1280", "HighScoreStandard1152" }, Array.ConvertAll(fonts, t => t.font.name));
    }

    [Fact]
    public void MenuAndHudDressingShowVersionScoreColoursAndTheShop()
    {
        Engine.Reset();
        GameManager.DEMO = true;
        GameManager.gameScore = 1234;
        GameObject version = null, beta = null, pulse = null, score = null, hide = null;
        BuyWWWButton buy = null;
        Engine.Build(() =>
        {
            version = Go("Version", typeof(GUIText), typeof(setupTxt), typeof(SetTextColour));
            version.GetComponent<SetTextColour>().Colour = Color.red;
            beta = Go("Beta", typeof(GUITexture), typeof(DisplayBetaGUI));
            pulse = Go("Pulse", typeof(GUIText), typeof(ChangeColour));
            pulse.GetComponent<ChangeColour>().color2 = Color.white;
            score = Go("Score", typeof(GUIText), typeof(scoreDebug));
            hide = Go("Hide", typeof(GUITexture), typeof(MouseClickHide));
            buy = Add<BuyWWWButton>(typeof(GUITexture));
            buy.normalStartDemo = Tex("demo"); buy.overStart = Tex("over");
        });
        Engine.Run(1.5f);
        Assert.True(version.guiText.text == "v1.6 - UnRegistered" && version.guiText.material.color == Color.red && beta.guiTexture.enabled);
        // After 1.5 seconds the pulsing text's red channel is expected between 0.4 and 0.6.
        Assert.InRange(pulse.guiText.material.color.r, 0.4f, 0.6f);
        // scoreDebug writes gameScore as plain text.
        Assert.Equal("1234", score.guiText.text);
        hide.SendMessage("OnMouseDown");
        Assert.False(hide.guiTexture.enabled);
        // In the demo the buy button shows its demo texture; with DEMO off, hovering shows the
        // over texture.
        Assert.Equal("demo", buy.guiTexture.texture.name);
        GameManager.DEMO = false;
        buy.SendMessage("OnMouseEnter");
        Assert.Equal("over", buy.guiTexture.texture.name);
        Engine.Build(() => Add<BuyWWWButtonDemo>().SendMessage("OnMouseDown"));
        // The demo buy button opens the shop page, which shows up as the first opened URL.
        Assert.Equal("http://games.example/turret_buy.aspx", Application.openedURLs[0]);
    }

    [Fact]
    public void TextureSettersStartAtTheirFrameAndTakeTheFrameSent()
    {
        Engine.Reset();
        var textures = new[] { Tex("score"), Tex("timer"), Tex("velocity") };
        GameObject hud = null;
        Engine.Build(() =>
        {
            hud = Go("HUD");
            hud.AddComponent<ScoreTextureSet>().texture = textures[0];
            hud.AddComponent<TimerTextureSet>().texture = textures[1];
            hud.AddComponent<VelocityTextureSet>().texture = textures[2];
        });
        Engine.Step(0.02f);
        // After one frame and before any message, the setters hold score at frame 0, timer at 1
        // and velocity at 61.
        Assert.Equal(new[] { 0, 1, 61 }, Array.ConvertAll(textures, t => t.frame));
        hud.SendMessage("SetScoreTexture", 7);
        // The timer setter takes a float, and 8f shows as frame 8.
        hud.SendMessage("SetTimerTexture", 8f);
        hud.SendMessage("SetVelocityTexture", 9);
        Assert.Equal(new[] { 7, 8, 9 }, Array.ConvertAll(textures, t => t.frame));
    }

    [Fact]
    public void LevelDressingFollowsTheArena()
    {
        Engine.Reset();
        GameManager.whichLevel = "RingLevel";
        // The cursor is hidden first so SetCursor can be seen to show it.
        Screen.showCursor = false;
        GameObject cam = null, feedback = null, terrain = null, sphere = null;
        Engine.Build(() =>
        {
            cam = Go("Camera", typeof(Camera), typeof(FogSelector), typeof(PanoCamAdjust), typeof(SetCursor));
            feedback = Go("feedbackText", typeof(GUIText));
            terrain = Go("Terrain", typeof(TerrainGameLogic));
            sphere = Go("Sphere", typeof(sphereAI));
        });
        Engine.Run(1f);
        cam.SendMessage("OnPreRender");
        // On RingLevel fog is off and the camera sits at height 5, pitched to 30 degrees, after
        // OnPreRender. The sphere has turned to about 30 degrees after one second.
        Assert.True(Screen.showCursor && !RenderSettings.fog && cam.transform.localPosition.y == 5f);
        Assert.Equal(30f, cam.transform.eulerAngles.x, 3);
        Assert.InRange(sphere.transform.eulerAngles.y, 29f, 31f);
        terrain.SendMessage("ApplyDamage");
        // Damage to the terrain writes its message into feedbackText.
        Assert.Equal("burn baby burn!", feedback.guiText.text);
        sphere.SendMessage("destroy_sphere");
        GameManager.whichLevel = "AlpineLevel";
        Engine.Build(() => cam = Go("Camera", typeof(FogSelector), typeof(PanoCamAdjust)));
        Engine.Step(0.02f);
        cam.SendMessage("OnPostRender");
        // On AlpineLevel a fresh camera turns fog on and sits at 1.6, and the sphere has destroyed
        // itself after destroy_sphere.
        Assert.True(!sphere && RenderSettings.fog);
        Assert.Equal(1.6f, cam.transform.localPosition.y, 4);
    }

    [Fact]
    public void AudioPlayerPlaysMenuThenGameMusicAndFadeOutLowersTheVolume()
    {
        Engine.Reset();
        // The static doIt flag is cleared first so no fade is running when the first volume check
        // happens.
        FadeOutAudio.doIt = false;
        GameObject music = null;
        Engine.Build(() =>
        {
            Add<AudioPlayerSetup>().MenuAudio = new AudioClip { name = "menu" };
            music = Go("Music", typeof(AudioSource), typeof(FadeOutAudio));
        });
        Engine.Step(0.02f);
        AudioSource menu = GameObject.Find("MenuAudio").audio;
        // AudioPlayerSetup creates a MenuAudio object playing its clip, and the music source is
        // still at full volume.
        Assert.True(menu.isPlaying && menu.clip.name == "menu" && music.audio.volume == 1f);
        AudioPlayerSetup.iAudioPlayer.StopAudio();
        AudioPlayerSetup.iAudioPlayer.PlayGameAudio();
        Application.LoadLevel("GameStart");
        Engine.Step(0.02f);
        // After GameStart loads, the MenuAudio object is gone but the static iAudioPlayer remains.
        Assert.True(!menu && AudioPlayerSetup.iAudioPlayer);
        Engine.Build(() => music = Go("Music", typeof(AudioSource), typeof(FadeOutAudio)));
        Engine.Run(1.5f);
        FadeOutAudio.DoFadeOut();
        Engine.Step(0.02f);
        // DoFadeOut lowers the volume to about half within one frame and to zero within a second.
        Assert.InRange(music.audio.volume, 0.45f, 0.495f);
        Engine.Run(1f);
        Assert.Equal(0f, music.audio.volume);
    }
}
