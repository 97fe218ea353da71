using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{
	public IEnumerator PostScore(object score, object killed, object timetaken, object player)
	{
		hashManipulator hashProcessor;
		hashProcessor = new hashManipulator();
		Hashtable encodedHash = hashProcessor.md2Encode
		(score, killed, timetaken, player);
		string url = ("www.scores-host.example/highscores/normalEncodingSubmit.php");
		WWWForm form = new WWWForm();
		ArrayList keys = new ArrayList(encodedHash.Keys);
		for (int item = 0; item < encodedHash.Keys.Count; item++)
		{
			form.AddField(keys[item].ToString(), System.Convert.ToString(encodedHash[keys[item]]));
		}
		WWW postScore = new WWW(url, form);
		yield return postScore;
		if (postScore.text != "")
		{
			Debug.Log(postScore.text);
		}
	}
}
