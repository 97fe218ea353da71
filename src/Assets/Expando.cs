/*
 * Main waits initialDelay and then starts Grow. Grow enlarges the object evenly by fadeSpeed per
 * second while its x scale is at most 1. Each frame it also lowers the GUITexture's alpha. Fade,
 * when started, drops alpha by fadeSpeed/10 every 0.1 seconds until alpha reaches zero.
 */
using UnityEngine;
using System.Collections;

public class Expando : MonoBehaviour
{
	public float fadeSpeed;
	public float initialDelay;
	public Color initColor1;
	public bool godey = true;

	void Start() {}

	void Update() {}

	public IEnumerator Main()
	{
		yield return new WaitForSeconds(initialDelay);
		StartCoroutine("Grow");
	}

	public IEnumerator Grow()
	{
		while (transform.localScale.x <= 1)
		{
			Vector3 scale = transform.localScale;
			scale.x += fadeSpeed * Time.deltaTime;
			scale.y += fadeSpeed * Time.deltaTime;
			scale.z += fadeSpeed * Time.deltaTime;
			transform.localScale = scale;
			initColor1 = guiTexture.color;
			// This alpha drop is per frame, not per second: a fadeSpeed of 5 takes 0.01 off every
			// frame.
			initColor1.a -= fadeSpeed / 500;
			guiTexture.color = initColor1;
			yield return null;
		}
	}

	public IEnumerator Fade()
	{
		while (guiTexture.color.a > 0)
		{
			initColor1 = guiTexture.color;
			initColor1.a -= fadeSpeed / 10;
			guiTexture.color = initColor1;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
