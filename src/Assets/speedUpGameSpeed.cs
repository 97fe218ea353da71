/*
 * Start waits half a second, then starts Waiting, which only waits two more seconds.
 */
using UnityEngine;
using System.Collections;

public class speedUpGameSpeed : MonoBehaviour
{
	public Transform target;
	public GameObject rayHAH;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(Waiting());
	}

	public IEnumerator Waiting()
	{
		yield return new WaitForSeconds(2);
	}
}
