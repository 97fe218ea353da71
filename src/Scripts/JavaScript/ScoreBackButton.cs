/// <summary>
/// On the score screen, the full version needs a player name, posts the score, then goes to
/// HighScores or GameStart; the demo always goes to GameStart. Hovering swaps the textures.
/// </summary>
[System.Serializable()]
public class ScoreBackButton : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D overStart;

	public UnityEngine.Texture2D normalStart;

	public UnityEngine.GUIText PlayersName;

	public UnityEngine.GameObject dialog;

	public virtual void OnMouseDown()
	{
		if (!GameManager.DEMO)
		{
			// An empty name shows the dialog's GUI element and the screen stays.
			if (PlayersName.text == "")
			{
				Boo.Lang.Runtime.RuntimeServices.SetProperty(dialog.guiElement, "enabled", true);
			}
			else
			{
				SendScore();
				// The score is posted even when it is zero; only a positive score leads to
				// HighScores, and gameScore is cleared afterward.
				if (GameManager.gameScore > 0)
				{
					LevelLoadFade.FadeAndLoadLevel("HighScores", UnityEngine.Color.black, 0.5f);
					GameManager.gameScore = 0;
				}
				else
				{
					LevelLoadFade.FadeAndLoadLevel("GameStart", UnityEngine.Color.black, 0.5f);
				}
			}
		}
		else
		{
			LevelLoadFade.FadeAndLoadLevel("GameStart", UnityEngine.Color.black, 0.5f);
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
		// Runs before scoreFinalScore is read for the post; the name is also saved in PlayerPrefs.
		GameManager.instance.CalculateGameScore();
		GameManager.instance.StartCoroutine_Auto(GameManager.instance.PostScore(GameManager.scoreFinalScore, GameManager.playerScore, GameManager.realTime, PlayersName.text));
		UnityEngine.PlayerPrefs.SetString("Player's Name", PlayersName.text);
	}
}
