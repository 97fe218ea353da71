using System;
using UnityEngine;
using System.Collections;

public class LevelLoadFade : MonoBehaviour
{
	public static object level;
	public static float fadeLength;
	public GUIStyle style;
	public Texture2D texture;
	public bool destroyTexture = false;
	public float layer = 100;

	public IEnumerator DoFade(object level, float fadeLength, bool destroyTexture)
	{
		SendCurrentScore.SendStats();
		yield return new WaitForSeconds(3);
		Debug.Log("Landed:" + BomberInFlight.landed + " Lives:" + BomberInFlight.livesLeft + " Completed:" + BomberInFlight.completed);
		if (BomberInFlight.landed)
		{
			Debug.Log("landed");
			string[] gameBits = GameObject.Find("BomberBitString/").guiText.text.Split('|');
			int bt = int.Parse(gameBits[0]);
			if (++bt > 20)
			{
				bt = 20;
			}
			Debug.Log("s1:" + gameBits[0]);
			Debug.Log("s2:" + gameBits[1]);
			GameObject.Find("BomberBitString/").guiText.text = String.Format("{0}|{1}", bt, int.Parse(gameBits[1].Split('&')[0]));
		}
		else
		{
			string[] gameBits = GameObject.Find("BomberBitString/").guiText.text.Split('|');
			int bt = int.Parse(gameBits[0]);
			if (++bt > 20)
			{
				bt = 20;
			}
			GameObject.Find("BomberBitString/").guiText.text = String.Format("{0}|{1}", bt, int.Parse(gameBits[1]) + 1);
		}
		BomberInFlight.livesLeft = int.Parse(GameObject.Find("BomberBitString/").guiText.text.Split('|')[1].Split('&')[0]);
		BomberInFlight.lifeDeducted = true;
		yield return new WaitForSeconds(2);
		RetainTournamentScore.mission = 1;
		for (int c = 0; c < RetainTournamentScore.bonus.Length; c++)
		{
			RetainTournamentScore.bonus[c] = 0;
		}
		RetainTournamentScore.score = GameObject.Find("HUD/TournamentScore/Display01").guiText.text;
		yield return new WaitForSeconds(1);
		EndingBigBang.s = "completed";
		yield return new WaitForSeconds(2);
		RetainTournamentScore.time = 0;
		BomberInFlight.player = false;
		Color textColor = style.normal.textColor;
		textColor.a = 0;
		style.normal.textColor = textColor;
		for (int i = 0; i < 100000; i++)
		{
			textColor = style.normal.textColor;
			textColor.a += 0.005f;
			style.normal.textColor = textColor;
			if (destroyTexture)
			{
				texture.SetPixel(0, 0, Color.white * (Time.time - i * 0.005f));
				texture.Apply();
			}
			yield return null;
		}
		print("Completed Stage!");
		AutoFade.LoadLevel(level, fadeLength, fadeLength, Color.clear, layer);
	}
}
