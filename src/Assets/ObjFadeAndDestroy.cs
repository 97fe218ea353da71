/*
 * After initialDelay, Fade eases the material's alpha toward zero every frame. Once alpha is 0.004
 * or less, it destroys the object.
 */
using UnityEngine;
using System.Collections;

public class ObjFadeAndDestroy : MonoBehaviour
{
	public float fadeSpeed;
	public float initialDelay;

	void Start() {}

	void Update() {}

	public IEnumerator Main()
	{
		yield return new WaitForSeconds(initialDelay);
		StartCoroutine("Fade");
	}

	public IEnumerator Fade()
	{
		while (renderer.material.color.a > 0.004f)
		{
			Color color = renderer.material.color;
			color.a = 0f;
			// Lerp closes a share of the remaining gap each frame. At fadeSpeed 2 and 60 fps, each
			// frame keeps about 96.7% of the alpha.
			renderer.material.color = Color.Lerp(renderer.material.color, color, fadeSpeed * Time.deltaTime);
			yield return null;
		}
		Destroy(gameObject);
	}
}
