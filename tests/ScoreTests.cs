/*
 * Tests the score screen, score posting, the high-score lists and the registration check against a
 * local HTTP score server started for each test. Server picks a free loopback port, starts the
 * server there when asked, and redirects WWW_HOST until it is disposed. Until keeps stepping the
 * engine while real network replies arrive. Tests set PlayerPrefs and GameManager statics, boot a
 * GameManager, and read GUI text, level names and what the server holds. Each test that turns DEMO
 * off turns it back on.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The score screen, posting a score, high scores and stats, and registration,
// against the score server stand-in (stubs/ScoreServer) on a free loopback port. Nothing here makes
// a valid registration code: every test runs behind DHS.getMac.
public class ScoreTests
{
    // Starts the score server (or only picks a port with nothing on it) and points WWW_HOST at it.
    sealed class Server : IDisposable
    {
        /// <summary>
        /// Null when the server is not started; Dispose then only restores WWW_HOST.
        /// </summary>
        readonly HttpListener listener;
        /// <summary>
        /// The WWW_HOST value from before the test, which may be null; Dispose puts it back.
        /// </summary>
        readonly string previous = Environment.GetEnvironmentVariable("WWW_HOST");
        public Server(bool running = true)
        {
            // Binding port 0 lets the operating system choose a free port. The probe is stopped at
            // once so the server, or nothing at all, can take that port. An unused port makes
            // every request fail to connect.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            if (running) listener = ScoreServer.Start(port);
            Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
        }
        /// <summary>
        /// Requests a path under the high-score route, waits with Until, and returns the body.
        /// Tests use it both to seed scores and to read what the server stores.
        /// </summary>
        public string Get(string address)
        {
            var www = new WWW("www.scores-host.example/highscores/" + address);
            Until(() => www.isDone);
            return www.text;
        }
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WWW_HOST", previous);
            listener?.Close();
        }
    }

    /// <summary>
    /// Steps 0.02-second frames with a 2 ms sleep between them so network replies can arrive. It
    /// stops when done is true or after 5 seconds of wall-clock time, and the final assert fails a
    /// timed-out test instead of hanging.
    /// </summary>
    static void Until(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.ElapsedMilliseconds < 5000) { Engine.Step(0.02f); System.Threading.Thread.Sleep(2); }
        Assert.True(done());
    }

    // The full game with a code that is not valid for the e-mail.
    static void Unregistered()
    {
        GameManager.DEMO = false;
        PlayerPrefs.SetString("hsEmail", "player@example.com");
        PlayerPrefs.SetString("hsCache", "0123456789ABCDEF0123456789ABCDEF");
    }

    /// <summary>
    /// Registers the levels, builds a GameManager and runs one frame so the manager is in place
    /// before any level loads.
    /// </summary>
    static void Boot()
    {
        Levels.Register();
        Engine.Build(() => Levels.BuildGameManager());
        Engine.Step(0.02f);
    }

    // The high-score screen as the game loads it.
    static void HighScoresLevel(out GUIText list, out GUIText stats)
    {
        Application.LoadLevel("HighScores");
        Engine.Step(0.02f);
        list = GameObject.Find("HighScores").guiText;
        stats = GameObject.Find("PlayerStats").guiText;
    }

    /// <summary>
    /// Builds a named object holding a GUIText plus the given scripts inside Engine.Build, and
    /// returns the GUIText so a test can read what the scripts write.
    /// </summary>
    static GUIText Text(string name, params Type[] scripts)
    {
        GUIText text = null;
        Engine.Build(() =>
        {
            var go = new GameObject(name);
            text = go.AddComponent<GUIText>();
            foreach (Type script in scripts) go.AddComponent(script);
        });
        return text;
    }

    [Fact]
    public void Score_screen_buttons_ask_for_a_name_keep_it_and_in_the_demo_go_straight_on()
    {
        Engine.Reset();
        using var server = new Server();
        Unregistered();
        Boot();
        GameManager.gameScore = 500;
        Application.LoadLevel("GameScore");
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        GameObject dialog = GameObject.Find("NameDialog");
        GUIText name = GameObject.Find("PlayersName").guiText;
        Assert.Equal("", name.text);

        // With the name field empty, Play and Back both show the name dialog instead of leaving; a
        // second later the level is still GameScore.
        GameObject.Find("PlayButton").SendMessage("OnMouseDown");
        Assert.True(dialog.guiTexture.enabled);
        // The dialog is hidden again so the Back click can be seen to show it anew.
        dialog.guiTexture.enabled = false;
        GameObject.Find("BackButton").SendMessage("OnMouseDown");
        Assert.True(dialog.guiTexture.enabled);
        Engine.Run(1f);
        Assert.Equal("GameScore", Application.loadedLevelName);

        // A name: the back button posts (behind the registration: HsNo), keeps the name and goes on.
        name.text = "Ann";
        GameManager.realTime = 0; GameManager.playerScore = GameManager.scoreBombers = GameManager.scoreDropships = 0; GameManager.youWon = false;
        GameObject.Find("BackButton").SendMessage("OnMouseDown");
        // The click copies 500 into scoreFinalScore, stores the name in PlayerPrefs and zeroes
        // gameScore before the next level loads.
        Assert.Equal(500, GameManager.scoreFinalScore);
        Assert.Equal("Ann", PlayerPrefs.GetString("Player's Name"));
        Assert.Equal(0, GameManager.gameScore);
        Engine.Step(0.02f);
        Assert.Equal("HsNo", Application.loadedLevelName);
        // The server's list is still empty, so the unregistered post sent nothing.
        Assert.Equal("", server.Get("getHS.php"));

        // The demo: no name asked, straight on to the arena (play) or GameStart (back).
        GameManager.DEMO = true;
        Application.LoadLevel("GameScore");
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        GameObject.Find("BackButton").SendMessage("OnMouseDown");
        // In the demo the dialog stays hidden.
        Assert.False(GameObject.Find("NameDialog").guiTexture.enabled);
        Until(() => Application.loadedLevelName == "GameStart");
        Application.LoadLevel("GameScore");
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        GameManager.gameScore = 700;
        GameObject.Find("PlayButton").SendMessage("OnMouseDown");
        Assert.Equal(0, GameManager.gameScore);
        Engine.Step(0.02f);
        // Play loads the arena chosen in whichLevel.
        Assert.Equal(GameManager.whichLevel, Application.loadedLevelName);
    }

    [Fact]
    public void PostScore_without_a_valid_registration_loads_HsNo_and_posts_nothing()
    {
        Engine.Reset();
        using var server = new Server();
        Unregistered();
        Boot();
        GameManager.errorMessage = "";
        // PostScore runs as a coroutine on the manager, and one frame later it has already
        // switched to HsNo.
        GameManager.instance.StartCoroutine_Auto(GameManager.instance.PostScore(4321, 3, 60f, "Ann"));
        Engine.Step(0.02f);
        Assert.Equal("HsNo", Application.loadedLevelName);
        // Half a second later there is still no error message and nothing on the server.
        Engine.Run(0.5f);
        Assert.Equal("", GameManager.errorMessage);
        Assert.Equal("", server.Get("getHS.php"));
        GameManager.DEMO = true;
    }

    /// <summary>
    /// Fills the statistics that go into a posted score; with these values the fought field is
    /// expected as 5.
    /// </summary>
    static void Round(string name, int score)
    {
        PlayerPrefs.SetString("Player's Name", name);
        GameManager.scoreFinalScore = score;
        GameManager.playerScore = 3;
        GameManager.enemiesFought = 1;
        GameManager.sel_enemies = 4;
        GameManager.shotsFired = 12;
        GameManager.directHits = 2;
        GameManager.radiusblastHits = 5;
        GameManager.bombersDestroyed = 1;
        GameManager.dropshipsDestroyed = 0;
        GameManager.realTime = 95.5f;
    }

    [Fact]
    public void The_high_score_level_fills_its_lists_best_first_and_without_a_registration_posts_nothing()
    {
        Engine.Reset();
        using var server = new Server();
        GameManager.DEMO = true;
        Boot();
        // Two scores are posted straight to the server first. The higher one is posted second, so
        // a list in the right order shows the sorting is real.
        foreach (var (name, score) in new[] { ("Bo", 900), ("Ann Lee", 4321) }) // scores already on the server
            server.Get("post_score_15.asp?name=" + WWW.EscapeURL(name) + "&score=" + score + "&killed=3&fought=5&shotsfired=12&directhits=2&radiusblast=5&bombers=1&dropships=0");
        // Round puts a larger score in the statistics, but with DEMO on PostedScore stays empty
        // and the score never reaches the server.
        Round("Cy", 5000);

        GUIText list, stats;
        HighScoresLevel(out list, out stats);
        GUIText top = GameObject.Find("TopScores").guiText;
        // The three lists fill from separate requests, so the wait lasts until every one is
        // non-empty.
        Until(() => list.text != "" && stats.text != "" && top.text != "");
        Assert.Equal("", GameObject.Find("PostedScore").guiText.text);
        Assert.Equal("1. Ann Lee 4321\n2. Bo 900\n", server.Get("getHS.php"));
        Assert.Equal("1. Ann Lee 4321\n2. Bo 900\n", list.text);
        Assert.Equal("1. Ann Lee 4321 killed 3/5 shots 12 direct 2 blast 5 bombers 1 dropships 0\n"
            + "2. Bo 900 killed 3/5 shots 12 direct 2 blast 5 bombers 1 dropships 0\n", stats.text);
        Assert.Equal("1. Ann Lee 4321\n2. Bo 900\n", top.text);
    }

    [Fact]
    public void Without_the_server_the_lists_say_unable_to_connect_and_the_top_scores_log_Failed()
    {
        Engine.Reset();
        using var server = new Server(running: false);
        GameManager.DEMO = true;
        Boot();
        // Console output is captured so the top-scores request can be seen logging Failed; finally
        // restores stdout even when an assert throws.
        var log = new StringWriter();
        TextWriter stdout = Console.Out;
        Console.SetOut(log);
        try
        {
            GUIText list, stats;
            HighScoresLevel(out list, out stats);
            Until(() => list.text != "" && stats.text != "" && log.ToString().Contains("Failed"));
            Assert.Equal("Unable to connect to the server", list.text);
            Assert.Equal("Unable to connect to the server", stats.text);
            // The top-scores list stays empty; only the log shows its failure.
            Assert.Equal("", GameObject.Find("TopScores").guiText.text);
        }
        finally { Console.SetOut(stdout); }
    }

    [Fact]
    public void SendHS_fields_are_PostScores_and_md5Encode_adds_a_hash_of_them()
    {
        Engine.Reset();
        GameManager.DEMO = true;
        Boot();
        Round("Ann", 4321);
        Hashtable fields = new SendHS().sendHS();
        // Keys are compared sorted because a Hashtable has no fixed order.
        Assert.Equal(new[] { "bombers", "cbunker", "difficulty", "directhits", "dropships", "email", "env", "fought", "hbunker", "killed", "last",
            "mbunker", "name", "radiusblast", "sbunker", "score", "shotsfired", "time", "turrets", "userid", "ver" }, Keys(fields));
        Assert.Equal(4321, fields["score"]);
        Assert.Equal(5, fields["fought"]);
        Assert.Equal("Ann", fields["name"]);
        Assert.Equal("1.6", fields["ver"]);

        Hashtable encoded = new hashManipulator().md5Encode(fields);
        // md5Encode returns the same fields plus one hash key holding a 32-digit lowercase hex
        // MD5.
        Assert.Equal(fields.Count + 1, encoded.Count);
        Assert.Equal("Ann", encoded["name"]);
        Assert.Matches("^[0-9a-f]{32}$", (string)encoded["hash"]);
        fields["score"] = 4322;
        // Changing the score by one changes the hash, so the hash covers the score field.
        Assert.NotEqual(encoded["hash"], new hashManipulator().md5Encode(fields)["hash"]);
    }

    /// <summary>
    /// Sorts the table's keys ordinally into a string array; the typed ToArray throws if any key is
    /// not a string.
    /// </summary>
    static string[] Keys(Hashtable table)
    {
        var keys = new ArrayList(table.Keys);
        keys.Sort(StringComparer.Ordinal);
        return (string[])keys.ToArray(typeof(string));
    }

    [Fact]
    public void Full_game_without_registration_goes_back_from_the_arena_and_the_demo_says_UnRegistered()
    {
        Engine.Reset();
        Unregistered();
        Boot();
        Application.LoadLevel("AlpineLevel");
        Engine.Step(0.02f);
        Assert.Equal("AlpineLevel", Application.loadedLevelName);
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        // In the unregistered full game the arena loads, but two frames later the game is back on
        // GameStart.
        Assert.Equal("GameStart", Application.loadedLevelName);

        GameManager.DEMO = true;
        GUIText version = Text("Version", typeof(setupTxt));
        Engine.Step(0.02f);
        // With DEMO on, setupTxt writes the version with the UnRegistered mark.
        Assert.Equal("v1.6 - UnRegistered", version.text);
    }
}
