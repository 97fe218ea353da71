/*
 * Posts the finished round's results to the score server. Start checks the cached registration
 * with DHS.getMac, passing the stored hsCache, CheckHS.highscore and hsEmail, and only a result of
 * 1 starts PostHS. PostHS takes the fields built by sendHS and passes them through
 * hashManipulator.md5Encode. It adds every resulting key and value as a form field, then shows the
 * server's reply on this object's GUIText, or logs Failed when the reply is empty.
 */
using UnityEngine;
using System.Collections;

public partial class SendHS : MonoBehaviour
{
	public IEnumerator PostHS()
	{
		hashManipulator hashProcessor = new hashManipulator();
		Hashtable encodedHash = hashProcessor.md5Encode(sendHS());
		string url = "www.scores-host.example/highscores/scoreFormDump.php";
		WWWForm form = new WWWForm();

		// The keys are copied into a list so they can be indexed by position. Hashtable order is
		// unspecified, so the form fields follow no fixed order.
		ArrayList keys = new ArrayList(encodedHash.Keys);
		for (int item = 0; item < encodedHash.Keys.Count; item++)
		{
			// Convert.ToString turns a null value into an empty string.
			form.AddField(keys[item].ToString(), System.Convert.ToString(encodedHash[keys[item]]));
		}

		WWW hs = new WWW(url, form);
		// Yielding the WWW suspends this coroutine until the request finishes or fails.
		yield return hs;
		if (hs.text == null || hs.text == "")
		{
			Debug.Log("Failed");
		}
		else
		{
			gameObject.guiText.text = hs.text;
		}
	}

	// posting a score needs a valid registration, as GameManager.PostScore does
	void Start()
	{
		if (DHS.getMac(PlayerPrefs.GetString("hsCache"), CheckHS.highscore, PlayerPrefs.GetString("hsEmail")) == 1)
		{
			StartCoroutine(PostHS());
		}
	}

	// the round's fields, as GameManager.PostScore sends them to the score server
	public Hashtable sendHS()
	{
		Hashtable fields = new Hashtable();
		fields["score"] = GameManager.scoreFinalScore;
		fields["killed"] = GameManager.playerScore;
		// fought sums both enemy counts; for example, 4 + 3 = 7.
		fields["fought"] = GameManager.enemiesFought + GameManager.sel_enemies;
		fields["difficulty"] = GameManager.sel_diff;
		fields["time"] = GameManager.realTime;
		// The name comes from local PlayerPrefs, not from GameManager.
		fields["name"] = PlayerPrefs.GetString("Player's Name");
		fields["last"] = GameManager.lastStanding;
		fields["turrets"] = GameManager.sel_turret;
		fields["ver"] = GameManager.instance.___vn();
		fields["env"] = GameManager.whichLevel;
		fields["email"] = GameManager.email;
		fields["userid"] = GameManager.userid;
		fields["shotsfired"] = GameManager.shotsFired;
		fields["radiusblast"] = GameManager.radiusblastHits;
		fields["directhits"] = GameManager.directHits;
		fields["bombers"] = GameManager.bombersDestroyed;
		fields["dropships"] = GameManager.dropshipsDestroyed;
		fields["hbunker"] = GameManager.bunkerHDestroyed;
		fields["mbunker"] = GameManager.bunkerMDestroyed;
		fields["sbunker"] = GameManager.bunkerSDestroyed;
		fields["cbunker"] = GameManager.bunkerCDestroyed;
		return fields;
	}
}
