/*
 * MoveForwardWaitAndMoveUp moves the object one unit along +x each frame for the given seconds,
 * waits five seconds, then rises one unit per frame until y reaches 500.
 */
using UnityEngine;
using System.Collections;

public class CoroutineTest : MonoBehaviour
{
	void Start()
	{
	}

	public IEnumerator MoveForwardWaitAndMoveUp(object time)
	{
		float timeLeft = System.Convert.ToSingle(time);
		while (timeLeft > 0)
		{
			transform.position += Vector3.right;
			timeLeft -= Time.deltaTime;
			yield return null;
		}
		yield return new WaitForSeconds(5);
		while (transform.position.y < 500)
		{
			transform.position += Vector3.up;
			yield return null;
		}
	}
}
