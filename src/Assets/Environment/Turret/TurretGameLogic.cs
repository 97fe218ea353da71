/*
 * Keeps the player turret's armour and reacts to it. Each frame, Update maps armour to a
 * barrel-smudge level and a damage skin, sending each only when the band changes, and starts the
 * timed shield when its button is released. ExplosionPoint and ExplosionPointPlayer sort each hit
 * by the struck collider's name into enemy turret, bunker, bomber, dropship or blast-radius cases,
 * and add time and score to the shared GameManager statics. ApplyDamage and ApplyDamageToPlayer
 * lower armour, refresh the health GUI and, once armour drops below -1, switch to the spectator
 * view and destroy the turret. Start must run before any damage path, because it finds the GUI
 * objects those paths message.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TurretGameLogic : MonoBehaviour
{
	/// <summary>
	/// Scene objects found by path in Start; they stay null until Start has run.
	/// </summary>
	private GameObject GameLogicController;
	private GameObject MainPanoCamera;
	private GameObject NoiseCamera;
	private GameObject NoiseCamera2;
	private GameObject HelpText;
	private GameObject barrelSmudgeGUI;
	/// <summary>
	/// Instance of playerShield made by activateShields and destroyed when its wait ends; it is
	/// kept in a field so the coroutine can destroy it after the yield.
	/// </summary>
	private object shieldclone;
	/// <summary>
	/// Contact point of the latest collision, stored as object and cast back to Vector3 in
	/// BlastRadiusHit.
	/// </summary>
	private object hitPnt;
	private object hitCount;
	private object difficulty;
	private bool projectileShot;
	private GameObject playerHealthGUI;
	/// <summary>
	/// Last smudge level sent (0 to 10), so Update messages the GUI only when the armour band
	/// changes.
	/// </summary>
	private int setSmudge;
	/// <summary>
	/// Last damage-skin band applied: 100 for intact, 30 or 70 for the damaged skins. It starts at
	/// 100, so no skin swap is sent while armour stays above 71.
	/// </summary>
	private int damageTextApplied;
	public Transform playerShield;
	/// <summary>
	/// Armour points; full is 100, it can go negative, and below -1 the turret is destroyed.
	/// </summary>
	public int howMuchArmour;
	/// <summary>
	/// Damage sent as the second element of the [0, shotDamage] array on a direct hit of an enemy
	/// turret.
	/// </summary>
	public int shotDamage;
	/// <summary>
	/// Splash damage, used both for enemy turrets ([1, radiusDamage]) and for the player caught in
	/// its own blast.
	/// </summary>
	public int radiusDamage;
	/// <summary>
	/// Radius of the OverlapSphere that BlastRadiusHit uses.
	/// </summary>
	public float projectileBlastRadius;
	/// <summary>
	/// Intact, 30 and 70 damage skins for the snow level and for all other levels, picked by
	/// GameManager.whichLevel.
	/// </summary>
	public Texture SnowTex;
	public Texture SnowTex30;
	public Texture SnowTex70;
	public Texture NormalTex;
	public Texture NormalTex30;
	public Texture NormalTex70;
	public Camera myCamera;

	/// <summary>
	/// Defaults for the fields; Unity replaces the public ones with their serialized values when
	/// the component loads.
	/// </summary>
	public TurretGameLogic()
	{
		projectileShot = false;
		setSmudge = 0;
		damageTextApplied = 100;
		howMuchArmour = 100;
		shotDamage = 34;
		radiusDamage = 10;
		projectileBlastRadius = 2.0f;
	}

	/// <summary>
	/// Swaps to the snow skin before Start; every component on this object with a ChangeTexture
	/// method gets the message, including the one below.
	/// </summary>
	public void Awake()
	{
		if (GameManager.whichLevel == "SnowLevel")
		{
			base.gameObject.SendMessage("ChangeTexture", SnowTex);
		}
	}

	public void Start()
	{
		// Demo mode resets armour to full, overriding any Inspector value.
		if (GameManager.DEMO)
		{
			howMuchArmour = 100;
		}
		GameLogicController = GameObject.Find("GameLogic");
		MainPanoCamera = GameObject.Find("MainPanoCamera");
		playerHealthGUI = GameObject.Find("GUI/playerHealth");
		NoiseCamera = GameObject.Find("GUI/noiseCamera");
		NoiseCamera2 = GameObject.Find("GUI/noiseCamera2");
		HelpText = GameObject.Find("GUI/onlineHelp");
		barrelSmudgeGUI = GameObject.Find("GUI/barrelSmudgeGUI");
		// Health GUI index is armour / 5 + 1 in integer division, so 100 gives 21; checked makes
		// an overflow throw.
		playerHealthGUI.SendMessage("SetHealthTexture", checked(howMuchArmour / 5 + 1));
	}

	public void Update()
	{
		// Ten-point armour bands map to smudge levels 0 (95 and up) through 9 (10 to 14), and
		// anything below 10, negatives included, gets 10. Each band sends only when setSmudge
		// differs, so the GUI gets one message per change, not one per frame.
		if (howMuchArmour >= 95)
		{
			if (setSmudge != 0)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 0);
				setSmudge = 0;
			}
		}
		else if (howMuchArmour >= 85 && howMuchArmour <= 94)
		{
			if (!(setSmudge == 1))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 1);
				setSmudge = 1;
			}
		}
		else if (howMuchArmour >= 75 && howMuchArmour <= 84)
		{
			if (!(setSmudge == 2))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 2);
				setSmudge = 2;
			}
		}
		else if (howMuchArmour >= 65 && howMuchArmour <= 74)
		{
			if (!(setSmudge == 3))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 3);
				setSmudge = 3;
			}
		}
		else if (howMuchArmour >= 55 && howMuchArmour <= 64)
		{
			if (!(setSmudge == 4))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 4);
				setSmudge = 4;
			}
		}
		else if (howMuchArmour >= 45 && howMuchArmour <= 54)
		{
			if (!(setSmudge == 5))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 5);
				setSmudge = 5;
			}
		}
		else if (howMuchArmour >= 35 && howMuchArmour <= 44)
		{
			if (!(setSmudge == 6))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 6);
				setSmudge = 6;
			}
		}
		else if (howMuchArmour >= 25 && howMuchArmour <= 34)
		{
			if (!(setSmudge == 7))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 7);
				setSmudge = 7;
			}
		}
		else if (howMuchArmour >= 15 && howMuchArmour <= 24)
		{
			if (!(setSmudge == 8))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 8);
				setSmudge = 8;
			}
		}
		else if (howMuchArmour >= 10 && howMuchArmour <= 14)
		{
			if (!(setSmudge == 9))
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 9);
				setSmudge = 9;
			}
		}
		else if (!(setSmudge == 10))
		{
			barrelSmudgeGUI.SendMessage("SetCameraSmudge", 10);
			setSmudge = 10;
		}
		// Damage skins: 31 to 70 uses the 30 skin, 30 or less the 70 skin, and above 71 the intact
		// skin. damageTextApplied stops repeat sends; for example, armour 45 sends NormalTex30
		// once on a non-snow level.
		if (howMuchArmour >= 31 && howMuchArmour <= 70)
		{
			if (!(damageTextApplied == 30))
			{
				if (GameManager.whichLevel == "SnowLevel")
				{
					base.gameObject.SendMessage("ChangeTexture", SnowTex30);
				}
				else
				{
					base.gameObject.SendMessage("ChangeTexture", NormalTex30);
				}
				damageTextApplied = 30;
			}
		}
		else if (howMuchArmour <= 30)
		{
			if (!(damageTextApplied == 70))
			{
				if (GameManager.whichLevel == "SnowLevel")
				{
					base.gameObject.SendMessage("ChangeTexture", SnowTex70);
				}
				else
				{
					base.gameObject.SendMessage("ChangeTexture", NormalTex70);
				}
				damageTextApplied = 70;
			}
		}
		else if (howMuchArmour > 71 && !(damageTextApplied == 100))
		{
			if (GameManager.whichLevel == "SnowLevel")
			{
				base.gameObject.SendMessage("ChangeTexture", SnowTex);
			}
			else
			{
				base.gameObject.SendMessage("ChangeTexture", NormalTex);
			}
			damageTextApplied = 100;
		}
		// The shield starts only on button release, when one is held and none is active.
		// activateShields clears shieldAvailable at once, so a second press cannot stack another.
		if ((Input.GetButtonUp("EnableShields")) && GameManager.shieldAvailable && !GameManager.shieldState)
		{
			StartCoroutine(activateShields());
		}
		// While the player is dead, each noise camera is switched back on in any frame where it is
		// off.
		if ((GameManager.playerDead) && !NoiseCamera.camera.enabled)
		{
			NoiseCamera.camera.enabled = true;
		}
		if ((GameManager.playerDead) && !NoiseCamera2.camera.enabled)
		{
			NoiseCamera2.camera.enabled = true;
		}
	}

	/// <summary>
	/// Broadcasts SetFireState 1 to this object and all its children, then handles the hit as a
	/// player shot.
	/// </summary>
	public void ExplosionPoint(Collision collision)
	{
		base.gameObject.BroadcastMessage("SetFireState", 1);
		ExplosionPointPlayer(collision);
	}

	public void ExplosionPointPlayer(Collision collision)
	{
		// Only the first contact point is kept; it becomes the centre of the blast-radius check in
		// the last branch.
		hitPnt = collision.contacts[0].point;
		// The first element tags the hit kind: 0 here, against 1 for ApplyBlastDamage's splash
		// hits.
		UnityScript.Lang.Array damage = new UnityScript.Lang.Array(new object[]{0, shotDamage});
		// Name tests run in order and the first match wins, so a name that holds several keys
		// takes the earliest branch. Enemy turret parts match the substring 'cpuTurret' or exactly
		// 'barrel' or 'turret'.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"cpuTurret"
						}), -1)) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(collision.collider, "name"), "barrel") || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(collision.collider, "name"), "turret"))
		{
			// Damage goes to the root of the struck collider's hierarchy, so any component there
			// with ApplyDamageFromPlayer receives it.
			UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(RuntimeServices.GetProperty(collision.collider, "transform"), "root"), "SendMessage", new object[]
			{
				"ApplyDamageFromPlayer",
				damage
			}, typeof(MonoBehaviour));
			// Difficulty 1 to 4 adds 10, 20, 30 or 40 seconds, but only when that much time is
			// already used, so timeLeft never passes origTime here. Score grows by 250 per
			// difficulty level. Example: difficulty 2, origTime 120, timeLeft 95 ≤ 100 gives 115
			// and +500.
			switch (GameManager.sel_diff)
			{
			case 1:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 10))))
				{
					GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 10);
				}
				GameManager.gameScore = checked(GameManager.gameScore + 250);
				break;
			case 2:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 20))))
				{
					GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 20);
				}
				GameManager.gameScore = checked(GameManager.gameScore + 500);
				break;
			case 3:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 30))))
				{
					GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 30);
				}
				GameManager.gameScore = checked(GameManager.gameScore + 750);
				break;
			case 4:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 40))))
				{
					GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
				}
				GameManager.gameScore = checked(GameManager.gameScore + 1000);
				break;
			}
			GameManager.instance.DisplayScore();
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"healthBunker"
						}), -1)))
		{
			//Health score bunker
			howMuchArmour = 100;
			// Armour is reset to full and the health GUI redrawn; the smudge and skin catch up in
			// the next Update.
			SetGUITextureDisplay(howMuchArmour);
			// Bunker rewards add time with no cap, unlike turret hits.
			GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 30);
			GameManager.bunkerHDestroyed = checked(GameManager.bunkerHDestroyed + 1);
			// Score adds 200 per difficulty level; any other sel_diff adds nothing.
			switch (GameManager.sel_diff)
			{
			case 1:
				GameManager.gameScore = checked(GameManager.gameScore + 200);
				break;
			case 2:
				GameManager.gameScore = checked(GameManager.gameScore + 400);
				break;
			case 3:
				GameManager.gameScore = checked(GameManager.gameScore + 600);
				break;
			case 4:
				GameManager.gameScore = checked(GameManager.gameScore + 800);
				break;
			}
			GameManager.instance.DisplayScore();
			// Sounds are requested by naming them in this shared GameManager field rather than
			// played here.
			GameManager.playWhichTurretSound = "armourRestored";
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"nukeBunker"
						}), -1)))
		{
			// Nuke bunker
			GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 30);
			// Each nuke bunker adds one charge, and the mega-blast icon is redrawn with the new
			// count.
			GameManager.nukeAvailable = checked(GameManager.nukeAvailable + 1);
			GameManager.bunkerMDestroyed = checked(GameManager.bunkerMDestroyed + 1);
			GameManager.instance.SetMegaBlastIcon(GameManager.nukeAvailable);
			switch (GameManager.sel_diff)
			{
			case 1:
				GameManager.gameScore = checked(GameManager.gameScore + 200);
				break;
			case 2:
				GameManager.gameScore = checked(GameManager.gameScore + 400);
				break;
			case 3:
				GameManager.gameScore = checked(GameManager.gameScore + 600);
				break;
			case 4:
				GameManager.gameScore = checked(GameManager.gameScore + 800);
				break;
			}
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "nukeAquired";
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"bonusBunker"
						}), -1)) || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"dish"
						}), -1)))
		{
			// Matches bonus bunkers and also any collider whose name contains 'dish'. Both pay
			// 3000 to 9000 points, 2000 more per difficulty level.
			GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
			GameManager.bunkerCDestroyed = checked(GameManager.bunkerCDestroyed + 1);
			switch (GameManager.sel_diff)
			{
			case 1:
				GameManager.gameScore = checked(GameManager.gameScore + 3000);
				break;
			case 2:
				GameManager.gameScore = checked(GameManager.gameScore + 5000);
				break;
			case 3:
				GameManager.gameScore = checked(GameManager.gameScore + 7000);
				break;
			case 4:
				GameManager.gameScore = checked(GameManager.gameScore + 9000);
				break;
			}
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "wellDone";
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"bomber"
						}), -1)))
		{
			// Bomber points go to scoreBombers, a tally kept apart from gameScore, at 2000 per
			// difficulty level.
			GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
			switch (GameManager.sel_diff)
			{
			case 1:
				GameManager.scoreBombers = checked(GameManager.scoreBombers + 2000);
				break;
			case 2:
				GameManager.scoreBombers = checked(GameManager.scoreBombers + 4000);
				break;
			case 3:
				GameManager.scoreBombers = checked(GameManager.scoreBombers + 6000);
				break;
			case 4:
				GameManager.scoreBombers = checked(GameManager.scoreBombers + 8000);
				break;
			}
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "wellDone";
			GameManager.bombersDestroyed = checked(GameManager.bombersDestroyed + 1);
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"drop"
						}), -1)))
		{
			// Dropships pay a flat 2000 into scoreDropships, whatever the difficulty.
			GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
			GameManager.dropshipsDestroyed = checked(GameManager.dropshipsDestroyed + 1);
			GameManager.scoreDropships = checked(GameManager.scoreDropships + 2000);
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "wellDone";
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.Invoke(RuntimeServices.GetProperty(collision.collider, "name"), "IndexOf", new object[]
						{
							"shield"
						}), -1)))
		{
			// sheild bunker
			GameManager.timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 10);
			// Score here doubles per level: 100, 200, 400, 800.
			GameManager.bunkerSDestroyed = checked(GameManager.bunkerSDestroyed + 1);
			switch (GameManager.sel_diff)
			{
			case 1:
				GameManager.gameScore = checked(GameManager.gameScore + 100);
				break;
			case 2:
				GameManager.gameScore = checked(GameManager.gameScore + 200);
				break;
			case 3:
				GameManager.gameScore = checked(GameManager.gameScore + 400);
				break;
			case 4:
				GameManager.gameScore = checked(GameManager.gameScore + 800);
				break;
			}
			// Grants one shield for activateShields to use and lights its icon.
			GameManager.shieldAvailable = true;
			GameManager.instance.SetBonusIcon("shield", "on");
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "shieldAquired";
		}
		else
		{
			// Any other collider counts as a miss. The contact point is tested for nearby targets,
			// and a near miss on the player or an enemy turret deals splash damage.
			string turretHit = BlastRadiusHit(hitPnt);
			if (turretHit != null)
			{
				ApplyBlastDamage(turretHit);
				GameManager.instance.DisplayScore();
			}
			else if (GameManager.nukeEnabled)
			{
				// A shot that hits nothing named and has no one in range ends the nuke state, if a
				// nuke was in use.
				GameManager.instance.DoneWithNuke();
			}
		}
	}

	/// <summary>
	/// Coroutine that spawns the shield at the turret's pose, flags it active and no longer
	/// available, and waits shieldTime seconds. It then destroys the shield and clears the flag.
	/// The instance has no parent, so it does not follow the turret's transform.
	/// </summary>
	public System.Collections.IEnumerator activateShields()
	{
		shieldclone = UnityEngine.Object.Instantiate(playerShield, base.transform.position, base.transform.rotation);
		GameManager.shieldState = true;
		GameManager.shieldAvailable = false;
		GameManager.instance.SetBonusIcon("shield", "off");
		GameManager.playWhichTurretSound = "shieldEnabled";
		yield return new WaitForSeconds(GameManager.shieldTime);
		UnityEngine.Object.Destroy((UnityEngine.Object)shieldclone);
		GameManager.shieldState = false;
	}

	/// <summary>
	/// Subtracts damage of any numeric type from armour through the dynamic runtime and redraws the
	/// health GUI. Below -1 it ends the player's game: it counts down turrets through GameLogic,
	/// turns on the arena and noise cameras and the help text, and destroys the whole turret
	/// hierarchy. Armour 0 and -1 still count as alive; armour 5 hit for 10 gives -5 and ends it.
	/// </summary>
	public void ApplyDamage(object damage)
	{
		howMuchArmour = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", howMuchArmour, damage));
		SetGUITextureDisplay(howMuchArmour);
		if (howMuchArmour < -1)
		{
			GameLogicController.SendMessage("TurretCountDown", 1);
			MainPanoCamera.camera.enabled = true;
			NoiseCamera.camera.enabled = true;
			NoiseCamera2.camera.enabled = true;
			HelpText.guiText.enabled = true;
			HelpText.guiText.text = "Use your mouse to orbit the playing arena to watch the outcome of the game.\nOr hit Escape to end the game now.";
			GameManager.playerDead = true;
			GameManager.instance.DisplayScore();
			UnityEngine.Object.Destroy(transform.root.gameObject);
		}
		else
		{
			GameManager.instance.DisplayScore();
		}
	}

	/// <summary>
	/// hitType is read as [kind, damage]. Kind 1 deals half damage on difficulty 1 and full damage
	/// otherwise, and costs 100 score. Any other kind deals a third on difficulty 1 and half
	/// otherwise, and costs 50. Score floors at 0; for example, [1, 30] on difficulty 1 removes 15
	/// armour.
	/// </summary>
	public void ApplyDamageToPlayer(object hitType)
	{
		if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(hitType, "", new object[]
		{
			0
		}), 1))
		{
			if (GameManager.sel_diff == 1)
			{
				howMuchArmour = (int)(howMuchArmour - UnityEngine.Mathf.Round(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetSlice(hitType, "", new object[]
				{
					1
				}), 2))));
			}
			else
			{
				howMuchArmour = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", howMuchArmour, RuntimeServices.GetSlice(hitType, "", new object[]
				{
					1
				})));
			}
			if (GameManager.gameScore >= 100)
			{
				GameManager.gameScore = checked(GameManager.gameScore - 100);
			}
			else
			{
				GameManager.gameScore = 0;
			}
		}
		else
		{
			if (GameManager.sel_diff == 1)
			{
				howMuchArmour = (int)(howMuchArmour - UnityEngine.Mathf.Round(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetSlice(hitType, "", new object[]
				{
					1
				}), 3))));
			}
			else
			{
				howMuchArmour = (int)(howMuchArmour - UnityEngine.Mathf.Round(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetSlice(hitType, "", new object[]
				{
					1
				}), 2))));
			}
			if (GameManager.gameScore >= 50)
			{
				GameManager.gameScore = checked(GameManager.gameScore - 50);
			}
			else
			{
				GameManager.gameScore = 0;
			}
		}
		SetGUITextureDisplay(howMuchArmour);
		// Same death sequence as in ApplyDamage.
		if (howMuchArmour < -1)
		{
			GameLogicController.SendMessage("TurretCountDown", 1);
			MainPanoCamera.camera.enabled = true;
			NoiseCamera.camera.enabled = true;
			NoiseCamera2.camera.enabled = true;
			HelpText.guiText.enabled = true;
			HelpText.guiText.text = "Use your mouse to orbit the playing arena to watch the outcome of the game.\nOr hit Escape to end the game.";
			GameManager.playerDead = true;
			GameManager.instance.DisplayScore();
			UnityEngine.Object.Destroy(transform.root.gameObject);
		}
		GameManager.instance.DisplayScore();
		ShakeCamera();
	}

	/// <summary>
	/// Returns the name of the first collider in range that is 'Player' or contains 'cpuTurret', in
	/// the order OverlapSphere gives them, or null if there is none. Only one target is reported,
	/// even when several are in range.
	/// </summary>
	public string BlastRadiusHit(object hitPos)
	{
		Collider[]	 targets = Physics.OverlapSphere((Vector3)hitPos, projectileBlastRadius);
		foreach (Collider blastTarget in targets)
		{
			if (blastTarget.gameObject.name == "Player")
			{
				return blastTarget.gameObject.name;
			}
			else if (blastTarget.gameObject.name.IndexOf("cpuTurret") > -1)
			{
				return blastTarget.gameObject.name;
			}
		}
		return null;
	}

	/// <summary>
	/// The target is looked up by name with GameObject.Find, so with duplicate names the object
	/// Find returns takes the hit. The player loses radiusDamage armour (1 on MonolithLevel) and 50
	/// score, floored at 0. An enemy turret's CPUTowerGameLogic gets [1, radiusDamage].
	/// </summary>
	public void ApplyBlastDamage(object turretName)
	{
		object turretHit = null;
		GameObject turretObj = GameObject.Find((string) UnityRuntimeServices.ImplicitCast(turretName, typeof(string)));
		UnityScript.Lang.Array data = new UnityScript.Lang.Array(new object[]{1, radiusDamage});
		if (RuntimeServices.EqualityOperator(turretName, "Player"))
		{
			if (GameManager.whichLevel == "MonolithLevel")
			{
				ApplyDamage(1);
			}
			else
			{
				ApplyDamage(radiusDamage);
			}
			GameManager.gameScore = (int)UnityEngine.Mathf.Max(checked(GameManager.gameScore - 50), 0);
			ShakeCamera();
			GameManager.playWhichTurretSound = "radiusHit";
		}
		else
		{
			turretHit = turretObj.gameObject.GetComponent(typeof(CPUTowerGameLogic));
			UnityRuntimeServices.Invoke(turretHit, "ApplyDamageFromPlayer", new object[]
			{
				data
			}, typeof(MonoBehaviour));
			// Splash hits on enemy turrets pay out only when that much time is already used.
			// Difficulty n sets timeAdded to 5n and adds 50n points; timeLeft itself is not
			// changed here.
			switch (GameManager.sel_diff)
			{
			case 1:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 5))))
				{
					GameManager.timeAdded = 5;
					GameManager.gameScore = checked(GameManager.gameScore + 50);
				}
				break;
			case 2:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 10))))
				{
					GameManager.timeAdded = 10;
					GameManager.gameScore = checked(GameManager.gameScore + 100);
				}
				break;
			case 3:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 15))))
				{
					GameManager.timeAdded = 15;
					GameManager.gameScore = checked(GameManager.gameScore + 150);
				}
				break;
			case 4:
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 20))))
				{
					GameManager.timeAdded = 20;
					GameManager.gameScore = checked(GameManager.gameScore + 200);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Receives the ChangeTexture messages from Awake and Update and replaces the main texture on
	/// this object's material.
	/// </summary>
	public void ChangeTexture(Texture skin)
	{
		base.renderer.material.mainTexture = skin;
	}

	/// <summary>
	/// SetHit goes to this object and all its children.
	/// </summary>
	public void ShakeCamera()
	{
		base.gameObject.BroadcastMessage("SetHit");
	}

	/// <summary>
	/// Health GUI index is round(val / 5) + 1, so armour 50 gives 11.
	/// </summary>
	public void SetGUITextureDisplay(object val)
	{
		playerHealthGUI.SendMessage("SetHealthTexture", UnityEngine.Mathf.Round(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", val, 5))) + 1);
	}
}
