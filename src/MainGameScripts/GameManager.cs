/*
 * Holds the game's shared session state and settings in static fields. It also runs the round from
 * setup through countdown to final scoring. ArePrefsSet (or ArePrefsSetForDemo) picks the arena
 * and sets wind, CPU tuning and the round time. StartGame then arms the countdown, which Update
 * ticks each frame through RunTimer until it reaches zero and a Waiting coroutine is started.
 * During play, GameScoring and DisplayScore add points and push five digits to HUD objects.
 * CalculateGameScore turns the totals into the post-game score fields. Saved settings are read
 * from PlayerPrefs in Awake and written back when the music or info toggles change.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public partial class GameManager : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Filled in by Main with the first GameManager found if none is set, and cleared in
    /// OnApplicationQuit.
    /// </summary>
    public static GameManager instance;
    private string vn = "1.6";
    public static bool DEMO = true;
    /// <summary>
    /// These flags and counters are static, so every script reads the same values and they outlive
    /// scene loads.
    /// </summary>
    public static bool canPlay = false;
    public static bool ready = false;
    public static bool hsset = false;
    public static bool playerProjectileInFlight = false;
    public static string errorMessage = "";
    public static int cpuWaitTime = 5;
    public static float cpuDumbness = 1.0f;
    public static float gameWind = 0.0f;
    public static float gameWindReal = 0.0f;
    /// <summary>
    /// Read once when the type is first initialized, so the value does not follow later resolution
    /// changes.
    /// </summary>
    public static int screenWidth = UnityEngine.Screen.width;
    public static bool playerDead = false;
    public static string whichLevelHaveIPlayed = "";
    public static string whichLevel = "";
    public static int cpuTurrets = 0; // cpu controlled turrets
    public static object countdownGUITexture;
    public static object healthGUITexture;
    public static object velocityGUITexture;

    /// <summary>
    /// Only filterHS is written in this class, from PlayerPrefs in Awake when not in demo mode.
    /// </summary>
    public static System.Collections.Hashtable pbSettings = new System.Collections.Hashtable();
    public static int playMusic = 1;
    public static int sel_enemies = 1;
    public static int sel_turret = 1;
    public static int sel_env = 0;
    public static int sel_diff = 1;
    public static int showInfo = 0;

    public static UnityEngine.Transform coolCamGO;

    // memory of bonus ramaining
    int healthIconCount = 0;
    int nukeIconCount = 0;

    public static string email = "";
    public static int filterHS = 0;
    public static string userid = "";

    /// <summary>
    /// Shared by SetBonusIcon and SetMegaBlastIcon so the icon objects are looked up on the first
    /// call only.
    /// </summary>
    public static bool grabbedBonusIconsGOs = false;

    public static int nukeAvailable = 0;
    public static bool nukeEnabled = false;
    public static int healthBunkerCount = 0;
    public static int nukeBunkerCount = 0;
    public static int bonusBunkerCount = 0;
    public static bool shieldState = false;
    public static bool shieldAvailable = false;
    public static int shieldBunkerCount = 0;
    public static int shieldTime = 5;
    public static bool dropshipActive = false;
    public static UnityScript.Lang.Array replaceTurret = new UnityScript.Lang.Array();
    public static int dropshipMax = 6;
    public static int dropshipsDestroyed = 0;
    
    // stats
    public static int bombersDestroyed = 0;
    public static int bunkerMDestroyed = 0;
    public static int bunkerSDestroyed = 0;
    public static int bunkerHDestroyed = 0;
    public static int bunkerCDestroyed = 0;
    public static int enemiesDestroyed = 0;
    public static int enemiesFought = 0;
    public static int radiusblastHits = 0;
    public static int directHits = 0;
    public static int shotsFired = 0;
    public static string LastGameStats = "You haven't played any games yet this session!";
    int timeToAdd = 15;
    public static bool storePRotationState = false;
    public static bool storeHRotationState = false;
    public static int howManyEscapes = 0;
    public static int haveHit = 0;
    
    //post game
    public static bool youWon = false;
    public static bool gameOver = false;
    public static int scoreTurretsFought = 0;
    public static int scoreTurretsDestroyed = 0;
    public static int scoreTimeLasted = 0;
    public static int scoreGameScore = 0;
    public static int scoreLastStanding = 0;
    public static int scoreTurretsKilled = 0;
    public static int scorePlusTimeTaken = 0;
    public static int scoreFinalScore = 0;
    public static int scoreBombers = 0;
    public static int scoreDropships = 0;
    public static int scoreHBunkers = 0;
    public static int scoreMBunkers = 0;
    public static int scoreCBunkers = 0;
    public static int scoreSBunkers = 0;

    //timer and game values
    public static int playerScore = 0;
    public static string playWhichTurretSound = "";
    public static int gameScore = 0;
    public static int lastStanding = 0;
    public static bool scoreSet = false;
    public static bool selectPlayer = false;
    public static bool playerSelected = false;
    string gameMode = "beginner";
    bool enemiesSelected = false;
    bool playerTurretSelected = false;
    bool gameDifficultySelected = false;
    public static object playerTurret;
    public static object gameDifficulty;
    public static object gameArena;
    public static object playersName;
    object bonusHealth;
    object bonusNuke;
    object bonusRadar;
    object bonusBomber;
    object bonusShield;
    object bonusStoreRotate;
    object countdownTextGO;
    bool findGONow = false;
    public static UnityEngine.Vector3 tempDropshipPos;

    // sound
    public UnityEngine.GameObject GameAudio;
    public UnityEngine.GameObject MenuAudio;

    // hud and score display
    object ScoreText1;
    object ScoreText2;
    object ScoreText3;
    object ScoreText4;
    object ScoreText5;
    object countDownGUI;
    bool startTimer = false;
    /// <summary>
    /// These four are untyped, so the timer arithmetic on them goes through runtime operator
    /// dispatch. origTime is the round length from ArePrefsSet, and timeLeft counts down from it.
    /// realTime accumulates time survived. Any amount put in timeAdded is added to timeLeft on the
    /// next tick and then zeroed.
    /// </summary>
    public static object origTime;
    public static object realTime;
    public static object timeAdded;
    public static object timeLeft;

    /// <summary>
    /// Drops the static reference so that a later lookup in Main has to find the object again.
    /// </summary>
    public void OnApplicationQuit()
    {
        instance = null;
    }

    /// <summary>
    /// Keeps this object across scene loads and restores normal time speed in case a previous scene
    /// left it paused or scaled. It then loads the saved settings, but demo mode forces turret 2,
    /// arena 3 and beginner difficulty.
    /// </summary>
    public void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
        if (UnityEngine.Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }

        if (!(DEMO))
        {
            sel_enemies = PlayerPrefs.GetInt("Number Of Opponents", sel_enemies);
            sel_turret = PlayerPrefs.GetInt("Player Turret", sel_turret);
            sel_env = PlayerPrefs.GetInt("Game Arena", sel_env);
            playMusic = PlayerPrefs.GetInt("playMusic", playMusic);
            userid = PlayerPrefs.GetString("hsCache", userid);
            email = PlayerPrefs.GetString("hsEmail", email);
            showInfo = PlayerPrefs.GetInt("showinfo", showInfo);
            // Both music sources take the same saved 0 or 1 value that the ToggleMusic button
            // writes.
            MenuAudio.audio.volume = PlayerPrefs.GetInt("music", 1);
            GameAudio.audio.volume = PlayerPrefs.GetInt("music", 1);
            // The stored difficulty is saved as text. The default is the text for the current
            // sel_diff, so with sel_diff 1 it is "beginner", and ReturnLevelNumber turns that back
            // into 1. Unrecognized text gives 0, which ArePrefsSet treats as beginner settings.
            gameDifficulty = PlayerPrefs.GetString("Game Difficulty", ReturnLevelText(sel_diff));
            sel_diff = ReturnLevelNumber(gameDifficulty);
            pbSettings["filterHS"] = PlayerPrefs.GetInt("filterHS", 0);
        }
        else
        {
            sel_enemies = PlayerPrefs.GetInt("Number Of Opponents", sel_enemies);
            sel_turret = 2;
            // Arena 3 maps to CanyonLevel in GrabUserSelectedLevel, which matches the demo branch
            // of SelectGameArenaRandomOrNot.
            sel_env = 3;
            playMusic = PlayerPrefs.GetInt("playMusic", playMusic);
            showInfo = PlayerPrefs.GetInt("showinfo", showInfo);
            MenuAudio.audio.volume = PlayerPrefs.GetInt("music", 1);
            GameAudio.audio.volume = PlayerPrefs.GetInt("music", 1);
            gameDifficulty = "beginner";
            sel_diff = ReturnLevelNumber(gameDifficulty);
        }
    }

    /// <summary>
    /// Marks the manager ready and starts the menu music once Awake has set the volumes.
    /// </summary>
    public void Start()
    {
        nukeEnabled = false;
        ready = true;
        PlayMenuAudio();
    }

    /// <summary>
    /// Ticks the round countdown while it is running and handles the music and info toggle buttons.
    /// </summary>
    public void Update()
    {
        if (startTimer)
        {
            // RunTimer is called here only while startTimer is true, so this comparison is the
            // tick itself: every frame it advances the clock and tests whether time has run out.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RunTimer(), 0)))
            {
                Time.timeScale = 1;
                startTimer = false;
                // Restores the full round time and clears startTimer so that the end-of-round
                // coroutine is started only once.
                timeLeft = origTime;
                youWon = false;
                // If gameOver is already set, the GameScore scene name is passed; otherwise the
                // round ended on time and OutOfTime is passed.
                if (gameOver)
                {
                    StartCoroutine(Waiting(1, "GameScore"));
                }
                else
                {
                    StartCoroutine(Waiting(1, "OutOfTime"));
                }
            }
            else if (findGONow && RuntimeServices.ToBool(countdownTextGO))
            {
                // Pushes the updated remaining time to the HUD timer object every frame while the
                // round is running.
                UnityRuntimeServices.Invoke(countdownTextGO, "SendMessage", new object[]{
					"SetTimerTexture",
					timeLeft
				}, typeof(UnityEngine.MonoBehaviour));
            }
        }
        // Each source flips between 0 and 1 on its own. MenuAudio's new volume is then saved as
        // the single music setting that Awake reads for both.
        if (Input.GetButtonUp("ToggleMusic"))
        {
            if (GameAudio.audio.volume == 0)
            {
                GameAudio.audio.volume = 1;
            }
            else
            {
                GameAudio.audio.volume = 0;
            }
            if (MenuAudio.audio.volume == 0)
            {
                MenuAudio.audio.volume = 1;
            }
            else
            {
                MenuAudio.audio.volume = 0;
            }
            PlayerPrefs.SetInt("music", (int)MenuAudio.audio.volume);
        }
        // Flips showInfo between 0 and 1 and saves it at once, so the choice survives a restart.
        if (Input.GetButtonUp("Info"))
        {
            if (showInfo != 0)
            {
                showInfo = 0;
            }
            else
            {
                showInfo = 1;
            }
            PlayerPrefs.SetInt("showinfo", showInfo);
        }
    }

    /// <summary>
    /// A nonzero sel_env chooses a fixed arena. Zero means random: demo mode always gets
    /// CanyonLevel, and otherwise a level is drawn from Random.Range(1, 9). The integer overload
    /// excludes the upper bound, so the draw is 1 to 8.
    /// </summary>
    public void SelectGameArenaRandomOrNot() // pick one of the available levels
    {
        if (sel_env != 0)
        {
            GrabUserSelectedLevel(sel_env);
        }
        else
        {
            if (DEMO)
            {
                whichLevel = "CanyonLevel";
            }
            else
            {
                int num = UnityEngine.Random.Range(1, 9);
                bool goodNum = false;
                PickMeAnUnplayedRandomLevel(num);
                // Redraws until the level differs from the last random pick, then records it, so
                // two random rounds in a row never land on the same arena.
                while (!(goodNum))
                {
                    if (whichLevel == whichLevelHaveIPlayed)
                    {
                        num = UnityEngine.Random.Range(1, 9);
                        PickMeAnUnplayedRandomLevel(num);
                    }
                    else
                    {
                        goodNum = true;
                        whichLevelHaveIPlayed = whichLevel;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps arena numbers 1 to 8 to scene names; any other value leaves whichLevel as it was.
    /// </summary>
    public void GrabUserSelectedLevel(object selected)
    {
        if (RuntimeServices.EqualityOperator(selected, 1)){
            whichLevel = "AlpineLevel";

        } else if (RuntimeServices.EqualityOperator(selected, 2)){
            whichLevel = "SnowLevel";

        } else if (RuntimeServices.EqualityOperator(selected, 3)){
            whichLevel = "CanyonLevel";

        } else if (RuntimeServices.EqualityOperator(selected, 4)){
            whichLevel = "MonolithLevel";

        } else if (RuntimeServices.EqualityOperator(selected, 5)){
            whichLevel = "FaultlineLevel";

        } else if (RuntimeServices.EqualityOperator(selected, 6)){
            whichLevel = "LavaLevel";

        } else if (RuntimeServices.EqualityOperator(selected, 7)){
            whichLevel = "MoonLevel";

        } else if (RuntimeServices.EqualityOperator(selected, 8)){
            whichLevel = "RingLevel";
        }
    }

    /// <summary>
    /// Reverse of GrabUserSelectedLevel: scene name to number, or 0 when the name is not one of the
    /// eight.
    /// </summary>
    public int LevelNum(object levelName)
    {
        int result = 0;
        if (RuntimeServices.EqualityOperator(levelName, "AlpineLevel")){
            result = 1;

        } else if (RuntimeServices.EqualityOperator(levelName, "SnowLevel")) {
            result = 2;

        } else if (RuntimeServices.EqualityOperator(levelName, "CanyonLevel")) {
            result = 3;

        } else if (RuntimeServices.EqualityOperator(levelName, "MonolithLevel")) {
            result = 4;

        } else if (RuntimeServices.EqualityOperator(levelName, "FaultlineLevel")) {
            result = 5;

        } else if (RuntimeServices.EqualityOperator(levelName, "LavaLevel")) {
            result = 6;

        } else if (RuntimeServices.EqualityOperator(levelName, "MoonLevel")) {
            result = 7;

        } else if (RuntimeServices.EqualityOperator(levelName, "RingLevel")) {
            result = 8;
        }
        return result;

    }

    /// <summary>
    /// Called per kill: it increments the kill count in playerScore and adds points by difficulty
    /// (500, 1000, 1500 or 2000 for levels 1 to 4). A difficulty outside 1 to 4 still counts the
    /// kill but adds no points and does not refresh the display.
    /// </summary>
    public void GameScoring()
    {
        // stats
        playerScore = checked(playerScore + 1);

        // player score
        int difficulty = sel_diff;
        if (difficulty == 1)
        {
            gameScore = checked(gameScore + 500);
            DisplayScore();

        }
        else if (difficulty == 2)
        {
            gameScore = checked(gameScore + 1000);
            DisplayScore();

        }
        else if (difficulty == 3)
        {
            gameScore = checked(gameScore + 1500);
            DisplayScore();

        }
        else if (difficulty == 4)
        {
            gameScore = checked(gameScore + 2000);
            DisplayScore();
        }
    }

    /// <summary>
    /// Negative scores show as 0. The score is zero-padded to five digits, so 730 becomes "00730",
    /// and each digit is sent to the matching counter object in turn.
    /// </summary>
    public void DisplayScore()
    {
        if (gameScore < 0)
        {
            gameScore = 0;
        }
        string str = gameScore.ToString().PadLeft(5, '0');
        // A score of 100000 or more pads to six or more characters and fails this check, so the
        // display keeps its previous digits.
        if (str.Length == 5)
        {
            for (int i = 0; i < 5; i = checked(i + 1))
            {
                int digit = int.Parse(str.Substring(i, 1));
                int position = checked(i + 1);
                if (position == 1)
                {
                    UnityRuntimeServices.Invoke(ScoreText1, "SendMessage", new object[]{
						"SetScoreTexture",
						digit
					}, typeof(UnityEngine.MonoBehaviour));

                }
                else if (position == 2)
                {
                    UnityRuntimeServices.Invoke(ScoreText2, "SendMessage", new object[]{
						"SetScoreTexture",
						digit
					}, typeof(UnityEngine.MonoBehaviour));

                }
                else if (position == 3)
                {
                    UnityRuntimeServices.Invoke(ScoreText3, "SendMessage", new object[]{
						"SetScoreTexture",
						digit
					}, typeof(UnityEngine.MonoBehaviour));

                }
                else if (position == 4)
                {
                    UnityRuntimeServices.Invoke(ScoreText4, "SendMessage", new object[]{
						"SetScoreTexture",
						digit
					}, typeof(UnityEngine.MonoBehaviour));

                }
                else if (position == 5)
                {
                    UnityRuntimeServices.Invoke(ScoreText5, "SendMessage", new object[]{
						"SetScoreTexture",
						digit
					}, typeof(UnityEngine.MonoBehaviour));
                }
            }
        }
    }

    /// <summary>
    /// Builds the post-game fields from the round totals. Worked example: gameScore 3000, 6 kills,
    /// difficulty 2, won alive, realTime 95. The final score is 3000 + 7500 + 95 + 600 +
    /// scoreBombers + scoreDropships, and scoreGameScore becomes 3600.
    /// </summary>
    public void CalculateGameScore()
    {
        scoreGameScore = gameScore;
        scoreFinalScore = scoreGameScore;

        // fought
        scoreTurretsFought = checked(enemiesFought + sel_enemies);

        // destroyed
        scoreTurretsDestroyed = playerScore;

        // time taken
        scoreTimeLasted = (int)UnityEngine.Mathf.Round(RuntimeServices.UnboxSingle(realTime));

        // The last-standing bonus is paid only if the player won and did not die. The amount is
        // 5000, 7500, 10000 or 15000 by difficulty; an out-of-range difficulty sets lastStanding
        // to 1 without adding a bonus.
        if (youWon && !playerDead)
        {
            int difficulty = sel_diff;
            if (difficulty == 1)
            {
                scoreFinalScore = checked(scoreFinalScore + 5000);
                scoreLastStanding = 5000;

            }
            else if (difficulty == 2)
            {
                scoreFinalScore = checked(scoreFinalScore + 7500);
                scoreLastStanding = 7500;

            }
            else if (difficulty == 3)
            {
                scoreFinalScore = checked(scoreFinalScore + 10000);
                scoreLastStanding = 10000;

            }
            else if (difficulty == 4)
            {
                scoreFinalScore = checked(scoreFinalScore + 15000);
                scoreLastStanding = 15000;
            }
            lastStanding = 1;
        }
        else
        {
            lastStanding = 0;
            scoreLastStanding = 0;
        }

        // The seconds survived are also added straight onto the final score as points.
        scorePlusTimeTaken = RuntimeServices.UnboxInt32(realTime);
        scoreFinalScore = checked(scoreFinalScore + scorePlusTimeTaken);

        // bonus section
        scoreTurretsKilled = checked(playerScore * 100);

        scoreGameScore = checked(scoreGameScore + scoreTurretsKilled);
        scoreFinalScore = checked(scoreFinalScore + scoreTurretsKilled);

        scoreFinalScore = checked(scoreFinalScore + scoreBombers);
        scoreFinalScore = checked(scoreFinalScore + scoreDropships);
    }

    /// <summary>
    /// Must follow ArePrefsSet or ArePrefsSetForDemo, because the timer display and countdown use
    /// the origTime and timeLeft they set. It also needs the HUD objects already in the scene,
    /// since it looks them up by name.
    /// </summary>
    public void StartGame()
    {
        gameScore = 0;
        startTimer = true;
        findGONow = true;
        SetUpHUDTimer();
        SetUpScoreDisplay();
    }

    /// <summary>
    /// One frame's tick. Pending bonus time is folded in first, then the frame time is subtracted.
    /// With timeLeft 10, timeAdded 15 and deltaTime 0.02, the result is 24.98. Survival time stops
    /// growing once the player is dead, but the countdown keeps running.
    /// </summary>
    public object RunTimer()
    {
        timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", timeLeft, timeAdded);
        timeAdded = 0;
        if (!(playerDead))
        {
            realTime = RuntimeServices.InvokeBinaryOperator("op_Addition", realTime, UnityEngine.Time.deltaTime);
        }
        timeLeft = RuntimeServices.InvokeBinaryOperator("op_Subtraction", timeLeft, UnityEngine.Time.deltaTime);
        return timeLeft;
    }

    /// <summary>
    /// Picks the arena first, because the wind and the Monolith time bonus below depend on
    /// whichLevel. It then sets wind, CPU accuracy and wait, and the round length per difficulty.
    /// Finally it loads timeLeft and zeroes the kill count.
    /// </summary>
    public void ArePrefsSet()
    {
        SelectGameArenaRandomOrNot();
        playerTurretSelected = true;
        enemiesSelected = true;
        int roll = 0;
        if (sel_diff != 0)
        {
            int difficulty = sel_diff;
            if (difficulty == 1)
            {
                gameWind = 0;
                // Wind is stored both as set and divided by 1000, so a setting of 16 gives 0.016.
                gameWindReal = gameWind / 1000;
                cpuDumbness = 0.55f;
                cpuWaitTime = 6;
                // Round length grows with opponent count. With 3 opponents, beginner gets 181 + 6
                // = 187, advance 121 + 15 = 136, and expert 61 + 30 = 91 seconds.
                origTime = 181f + checked(sel_enemies * 2);

            }
            else if (difficulty == 2)
            {
                if (whichLevel == "SnowLevel")
                {
                    gameWind = 0;
                }
                else
                {
                    gameWind = 6;
                }
                gameWindReal = gameWind / 1000;
                cpuDumbness = 0.85f;
                cpuWaitTime = 3;
                origTime = 121f + checked(sel_enemies * 5);

            }
            else if (difficulty == 3)
            {
                if (whichLevel == "SnowLevel")
                {
                    gameWind = 0;
                }
                else if (whichLevel == "MonolithLevel")
                {
                    gameWind = 2;
                }
                else
                {
                    gameWind = 16;
                }
                gameWindReal = gameWind / 1000;
                cpuDumbness = 1f;
                cpuWaitTime = 1;
                origTime = 61f + checked(sel_enemies * 10);
                roll = UnityEngine.Random.Range(0, 10);
                // Random.Range(0, 10) gives 0 to 9, so selectPlayer is true for 0 to 5, six of ten
                // outcomes.
                if (!(roll > 5))
                {
                    selectPlayer = true;
                }
                else
                {
                    selectPlayer = false;
                }

            }
            else if (difficulty == 4)
            {
                origTime = 91f + checked(sel_enemies + 12);
                if (whichLevel == "SnowLevel")
                {
                    gameWind = 0;
                }
                else if (whichLevel == "MonolithLevel")
                {
                    gameWind = 2;
                }
                else
                {
                    gameWind = 10;
                }
                gameWindReal = gameWind / 1000;
                cpuDumbness = 1f;
                cpuWaitTime = 2;
                origTime = 91f + checked(sel_enemies + 12);
                roll = UnityEngine.Random.Range(0, 10);
                if (!(roll > 5))
                {
                    selectPlayer = true;
                }
                else
                {
                    selectPlayer = false;
                }

            }
            else
            {
                // Any difficulty number outside 1 to 4 falls back to beginner values and resets
                // the difficulty name to match.
                gameWind = 0;
                gameWindReal = gameWind / 1000;
                cpuDumbness = 0.55f;
                cpuWaitTime = 6;
                origTime = 181f + checked(sel_enemies * 2);
                gameDifficulty = "beginner";
            }
        }
        else
        {
            // A difficulty of 0 also gets beginner values but leaves gameDifficulty unchanged.
            gameWind = 0;
            gameWindReal = gameWind / 1000;
            cpuDumbness = 0.55f;
            cpuWaitTime = 6;
            origTime = 181f + checked(sel_enemies * 2);
        }
        // MonolithLevel gets 60 more seconds on top of any difficulty, so expert with 3 opponents
        // there gets 151.
        if (whichLevel == "MonolithLevel")
        {
            origTime = RuntimeServices.InvokeBinaryOperator("op_Addition", origTime, 60);
        }
        gameDifficultySelected = true;
        timeLeft = origTime;
        playerScore = 0;
    }

    /// <summary>
    /// Fixed beginner setup for demo mode. It also saves turret 2 and beginner difficulty. The
    /// arena is chosen last here because none of these values depend on the level.
    /// </summary>
    public void ArePrefsSetForDemo()
    {
        PlayerPrefs.SetInt("Player Turret", 2);
        PlayerPrefs.SetString("Game Difficulty", "beginner");
        playerTurretSelected = true;
        enemiesSelected = true;
        gameWind = 0;
        gameWindReal = gameWind / 1000;
        cpuDumbness = 0.55f;
        cpuWaitTime = 6;
        origTime = 181f + checked(sel_enemies * 2);
        selectPlayer = true;
        gameDifficultySelected = true;
        timeLeft = origTime;
        playerScore = 0;
        SelectGameArenaRandomOrNot();
    }

    /// <summary>
    /// Stops the countdown without starting the end-of-round coroutine and restores the full round
    /// time for the next start.
    /// </summary>
    public void StopResetTimer()
    {
        startTimer = false;
        findGONow = false;
        timeLeft = origTime;
    }

    /// <summary>
    /// Returns a coroutine built from t, level and this manager. Update starts it when the
    /// countdown ends, passing 1 and a scene name.
    /// </summary>
    public IEnumerator Waiting(object t, object level)
    {
        return new CompilerGenerated.Waiting___generator130_Enumerator(t, level, this);
    }

    public IEnumerator WaitingTimeOut(object t, object level)
    {
        return new CompilerGenerated.WaitingTimeOut___generator132_Enumerator(t, level);
    }

    /// <summary>
    /// Finds the HUD object named timer and shows one second less than the round length, so a
    /// 187-second round first shows 186.
    /// </summary>
    public void SetUpHUDTimer()
    {
        countdownTextGO = UnityEngine.GameObject.Find("timer");
        UnityRuntimeServices.Invoke(countdownTextGO, "SendMessage", new object[]{
			"SetTimerTexture",
			RuntimeServices.InvokeBinaryOperator("op_Subtraction", origTime, 1)
		}, typeof(UnityEngine.MonoBehaviour));
    }

    /// <summary>
    /// The five counters are found by path and kept for DisplayScore, which sends digit i to
    /// counter i.
    /// </summary>
    public void SetUpScoreDisplay()
    {
        ScoreText1 = UnityEngine.GameObject.Find("ScoreDisplay/score_counter1");
        ScoreText2 = UnityEngine.GameObject.Find("ScoreDisplay/score_counter2");
        ScoreText3 = UnityEngine.GameObject.Find("ScoreDisplay/score_counter3");
        ScoreText4 = UnityEngine.GameObject.Find("ScoreDisplay/score_counter4");
        ScoreText5 = UnityEngine.GameObject.Find("ScoreDisplay/score_counter5");
    }

    /// <summary>
    /// Returns a coroutine built from the given score values and this manager; nothing here starts
    /// it.
    /// </summary>
    public IEnumerator PostScore(object score, object killed, object timetaken, object player)
    {
        return new CompilerGenerated.PostScore___generator134_Enumerator(score, killed, timetaken, player, this);
    }

    public string ___vn()
    {
        return vn;
    }

    /// <summary>
    /// Exposes the static demo flag through an instance method.
    /// </summary>
    public bool ReturnDemoState()
    {
        return DEMO;
    }

    /// <summary>
    /// Clears the static flag that Start also sets false when a new manager starts.
    /// </summary>
    public void DoneWithNuke()
    {
        nukeEnabled = false;
    }
    /// <summary>
    /// Caches the bonus icon objects by path. Any that are missing stay null, and the later
    /// property calls on them depend on that lookup.
    /// </summary>
    public void GrabBonusIconsGOs()
    {
        bonusHealth = UnityEngine.GameObject.Find("BonusDisplay/Health");
        bonusNuke = UnityEngine.GameObject.Find("BonusDisplay/MegaBlast");
        bonusRadar = UnityEngine.GameObject.Find("BonusDisplay/Radar");
        bonusShield = UnityEngine.GameObject.Find("BonusDisplay/Shields");
        bonusStoreRotate = UnityEngine.GameObject.Find("BonusDisplay/StoreRotation");
    }
    /// <summary>
    /// Sets the MegaBlast icon's texture frame directly to the number the caller gives, instead of
    /// the on/off frames 1 and 0 used in SetBonusIcon.
    /// </summary>
    public void SetMegaBlastIcon(object frame_num) // switch main icon based on state
    {
        if (!(grabbedBonusIconsGOs))
        {
            GrabBonusIconsGOs();
            grabbedBonusIconsGOs = true;
        }
        object guiTex = RuntimeServices.GetProperty(bonusNuke, "guiTexture");
        object tex = RuntimeServices.GetProperty(guiTex, "texture");
        RuntimeServices.SetProperty(tex, "frame", frame_num);
        // The frame is changed on a value read out of a chain of properties, so the change is
        // written back through texture and guiTexture to reach the icon object.
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusNuke, "guiTexture", guiTex)});
    }

    /// <summary>
    /// "on" shows frame 1 of the named icon and any other state shows frame 0. Only health, radar,
    /// shield and storerot are handled; other names change nothing, and the MegaBlast icon goes
    /// through SetMegaBlastIcon instead.
    /// </summary>
    public void SetBonusIcon(object icon, object state) // switch main icon based on state
    {
        if (!(grabbedBonusIconsGOs))
        {
            GrabBonusIconsGOs();
            grabbedBonusIconsGOs = true;
        }
        if (RuntimeServices.EqualityOperator(state, "on"))
        {
            if (RuntimeServices.EqualityOperator(icon, "health"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusHealth, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusHealth, "guiTexture", guiTex)});

            }
            else if (RuntimeServices.EqualityOperator(icon, "radar"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusRadar, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusRadar, "guiTexture", guiTex)});

            }
            else if (RuntimeServices.EqualityOperator(icon, "shield"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusShield, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusShield, "guiTexture", guiTex)});

            }
            else if (RuntimeServices.EqualityOperator(icon, "storerot"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusStoreRotate, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusStoreRotate, "guiTexture", guiTex)});
            }
        }
        else
        {
            if (RuntimeServices.EqualityOperator(icon, "health"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusHealth, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusHealth, "guiTexture", guiTex)});

            }
            else if (RuntimeServices.EqualityOperator(icon, "radar"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusRadar, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusRadar, "guiTexture", guiTex)});

            }
            else if (RuntimeServices.EqualityOperator(icon, "shield"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusShield, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusShield, "guiTexture", guiTex)});

            }
            else if (RuntimeServices.EqualityOperator(icon, "storerot"))
            {
                object guiTex = RuntimeServices.GetProperty(bonusStoreRotate, "guiTexture");
                object tex = RuntimeServices.GetProperty(guiTex, "texture");
                RuntimeServices.SetProperty(tex, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(guiTex, "texture", tex), new UnityRuntimeServices.MemberValueTypeChange(bonusStoreRotate, "guiTexture", guiTex)});
            }
        }
    }

    /// <summary>
    /// Same number-to-scene mapping as GrabUserSelectedLevel, except that 9 also maps to RingLevel;
    /// other values leave whichLevel unchanged.
    /// </summary>
    public void PickMeAnUnplayedRandomLevel(object selected)
    {
        if (RuntimeServices.EqualityOperator(selected, 1))
        {
            whichLevel = "AlpineLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 2))
        {
            whichLevel = "SnowLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 3))
        {
            whichLevel = "CanyonLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 4))
        {
            whichLevel = "MonolithLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 5))
        {
            whichLevel = "FaultlineLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 6))
        {
            whichLevel = "LavaLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 7))
        {
            whichLevel = "MoonLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 8))
        {
            whichLevel = "RingLevel";

        }
        else if (RuntimeServices.EqualityOperator(selected, 9))
        {
            whichLevel = "RingLevel";
        }
    }

    /// <summary>
    /// Converts a difficulty name to 1 to 4, or to 0 for any other text, which ArePrefsSet then
    /// handles as beginner.
    /// </summary>
    public int ReturnLevelNumber(object text)
    {
        int result = 0;
        if (RuntimeServices.EqualityOperator(text, "beginner"))
        {
            result = 1;

        }
        else if (RuntimeServices.EqualityOperator(text, "advance"))
        {
            result = 2;

        }
        else if (RuntimeServices.EqualityOperator(text, "expert"))
        {
            result = 3;

        }
        else if (RuntimeServices.EqualityOperator(text, "uberhell"))
        {
            result = 4;
        }
        return result;
    }

    /// <summary>
    /// Inverse of ReturnLevelNumber. Numbers outside 1 to 4 return null.
    /// </summary>
    public string ReturnLevelText(object level)
    {
        string result = null;
        if (RuntimeServices.EqualityOperator(level, 1))
        {
            result = "beginner";

        }
        else if (RuntimeServices.EqualityOperator(level, 2))
        {
            result = "advance";

        }
        else if (RuntimeServices.EqualityOperator(level, 3))
        {
            result = "expert";

        }
        else if (RuntimeServices.EqualityOperator(level, 4))
        {
            result = "uberhell";
        }
        return result;
    }

    public void PlayGameAudio()
    {
        GameAudio.audio.Play();
    }

    public void PlayMenuAudio()
    {
        MenuAudio.audio.Play();
    }

    public void StopMenuAudio()
    {
        MenuAudio.audio.Stop();
    }

    public void StopGameAudio()
    {
        GameAudio.audio.Stop();
    }

    /// <summary>
    /// Fills the static instance reference on the first call only; later calls keep whatever is
    /// already stored.
    /// </summary>
    public void Main()
    {
        if (instance == null)
        {
            instance = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        }
    }
}
