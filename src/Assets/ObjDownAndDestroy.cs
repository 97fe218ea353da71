/*
 * Main waits initialDelay, then Shrink lowers every scale axis by fadeSpeed per second until x is
 * 0.0001 or less. It then resets the Bomber bonus icon's texture frame to 0, asks BomberCommand to
 * prepare a new bomber mission, and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class ObjDownAndDestroy : MonoBehaviour
{
	public float fadeSpeed;
	public float initialDelay;

	void Start() {}

	void Update() {}

	public IEnumerator Main()
	{
		yield return new WaitForSeconds(initialDelay);
		yield return StartCoroutine("Shrink");
	}

	public IEnumerator Shrink()
	{
		while (transform.localScale.x > 0.0001f)
		{
			Vector3 scale = transform.localScale;
			scale.x -= fadeSpeed * Time.deltaTime;
			scale.y -= fadeSpeed * Time.deltaTime;
			scale.z -= fadeSpeed * Time.deltaTime;
			transform.localScale = scale;
			yield return null;
		}
		GameObject go = GameObject.Find("BonusDisplay/Bomber");
		Texture bomberTexture = go.guiTexture.texture;
		// The frame property is set through reflection on the texture's runtime type.
		bomberTexture.GetType().GetProperty("frame").SetValue(bomberTexture, 0, null);
		go = GameObject.Find("BomberCommand/");
		go.SendMessage("PrepareNewBomberMission");
		Destroy(gameObject);
	}
}
