/*
 * After initialDelay, Grow adds fadeSpeed per second to every scale axis each frame with no upper
 * limit. It runs until the coroutine is stopped or the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class ObjGrowUp : MonoBehaviour
{
	public float fadeSpeed;
	public float initialDelay;

	void Start() {}

	void Update() {}

	public IEnumerator Main()
	{
		yield return new WaitForSeconds(initialDelay);
		StartCoroutine("Grow");
	}

	public IEnumerator Grow()
	{
		while (true)
		{
			Vector3 scale = transform.localScale;
			scale.x += fadeSpeed * Time.deltaTime;
			scale.y += fadeSpeed * Time.deltaTime;
			scale.z += fadeSpeed * Time.deltaTime;
			transform.localScale = scale;
			yield return null;
		}
	}
}
