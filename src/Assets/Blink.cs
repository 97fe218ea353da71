/*
 * After a 2.3-second pause, toggles the second material of this object's renderer between blue and
 * white forever. Every 21 toggles it lengthens the pause t by 0.2, until t is 2 or more.
 */
using UnityEngine;
using System.Collections;

public class Blink : MonoBehaviour
{
	public float t;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(2.3f);
		int repeat = 0;

		while (1 == 1)
		{
			// Any color other than exact blue or white matches neither branch, so the material
			// then stays as it is.
			if (gameObject.renderer.materials[1].color == Color.blue)
			{
				gameObject.renderer.materials[1].color = Color.white;
			}
			else if (gameObject.renderer.materials[1].color == Color.white)
			{
				gameObject.renderer.materials[1].color = Color.blue;
			}

			if (repeat >= 20)
			{
				if (t < 2f)
				{
					t += 0.2f;
					repeat = 0;
				}
			}
			else
			{
				repeat++;
			}
			yield return new WaitForSeconds(t);
		}
	}
}
