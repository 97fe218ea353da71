/*
 * Waits one second, then loads the HighScore_Credits level. WaitingTimeOut converts its boxed
 * delay and level name before using them.
 */
using UnityEngine;
using System.Collections;

public class LoadingToHighScores : MonoBehaviour
{
	IEnumerator Start()
	{
		yield return StartCoroutine(WaitingTimeOut(1.0f, "HighScore_Credits"));
	}

	public IEnumerator WaitingTimeOut(object t, object level)
	{
		yield return new WaitForSeconds(System.Convert.ToSingle(t));
		Application.LoadLevel(System.Convert.ToString(level));
	}
}
