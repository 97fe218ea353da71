/*
 * Drives start-up and the two menu toggles through the test engine. Boot loads the Boot level with
 * a chosen DEMO flag, and each test then checks GameManager's static selections, its audio and the
 * level that follows. The toggle tests press a button twice and check both the static value and
 * the saved preference.
 */
using UnityEngine;
using Xunit;

// Boot, and the ToggleMusic and Info buttons.
public class BootTests
{
    static void Boot(bool demo)
    {
        Levels.Register();
        GameManager.DEMO = demo;
        // ready is cleared so that each boot starts not ready; the first test sees it turn true
        // one frame later.
        GameManager.ready = false;
        Application.LoadLevel(Levels.Boot);
        Engine.Step(0.02f);
    }

    [Fact]
    public void Boot_sets_the_instance_plays_menu_music_and_loads_Demo_Intro()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Number Of Opponents", 3);
        Boot(true);
        GameManager gm = (GameManager)Object.FindObjectOfType(typeof(GameManager));
        Assert.Same(gm, GameManager.instance);
        // Only the opponent count is saved beforehand. Turret 2, arena 3 and difficulty 1 are the
        // values boot leaves when nothing else is saved.
        Assert.Equal(3, GameManager.sel_enemies);
        Assert.Equal(2, GameManager.sel_turret);
        Assert.Equal(3, GameManager.sel_env);
        Assert.Equal(1, GameManager.sel_diff);

        // A second frame finishes start-up. The demo build moves on to Demo_Intro, the same
        // GameManager is still the instance, and the SetUp object is gone.
        Engine.Step(0.02f);
        Assert.True(GameManager.ready);
        Assert.True(gm.MenuAudio.audio.isPlaying);
        Assert.Equal("Demo_Intro", Application.loadedLevelName);
        Assert.True(GameManager.instance == gm);
        Assert.Null(GameObject.Find("SetUp"));
    }

    [Fact]
    public void Full_game_boot_reads_the_saved_choices_and_goes_to_HSChecking()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Player Turret", 4);
        PlayerPrefs.SetInt("Game Arena", 6);
        PlayerPrefs.SetString("Game Difficulty", "expert");
        PlayerPrefs.SetInt("music", 0);
        Boot(false);
        Assert.Equal(4, GameManager.sel_turret);
        Assert.Equal(6, GameManager.sel_env);
        // Boot maps the saved difficulty string expert to 3. A saved music value of 0 starts the
        // menu audio at volume 0.
        Assert.Equal(3, GameManager.sel_diff);
        Assert.Equal(0f, GameManager.instance.MenuAudio.audio.volume);

        Engine.Step(0.02f);
        Assert.Equal("HSChecking", Application.loadedLevelName);
        // DEMO is static, so it is set back to true, the value the other boot tests run with.
        GameManager.DEMO = true;
    }

    static void Click(string button)
    {
        // The button is held down for one frame and up for the next, so each click counts as one
        // toggle.
        Input.Press(button);
        Engine.Step(0.02f);
        Input.Release(button);
        Engine.Step(0.02f);
    }

    [Fact]
    public void ToggleMusic_switches_both_volumes_and_keeps_the_choice()
    {
        Engine.Reset();
        GameManager.DEMO = true;
        GameManager gm = null;
        Engine.Build(() => gm = Levels.BuildGameManager());
        Engine.Step(0.02f);

        Click("ToggleMusic");
        Assert.Equal(0f, gm.MenuAudio.audio.volume);
        Assert.Equal(0f, gm.GameAudio.audio.volume);
        // The default passed to GetInt is the opposite of the expected value, so the check fails
        // if the key was never written.
        Assert.Equal(0, PlayerPrefs.GetInt("music", 1));

        Click("ToggleMusic");
        Assert.Equal(1f, gm.MenuAudio.audio.volume);
        Assert.Equal(1f, gm.GameAudio.audio.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("music", 0));
    }

    [Fact]
    public void Info_switches_showInfo_and_keeps_the_choice()
    {
        Engine.Reset();
        // showInfo is static and keeps its value from earlier tests, so it is set to 0 before the
        // first click flips it to 1.
        GameManager.showInfo = 0;
        Engine.Build(() => Levels.BuildGameManager());
        Engine.Step(0.02f);

        Click("Info");
        Assert.Equal(1, GameManager.showInfo);
        Assert.Equal(1, PlayerPrefs.GetInt("showinfo", 0));
        Click("Info");
        Assert.Equal(0, GameManager.showInfo);
        Assert.Equal(0, PlayerPrefs.GetInt("showinfo", 1));
    }
}
