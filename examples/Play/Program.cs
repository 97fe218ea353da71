// The start: does the host's part that Unity would (levels built by Levels.cs, frames, input) and
// plays one demo round from boot to the score screen, printing what happens.
using System;
using UnityEngine;

static class Program
{
    /// <summary>
    /// A fixed step of 0.02 s, so 50 frames make one simulated second.
    /// </summary>
    const float Frame = 0.02f;

    static int Main()
    {
        // The game's score server (stubs/ScoreServer) on this machine, with WWW pointed at it.
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        ScoreServer.Start(port);
        Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
        Engine.Reset();
        Levels.Register();

        // Boot: the GameManager starts the menu music; SetUpGoTo goes on to Demo_Intro.
        Application.LoadLevel(Levels.Boot);
        Until("Demo_Intro", 5);
        Console.WriteLine("GameManager ready: " + GameManager.ready + ", menu music playing: " + GameManager.instance.MenuAudio.audio.isPlaying);

        // The intro level goes on to GameStart.
        Application.LoadLevel("GameStart");
        Until("GameStart", 5);

        // GameStart: the start button is clicked.
        GameObject.Find("StartButton").SendMessage("OnMouseDown");
        // Waits for whichever arena GameManager chose.
        Until(GameManager.whichLevel, 5);
        Engine.Step(Frame);

        // The arena is set up.
        GameObject player = GameObject.Find("Player");
        Console.WriteLine("Player at " + player.transform.position + ", heading " + Round(player.transform.eulerAngles.y));
        for (int i = 1; i <= GameManager.sel_enemies; i++)
            Console.WriteLine("cpuTurret" + i + " at " + GameObject.Find("cpuTurret" + i).transform.position);
        Console.WriteLine("Bunkers: health " + GameManager.healthBunkerCount + ", nuke " + GameManager.nukeBunkerCount + ", shield " + GameManager.shieldBunkerCount);
        Hud();

        // A few seconds of input: turn, raise the barrel, raise the velocity, fire.
        Input.SetAxis("Heading", 1f);
        Hold("Heading", 1f);
        Hold("PitchDown", 1f);
        Hold("VelocityUp", 1f);
        // Fire is held for exactly one frame.
        Input.Press("Fire");
        Engine.Step(Frame);
        Input.Release("Fire");
        Engine.Run(1f, Frame);
        Console.WriteLine("Shots fired: " + (GameObject.Find("projectile(Clone)") != null ? "1 in flight" : "none"));
        Hud();

        // The round runs on until the clock reaches zero: OutOfTime, then the score screen.
        while (Application.loadedLevelName != "OutOfTime" && Time.time < 600)
        {
            Engine.Run(30f, Frame);
            // OutOfTime holds only TimeOut, so there is no arena HUD left to read.
            if (Application.loadedLevelName != "OutOfTime") Hud();
        }
        GameObject.Find("TimeOut").SendMessage("OnMouseDown");
        Until("GameScore", 5);

        // The score screen: the final score.
        GameManager.instance.CalculateGameScore();
        Console.WriteLine("Score: game " + GameManager.scoreGameScore + ", time " + GameManager.scorePlusTimeTaken +
            ", kills " + GameManager.scoreTurretsKilled + ", last standing " + GameManager.scoreLastStanding + ", final " + GameManager.scoreFinalScore);
        // The exit code is 0 only when the run ends on the score screen.
        return Application.loadedLevelName == "GameScore" ? 0 : 1;
    }

    /// <summary>
    /// Steps at most seconds / Frame frames (5 s is 250 frames) and throws if the level still isn't
    /// loaded.
    /// </summary>
    static void Until(string level, float seconds)
    {
        for (float t = 0; t < seconds && Application.loadedLevelName != level; t += Frame) Engine.Step(Frame);
        if (Application.loadedLevelName != level) throw new Exception(level + " was not loaded");
    }

    /// <summary>
    /// Press, run, release, then one more frame so the release takes effect.
    /// </summary>
    static void Hold(string button, float seconds)
    {
        Input.Press(button);
        Engine.Run(seconds, Frame);
        Input.Release(button);
        Engine.Step(Frame);
    }

    static void Hud()
    {
        GameObject player = GameObject.Find("Player");
        // The player may be gone by now; armour then shows as -.
        var logic = player == null ? null : player.GetComponent<TurretGameLogic>();
        string score = "";
        // Five digits taken from the counters' frames, first to fifth.
        for (int i = 1; i <= 5; i++) score += GameObject.Find("ScoreDisplay/score_counter" + i).GetComponent<ScoreTextureSet>().texture.frame;
        Console.WriteLine("[hud " + Round(Time.time) + "s] timer " + GameObject.Find("timer").GetComponent<TimerTextureSet>().texture.frame +
            ", armour " + (logic == null ? "-" : logic.howMuchArmour.ToString()) + ", score " + score +
            ", wind " + GameObject.Find("GUI/wind").guiText.text + ", kills " + GameObject.Find("GUI/kills").guiText.text +
            ", " + GameObject.Find("GUI/angle").guiText.text.Replace("\n", ", "));
    }

    /// <summary>
    /// Rounds to one decimal, so 123.46 becomes 123.5.
    /// </summary>
    static float Round(float v) { return Mathf.Round(v * 10) / 10; }
}
