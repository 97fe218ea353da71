/*
 * A click plays nukeEnabled after 0.2 seconds and starts ArmMegaBlast. ArmMegaBlast counts
 * shotDelayTime down, sending the time left through ChangeShotDelay each frame and calling
 * PlayNukeDisabled, then sets GameManager.nukeEnabled and runs Fire. Fire waits for the
 * 0.75-second nukeDeployed cue, launches the projectile along the local forward axis at
 * muzzleVelocity, and updates the shot counters.
 */
using UnityEngine;
using System.Collections;

public partial class FireProjectile : MonoBehaviour
{
	public AudioSource nukeSound;
	public float shotDelayTime;
	public Renderer redLightBlink;
	public AudioClip nukeEnabled;
	public AudioClip nukeDeployed;

	public IEnumerator ArmMegaBlast()
	{
		SetFireState(0);
		// With shotDelayTime at 0 or less, the loop is skipped and Fire starts in the same frame.
		for (float delayLeft = shotDelayTime; delayLeft > 0; delayLeft -= Time.deltaTime)
		{
			gameObject.SendMessage("ChangeShotDelay", delayLeft, SendMessageOptions.DontRequireReceiver);
			PlayNukeDisabled();
			yield return null;
		}
		GameManager.nukeEnabled = true;
		yield return StartCoroutine(Fire());
	}

	void OnMouseDown()
	{
		StartCoroutine(PlayNukeEnabled(0.2f));
		// Every click starts a new countdown, and earlier countdowns keep running.
		StartCoroutine(ArmMegaBlast());
	}

	public IEnumerator Fire()
	{
		SetFireState(0);
		yield return StartCoroutine(PlayNukeDeployed(0.75f));
		Rigidbody fireInstance = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
		fireInstance.velocity = transform.TransformDirection(new Vector3(0, 0, muzzleVelocity));
		fireInstance.SendMessage("StoreParentName", transform.root.name);
		instantiatedProjectile = fireInstance;
		GameManager.shotsFired++;
		GameManager.haveHit = 0;
	}
}
