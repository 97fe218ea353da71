/*
 * While Escape is held, restores normal time scale, swaps game audio for menu audio through
 * GameManager, then loads the score scene if the game is over, else counts an escape and loads the
 * start scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ExitGameBackToStartScreen : MonoBehaviour
{
	public ExitGameBackToStartScreen()
	{
	}

	public void Update()
	{
		{
			if (Input.GetKey("escape"))
			{
				// Time.timeScale is global and survives scene loads, so a paused or slowed game
				// would otherwise carry over.
				if (!(UnityEngine.Time.timeScale == 1f))
				{
					Time.timeScale = 1f;
				}
				GameManager.instance.StopResetTimer();
				GameManager.instance.StopGameAudio();
				GameManager.instance.PlayMenuAudio();
				if (GameManager.gameOver)
				{
				    UnityEngine.Application.LoadLevel("GameScore");
				}
				else
				{
					// checked makes an overflowing count throw rather than wrap.
					GameManager.howManyEscapes = checked(GameManager.howManyEscapes + 1);
					Application.LoadLevel("GameStart");
				}
			}

		}
	}

	public void Main()
	{
	}
}
