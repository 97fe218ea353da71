using UnityEngine;
using System.Collections;

public partial class SendHS : MonoBehaviour
{
	public IEnumerator PostHS()
	{
		Hashtable hash = sendHS();
		hashManipulator hashProcessor;
		hashProcessor = new hashManipulator();
		Hashtable encodedHash = hashProcessor.md5Encode(sendHS());
		string url = "www.scores-host.example/highscores/scoreFormDump.php";
		WWWForm form = new WWWForm();

		ArrayList keys = new ArrayList(encodedHash.Keys);
		for (int item = 0; item < encodedHash.Keys.Count; item++)
		{
			form.AddField(keys[item].ToString(), System.Convert.ToString(encodedHash[keys[item]]));
		}

		WWW hs = new WWW(url, form);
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
}
