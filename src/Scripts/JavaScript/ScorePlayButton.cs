/// <summary>
/// Play-again button: the full version needs a player name and posts only positive scores before
/// StartAgain, while the demo goes straight to StartAgain. StartAgain resets GameManager's per-game
/// state, picks shieldTime, runs a preference check, shows the loading texture and loads
/// GameManager.whichLevel.
/// </summary>
[System.Serializable()]
public class ScorePlayButton : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D loadingText;

	public UnityEngine.GameObject GUIBackground;

	public UnityEngine.Texture2D overStart;

	public UnityEngine.Texture2D normalStart;

	public UnityEngine.GUIText PlayersName;

	public UnityEngine.GameObject dialog;

	public virtual void OnMouseDown()
	{
		if (!GameManager.DEMO)
		{
			// With no name, the dialog is shown and nothing else happens.
			if (PlayersName.text == "")
			{
				Boo.Lang.Runtime.RuntimeServices.SetProperty(dialog.guiElement, "enabled", true);
			}
			else if (GameManager.gameScore > 0)
			{
				SendScore();
				StartAgain();
			}
			else
			{
				StartAgain();
			}
		}
		else
		{
			StartAgain();
		}
	}

	public virtual void OnMouseEnter()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", overStart);
	}

	public virtual void OnMouseExit()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", normalStart);
	}

	public virtual void SendScore()
	{
		GameManager.instance.CalculateGameScore();
		GameManager.instance.StartCoroutine_Auto(GameManager.instance.PostScore(GameManager.scoreFinalScore, GameManager.playerScore, GameManager.realTime, PlayersName.text));
		UnityEngine.PlayerPrefs.SetString("Player's Name", PlayersName.text);
	}

	public virtual void StartAgain()
	{
		// timeScale is forced back to 1 before the next level loads.
		if (!(UnityEngine.Time.timeScale == 1f))
		{
			UnityEngine.Time.timeScale = 1f;
		}
		// Totals and score breakdown go back to zero so nothing carries over from the last game.
		GameManager.timeAdded = 0;
		GameManager.realTime = 0;
		GameManager.playerDead = false;
		GameManager.gameScore = 0;
		GameManager.playerScore = 0;
		GameManager.scoreSet = false;
		GameManager.lastStanding = 0;
		GameManager.playWhichTurretSound = "";
		GameManager.scoreTurretsFought = 0;
		GameManager.scoreTurretsDestroyed = 0;
		GameManager.scoreTimeLasted = 0;
		GameManager.scoreGameScore = 0;
		GameManager.scoreLastStanding = 0;
		GameManager.scoreTurretsKilled = 0;
		GameManager.scorePlusTimeTaken = 0;
		GameManager.scoreFinalScore = 0;
		GameManager.scoreDropships = 0;
		GameManager.scoreBombers = 0;
		GameManager.grabbedBonusIconsGOs = false;
		GameManager.healthBunkerCount = 0;
		GameManager.nukeBunkerCount = 0;
		GameManager.nukeEnabled = false;
		GameManager.bonusBunkerCount = 0;
		GameManager.nukeAvailable = 0;
		GameManager.shieldAvailable = false;
		GameManager.shieldBunkerCount = 0;
		// dropshipMax restarts at 6, and cpuTurrets at the chosen enemy count.
		GameManager.dropshipMax = 6;
		GameManager.cpuTurrets = GameManager.sel_enemies;
		GameManager.dropshipsDestroyed = 0;
		GameManager.bombersDestroyed = 0;
		GameManager.bunkerMDestroyed = 0;
		GameManager.bunkerSDestroyed = 0;
		GameManager.bunkerHDestroyed = 0;
		GameManager.bunkerCDestroyed = 0;
		GameManager.enemiesDestroyed = 0;
		GameManager.enemiesFought = 0;
		GameManager.radiusblastHits = 0;
		GameManager.directHits = 0;
		GameManager.shotsFired = 0;
		// Difficulty 1 gives shieldTime 7, 2 gives 6, and 3 or 4 give 5; other values keep the
		// previous shieldTime.
		int difficulty = GameManager.sel_diff;
		if (difficulty == 1)
		{
			GameManager.shieldTime = 7;
		}
		else if (difficulty == 2)
		{
			GameManager.shieldTime = 6;
		}
		else if (difficulty == 3)
		{
			GameManager.shieldTime = 5;
		}
		else if (difficulty == 4)
		{
			GameManager.shieldTime = 5;
		}
		UnityEngine.PlayerPrefs.SetInt("Game Arena", GameManager.sel_env);
		// Demo and full builds call different preference checks before the level loads.
		if (!GameManager.DEMO)
		{
			GameManager.instance.ArePrefsSet();
		}
		else
		{
			GameManager.instance.ArePrefsSetForDemo();
		}
		// Shows the loading texture; z 10 sets the background's GUI draw order before the load.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(GUIBackground.guiElement, "texture", loadingText);
		UnityEngine.Vector3 position = GUIBackground.transform.position;
		position.z = 10;
		GUIBackground.transform.position = position;
		UnityEngine.Screen.showCursor = false;
		UnityEngine.Application.LoadLevel(GameManager.whichLevel);
	}

}
