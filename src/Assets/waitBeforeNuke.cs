/*
 * One and a half seconds after start, blinks the first material of Red_Buttons between red and
 * gray, with pauses that grow by 0.3 seconds each cycle, then leaves it red.
 */
using UnityEngine;
using System.Collections;

public class waitBeforeNuke : MonoBehaviour
{
	public GameObject redLight;
	public Renderer redLightBlink;

	public GameObject green;
	public Renderer greenrenderer;

	public GameObject blue;
	public Renderer bluerenderer;

	public GameObject ray;

	void Start()
	{
		StartCoroutine(Main());
	}

	public IEnumerator Main()
	{
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(BlinkGrayRed());
	}

	public IEnumerator BlinkGrayRed()
	{
		// x takes the values 0, 0.3, 0.6, 0.9 and 1.2, giving five red-and-gray cycles.
		for (float x = 0f; x < 1.4f; x += 0.3f)
		{
			GameObject.Find("Red_Buttons").renderer.materials[0].color = Color.red;
			yield return new WaitForSeconds(x);
			GameObject.Find("Red_Buttons").renderer.materials[0].color = Color.gray;
			yield return new WaitForSeconds(x);
		}
		GameObject.Find("Red_Buttons").renderer.materials[0].color = Color.red;
	}
}
