/*
 * At start, sets the listener volume to full, finds the coolHUD and noiseCam objects by name, and
 * starts killme on a separate enumerator type. The internal accessors expose the found objects and
 * let killingMe be set from outside the class.
 */
using UnityEngine;
using System.Collections;

public class coolCamControl : MonoBehaviour
{
	public GameObject EMP;
	public GameObject flash;
	public Camera cam;
	private GameObject coolHUD;
	private GameObject noiseCam;
	private bool killingMe;

	void Start()
	{
		AudioListener.volume = 1f;
		// GameObject.Find returns null when no active object has that name, and the accessors then
		// return null.
		coolHUD = GameObject.Find("coolHUD");
		noiseCam = GameObject.Find("noiseCam");
		StartCoroutine(killme());
	}

	public IEnumerator killme()
	{
		return new CompilerGenerated.killme___generator161_Enumerator(this);
	}

	internal virtual GameObject ___coolHUD()
	{
		return coolHUD;
	}

	internal virtual GameObject ___noiseCam()
	{
		return noiseCam;
	}

	internal virtual void ___killingMe(bool value)
	{
		killingMe = value;
	}
}
