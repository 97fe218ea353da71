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
		StartCoroutine("GettingStats");
		pages = 1;
		currentPage = 1;
	}

	public IEnumerator GettingStats()
	{
		WWWForm form = new WWWForm();
		form.AddField("pass", "PASSWORD_PLACEHOLDER");
		form.AddField("game", "bombard");
		form.AddField("tabulate", "true");
		Debug.Log("Started");
		hashManipulator hashProcessor = new hashManipulator();
		Hashtable encodedHash = hashProcessor.md2Encode("", "", "", form);
		ArrayList keys = new ArrayList(encodedHash.Keys);
		for (int i = 0; i < encodedHash.Count; i++)
		{
			form.AddField(keys[i].ToString(), System.Convert.ToString(encodedHash[keys[i]]));
		}
		WWW hS = new WWW(url, form);
		yield return hS;

		Debug.Log(hS.text);
		if (hS == null || hS.text == "")
		{
			Debug.Log("Failed");
		}
		else
		{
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
			tempTable = setScoreCount(hS.text);
			if (pages > 1)
			{
				for (int line = (currentPage - 1) * 25 + 1; line < Mathf.Min(maxEntryCount, ((currentPage + 1) * 25) + 1); line++)
				{
					gameObject.guiText.text += tempTable[line] + "\n";
				}
			}
			else
			{
				gameObject.guiText.text += tempTable[0];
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
