/*
 * Plays a title animation on this object's GUIText while GettingScores, started by name, fetches
 * scores. Start resets paging to page 1. It then runs 32 steps 0.2 seconds apart, showing the
 * title with a trailing bar on odd steps, and finally clears the text. setScoreCount turns a reply
 * into a table of its lines, keyed 0, 1, 2 in order.
 */
using UnityEngine;
using System.Collections;

public class DisplayHighScores : MonoBehaviour
{
	public string url = "www.scores-host.example/highscores/getHS.php";
	public int maxEntryCount = 50;
	public int pages;
	public int currentPage;
	public Color color;
	public Color tempColor;
	public Color fadedColor;
	public bool colorPath;
	public float colorStep;

	IEnumerator Start()
	{
		pages = 1;
		currentPage = 1;
		StartCoroutine("GettingScores");
		colorPath = false;
		colorStep = 0.1f;

		for (float e = 0; e < 32; e++)
		{
			tempColor = gameObject.guiText.font.material.color;
			fadedColor = new Color(255, 255, 255, 0);

			if (e % 2 == 0)
			{
				gameObject.guiText.text = "IAMPILOT";
				// Across the 16 even steps, colorStep rises from 0.1 to about 1.7.
				colorStep += 0.1f;
			}
			else if (e % 4 == 0)
			{
				gameObject.guiText.text = "IAMPILOT";
			}
			else
			{
				gameObject.guiText.text = "IAMPILOT|";
			}

			yield return new WaitForSeconds(0.2f);
		}
		gameObject.guiText.text = "";
	}

	public IEnumerator GettingScores()
	{
		// Hands this instance to a separate enumerator type that does the fetching.
		return new CompilerGenerated.GettingScores___generator162_Enumerator(this);
	}

	public string WhichScores()
	{
		return url;
	}

	private ArrayList pageArray = new ArrayList();
	private Hashtable tempTable = new Hashtable();

	public Hashtable setScoreCount(string hSString)
	{
		foreach (string line in hSString.Split('\n'))
		{
			// Only a line that is empty or a single space is skipped; other whitespace, such as a
			// trailing carriage return, is kept.
			if (line != "" && line != " ")
			{
				// Each key is the current count, so lines keep their order. tempTable is never
				// cleared, so a second call appends after the first call's entries.
				tempTable.Add(tempTable.Keys.Count, line);
			}
		}
		return tempTable;
	}
}
