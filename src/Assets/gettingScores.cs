/*
 * Fetches the score list and writes it into this object's GUIText. Start records the font color,
 * sets paging to page 1, and starts GettingScores by name. On a non-empty reply, it clears every
 * RetainTournamentScore field and waits one second. It then splits the reply into ordered
 * non-blank lines with setScoreCount and appends up to maxEntryCount of them, one per line.
 */
using UnityEngine;
using System.Collections;

public class gettingScores : MonoBehaviour
{
	public string url = "www.scores-host.example/highscores/getScores.php";
	public int maxEntryCount = 8;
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
		pages = 1;
		currentPage = 1;
		StartCoroutine("GettingScores");
		colorPath = false;
		colorStep = 0.1f;
	}

	public IEnumerator GettingScores()
	{
		WWW hS = new WWW(url);
		yield return hS;

		// An empty reply is only logged, and the tournament fields are left as they were.
		if (hS.text == null || hS.text == "")
		{
			Debug.Log("Failed");
		}
		else
		{
			Debug.Log("Started");
			int t;
			for (t = 0; t < RetainTournamentScore.bonus.Length; t++)
			{
				RetainTournamentScore.bonus[t] = 0;
			}
			RetainTournamentScore.name = "";
			RetainTournamentScore.finaltime = "";
			RetainTournamentScore.score = "";
			RetainTournamentScore.time = 0;
			RetainTournamentScore.bonusScore = 0;
			RetainTournamentScore.finalScore = 0;
			RetainTournamentScore.bombersResupplied = 0;
			RetainTournamentScore.target = 0;
			yield return new WaitForSeconds(1);
			// setScoreCount appends to the same table, so keys continue after whatever an earlier
			// call stored.
			tempTable = setScoreCount(hS.text);
			if (pages > 1)
			{
				// With currentPage 2 and maxEntryCount 50, this writes entries 9 through 24.
				for (int line = (currentPage - 1) * 8 + 1; line < Mathf.Min(maxEntryCount, ((currentPage + 1) * 8) + 1); line++)
				{
					// The text is appended, so anything already in the GUIText stays in front.
					gameObject.guiText.text += tempTable[line] + "\n";
				}
			}
			else
			{
				// With 12 lines and maxEntryCount 8, entries 0 to 7 are written.
				for (int line = 0; line < Mathf.Min(maxEntryCount, tempTable.Count); line++)
				{
					gameObject.guiText.text += tempTable[line] + "\n";
				}
			}
		}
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
