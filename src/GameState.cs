/*
 * Runs one round's HUD and end-of-round checks from static GameManager values. Awake picks signed
 * wind components and sets the wind, kills and difficulty displays. Start may send the player back
 * to GameStart and swaps menu music for game music. Update refreshes the heading, pitch and
 * velocity readout. It also watches cpuTurrets, playerDead and playerProjectileInFlight to start
 * the end coroutines, or to show game over at triple speed. HowManyTurrets sets the shared static
 * count that TurretCountDown and TurretCountUp change before rewriting the kills line.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class GameState : UnityEngine.MonoBehaviour {

    private UnityEngine.GameObject playerTurret;

    private UnityEngine.GameObject playerBarrel;

    private bool turretsAllGone;

    private bool speedingUp;

    /// <summary>
    /// Boxed count shared statically. TurretCountDown and TurretCountUp apply arithmetic to it
    /// through dynamic operators, so it needs a numeric value from HowManyTurrets first.
    /// </summary>
    public static object howManyTurrets;

    /// <summary>
    /// Wind label set in Awake. It is left unchanged when gameWind matches none of 0, 6 or 16.
    /// </summary>
    public static object windStrength;

    private FireProjectile firescript;

    private BarrelPitch barrelscript;

    public UnityEngine.GUIText HUDwind;

    public UnityEngine.GUIText HUDangle;

    public UnityEngine.GUITexture HUDdifficulty;

    public UnityEngine.Texture2D advance2DTexture;

    public UnityEngine.Texture2D beginner2DTexture;

    public UnityEngine.Texture2D expert2DTexture;

    public UnityEngine.GUIText HUDkills;

    public UnityEngine.Transform GameOver;

    public UnityEngine.Camera noiseCam;

    public GameState() {
        ___initializer();
    }

    /// <summary>
    /// Signed wind components. Both take their magnitude from gameWindReal and differ only in sign.
    /// </summary>
    public static float xWind = 0f;

    public static float zWind = 0f;

    public virtual void Awake() {
        // Integer Random.Range excludes the upper bound, so each chance is 1 to 9. xWind is
        // positive for 1 to 5 (5 of 9 values). zWind is positive only for 6 to 9 (4 of 9 values).
        int xChance = UnityEngine.Random.Range(1, 10);
        int zChance = UnityEngine.Random.Range(1, 10);
        xWind = global::GameManager.gameWindReal;
        zWind = global::GameManager.gameWindReal;
        if (!(xChance > 5)) {
            xWind = ToPositive(xWind);
        }
        else {
            xWind = ToNegative(xWind);
        }
        if (zChance > 5) {
            zWind = ToPositive(zWind);
        }
        else {
            zWind = ToNegative(zWind);
        }
        // The label follows gameWind, while the applied strength comes from gameWindReal. A
        // gameWind other than 0, 6 or 16 leaves both the HUD text and windStrength untouched.
        if (global::GameManager.gameWind == 0f) {
            HUDwind.text = "Calm";
            windStrength = "Calm";
        }
        else {
            if (global::GameManager.gameWind == 6) {
                HUDwind.text = "Windy";
                windStrength = "Windy";
            }
            else {
                if (global::GameManager.gameWind == 16) {
                    HUDwind.text = "Gale";
                    windStrength = "Gale";
                }
            }
        }
        // Initial kills line; for example, score 3 with 5 enemies gives "3/5". TurretCountDown and
        // TurretCountUp later rewrite it in a longer form.
        HUDkills.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(global::GameManager.playerScore, "/"), global::GameManager.sel_enemies);
        // Game over text starts hidden; Update shows it when the player is dead.
        RuntimeServices.SetProperty(GameOver.guiElement, "enabled", false);
        // Difficulties 3 and 4 share the expert texture. Any other value keeps whatever texture
        // HUDdifficulty already has.
        int difficulty = global::GameManager.sel_diff;
        if (difficulty == 2) {
            HUDdifficulty.texture = advance2DTexture;
        }
        else {
            if (difficulty == 1) {
                HUDdifficulty.texture = beginner2DTexture;
            }
            else {
                if (difficulty == 3) {
                    HUDdifficulty.texture = expert2DTexture;
                }
                else {
                    if (difficulty == 4) {
                        HUDdifficulty.texture = expert2DTexture;
                    }
                }
            }
        }
    }

    public virtual void Start() {
        // Outside demo mode, a zero result from DHS.getMac on the stored hsCache,
        // CheckHS.highscore and hsEmail sends the player back to GameStart. Start does not return
        // here, so the music switch below still runs.
        if (!global::GameManager.DEMO && global::DHS.getMac(UnityEngine.PlayerPrefs.GetString("hsCache"), global::CheckHS.highscore, UnityEngine.PlayerPrefs.GetString("hsEmail")) == 0) {
            UnityEngine.Application.LoadLevel("GameStart");
        }
        GameManager.instance.StopMenuAudio();
        GameManager.instance.PlayGameAudio();
    }

    public virtual void Update() {
        // Both lookups repeat every frame while a reference is null. A player object spawned
        // later, or replaced after being destroyed, is therefore picked up.
        if (playerTurret == null) {
            playerTurret = UnityEngine.GameObject.FindWithTag("player_turret");
        }
        if (playerBarrel == null) {
            playerBarrel = UnityEngine.GameObject.FindWithTag("player_barrel");
        }
        if (playerTurret != null && playerBarrel != null) {
            // Each value is rounded by scaling, Mathf.Round and dividing back. Heading 123.456
            // becomes Round(1234.56)/10 = 123.5. Velocity keeps two decimals the same way, using
            // 100.
            HUDangle.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Heading: ", UnityEngine.Mathf.Round(playerTurret.transform.eulerAngles.y * 10) / 10), "\nPitch: "), UnityEngine.Mathf.Round(BarrelPitch.publishPitch * 10) / 10), "\nVelocity: "), UnityEngine.Mathf.Round(FireProjectile.muzzleVelocity * 100) / 100);
        }
        // All CPU turrets are gone and no player shot is in flight. turretsAllGone makes sure the
        // Waiting coroutine starts only once.
        if (global::GameManager.cpuTurrets == 0 && !global::GameManager.playerProjectileInFlight) {
            if (!turretsAllGone) {
                turretsAllGone = true;
                StartCoroutine_Auto(Waiting());
            }
        }
        else {
            // Player dead with more than one CPU turret left: shows game over, sets gameOver and
            // runs time three times faster. This repeats every frame while the condition holds.
            if (global::GameManager.playerDead && !global::GameManager.playerProjectileInFlight && global::GameManager.cpuTurrets > 1) {
                RuntimeServices.SetProperty(GameOver.guiElement, "enabled", true);
                global::GameManager.gameOver = true;
                UnityEngine.Time.timeScale = 3f;
            }
            else {
                // Reached when the player is dead with one turret left, or with none left while a
                // shot still flies. speedingUp makes sure SpeedUpWait starts only once.
                if (global::GameManager.playerDead && global::GameManager.cpuTurrets < 2 && !speedingUp) {
                    speedingUp = true;
                    RuntimeServices.SetProperty(GameOver.guiElement, "enabled", true);
                    StartCoroutine_Auto(SpeedUpWait());
                }
            }
        }
        // Whenever time runs at three times normal speed, the noise camera is switched on once. It
        // gets depth 1, so it draws after depth-0 cameras.
        if (UnityEngine.Time.timeScale == 3f && !noiseCam.enabled) {
            noiseCam.enabled = true;
            noiseCam.depth = 1;
        }
    }

    /// <summary>
    /// Stores the starting count exactly as given; the arithmetic in the two methods below relies
    /// on it.
    /// </summary>
    public virtual void HowManyTurrets(object turrets) {
        howManyTurrets = turrets;
    }

    /// <summary>
    /// Subtracts through RuntimeServices because the count is untyped. With score 2, count 5,
    /// destroyed 1 and 6 enemies, the HUD reads "2/4-6".
    /// </summary>
    public virtual void TurretCountDown(object turretDestroyed) {
        howManyTurrets = RuntimeServices.InvokeBinaryOperator("op_Subtraction", howManyTurrets, turretDestroyed);
        HUDkills.text = (string)UnityRuntimeServices.ImplicitCast(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(GameManager.playerScore, "/"), howManyTurrets), "-"), GameManager.sel_enemies), typeof(string));
    }

    /// <summary>
    /// Same as TurretCountDown, but adds turretDestroyed back to the count before rebuilding the
    /// HUD text.
    /// </summary>
    public virtual void TurretCountUp(object turretDestroyed) {
        howManyTurrets = RuntimeServices.InvokeBinaryOperator("op_Addition", howManyTurrets, turretDestroyed);
        HUDkills.text = (string)UnityRuntimeServices.ImplicitCast(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(GameManager.playerScore, "/"), howManyTurrets), "-"), GameManager.sel_enemies), typeof(string));
    }

    /// <summary>
    /// Coroutine started once from Update after all CPU turrets are gone.
    /// </summary>
    public virtual System.Collections.IEnumerator Waiting() {
        return new global::CompilerGenerated.Waiting___generator147_Enumerator();
    }

    /// <summary>
    /// Coroutine started once from Update after the player dies with at most one turret left.
    /// </summary>
    public virtual System.Collections.IEnumerator SpeedUpWait() {
        return new global::CompilerGenerated.SpeedUpWait___generator148_Enumerator();
    }

    /// <summary>
    /// Unboxes the value as a float and returns its magnitude. ToNegative returns the negated
    /// magnitude, so -3 gives 3 here and -3 there.
    /// </summary>
    public virtual float ToPositive(object number) {
        return UnityEngine.Mathf.Abs(RuntimeServices.UnboxSingle(number));
    }

    public virtual float ToNegative(object number) {
        return UnityEngine.Mathf.Abs(RuntimeServices.UnboxSingle(number)) * -1;
    }

    public virtual void Main() {
    }

    internal void ___initializer() {
        turretsAllGone = false;
    }
}
#pragma warning restore 109
