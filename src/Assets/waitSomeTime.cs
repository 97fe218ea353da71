/*
 * Runs a timed credits sequence. At 31.95, 49.2 and 55.325 seconds it starts a fade of the
 * TitleCredits/Credits texture, and 0.8 seconds after the last fade starts it loads
 * BombdropSkirmish.
 */
using UnityEngine;
using System.Collections;

public class waitSomeTime : MonoBehaviour
{
	IEnumerator Start()
	{
		yield return StartCoroutine(Waiting());
	}

	public IEnumerator Waiting()
	{
		yield return new WaitForSeconds(31.95f);
		StartCoroutine(fader());
		yield return new WaitForSeconds(17.25f);
		StartCoroutine(fader());
		yield return new WaitForSeconds(6.125f);
		StartCoroutine(fader());
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("BombdropSkirmish");
	}

	public IEnumerator fader()
	{
		// One fade makes about 150 waits of at least 0.01 seconds each, so it lasts 1.5 seconds or
		// more; the last fade is still running when the level loads.
		for (float s = 0f; s <= 1f; s += 0.01f)
		{
			GameObject.Find("TitleCredits/Credits").GetComponent<GUITexture>().color = new Color(1f, 1f, 1f, s);
			yield return new WaitForSeconds(0.01f);
		}
		for (float o = 1f; o >= 0; o -= 0.02f)
		{
			GameObject.Find("TitleCredits/Credits").GetComponent<GUITexture>().color = new Color(1f, 1f, 1f, o);
			yield return new WaitForSeconds(0.01f);
		}
	}
}
