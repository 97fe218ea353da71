using UnityEngine;
using System.Collections;

public class coolCamControl : MonoBehaviour
{
	public GameObject EMP;
	public GameObject flash;

	void Start()
	{
		AudioListener.volume = 1f;
		StartCoroutine(killme());
	}

	public IEnumerator killme()
	{
		yield return new WaitForSeconds(2);
		Instantiate(EMP, new Vector3(0, -200, 0), Quaternion.identity);
		Instantiate(flash, new Vector3(0, -200, 0), Quaternion.identity);
		yield return new WaitForSeconds(9);
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		Time.timeScale = 0;
	}
}
