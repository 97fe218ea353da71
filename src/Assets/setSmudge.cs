using UnityEngine;
using System.Collections;

public class SetSmudge : MonoBehaviour
{
	public static int which = 0; //0 = water 1 = asphalt
	public GameObject waterSmudgeFX;
	public GameObject asphaltSmudgeFX;
	public AudioClip waterSound;
	public GameObject CPUBomber;
	public GameObject damagedBomber;
	public GameObject repairedBomber;
	public GameObject playerBomber;

	void Start()
	{
		StartCoroutine(SetCameraSmudge(which));
	}

	public IEnumerator SetCameraSmudge(object which)
	{
		if (System.Convert.ToInt32(which) == 0)
		{
			yield return new WaitForSeconds(2.3f);
			GameObject clone;
			clone = (GameObject)Instantiate(waterSmudgeFX, new Vector3(-4.29f, 5, 74.17f), Quaternion.identity);
			Destroy(CPUBomber);
			AudioSource.PlayClipAtPoint(waterSound, Vector3.zero, 5000);
			sendNewMission.CPUSK90_multi = 0;
		}
		else
		{
			yield return new WaitForSeconds(3);
			GameObject clone = (GameObject)Instantiate(asphaltSmudgeFX, new Vector3(-4.29f, 5, 74.17f), Quaternion.identity);
		}
	}
}
