/*
 * Fetches player stats for display in this object's GUIText. Start records the font material's
 * color, starts GettingStats by name and sets paging to page 1. setScoreCount splits a reply into
 * non-blank lines keyed by their order, appending to the same table on every call.
 */
using UnityEngine;
using System.Collections;

public class DisplayPlayerStats : MonoBehaviour
{
	public string url = "www.scores-host.example/highscores/getStatsDisplay.php";
	public int maxEntryCount = 25;
	public int pages;
	public int currentPage;
	public Color color;
	public Color tempColor;
	public Color fadedColor;
	public bool colorPath;
	public float colorStep;

	void Start()
	{
		tempColor = gameObject.guiText.font.material.color;
		color = tempColor;
		// StartCoroutine runs the coroutine up to its first yield before returning, so pages and
		// currentPage are set only after that point.
		StartCoroutine("GettingStats");
		pages = 1;
		currentPage = 1;
	}

	public IEnumerator GettingStats()
	{
		return new CompilerGenerated.GettingStats___generator163_Enumerator(this);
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
			if (line != "" && line != " ")
			{
				tempTable.Add(tempTable.Keys.Count, line);
			}
		}
		return tempTable;
	}
}
