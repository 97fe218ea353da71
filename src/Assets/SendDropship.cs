/*
 * Main records this position as both dropFrom and dropTo. drop then waits two seconds, turns on
 * the airfield black hole, spawns a Dropship at a fixed point, and calls getYcast and
 * RandomTowerPlacement.
 */
using UnityEngine;
using System.Collections;

public partial class SendDropship : MonoBehaviour
{
	public GameObject Dropship;

	public IEnumerator Main()
	{
		dropFrom = transform.position;
		dropTo = transform.position;
		yield return StartCoroutine(drop());
	}

	public IEnumerator drop()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("Airfield/BlackHole").SendMessage("BlackOn");

		Instantiate(Dropship, new Vector3(300, 53.38f, 1136), Quaternion.identity);
		getYcast();
		// The argument is sel_enemies plus enemiesFought plus one; for example, 3 + 2 + 1 = 6.
		RandomTowerPlacement(GameManager.sel_enemies + GameManager.enemiesFought + 1);
	}
}
