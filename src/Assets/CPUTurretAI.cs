/*
 * Aims a turret head at a tracked object every frame and fires a projectile every shotDelay
 * seconds. Start looks up the target by objectToTrackName, waits one second and then begins the
 * endless firing loop; each shot gets this object's name through StoreParentName. Far from the
 * target, the head eases toward it and keeps only its local yaw. Within stopRange it eases toward
 * a rotation pointing from a spot 70 units above the target toward this turret.
 */
using UnityEngine;
using System.Collections;

public class CPUTurretAI : MonoBehaviour
{
	public GameObject raa;

	public GameObject projectile;
	public float shotDelay;
	public int stopRange;
	public Transform objectToTrack;
	public string objectToTrackName;
	public GameObject turretHead;
	public int turretMovementSpeed;
	public int turretAIMode;
	public int scanDirection;

	IEnumerator Start()
	{
		objectToTrack = GameObject.Find(objectToTrackName).transform;
		yield return new WaitForSeconds(1);
		StartCoroutine(ShotDelay());
	}

	void Update()
	{
		Quaternion destination = Quaternion.LookRotation(objectToTrack.position - turretHead.transform.position);

		float distance = Vector3.Distance(objectToTrack.position, gameObject.transform.position);

		if (distance <= stopRange)
		{
			Quaternion closeRangeRotation = Quaternion.LookRotation(gameObject.transform.position - (objectToTrack.transform.position + new Vector3(0, 70, 0)));
			turretHead.transform.rotation = Quaternion.Slerp(turretHead.transform.rotation, closeRangeRotation, turretMovementSpeed * Time.deltaTime);
		}
		else
		{
			Quaternion rQuat = Quaternion.Slerp(turretHead.transform.rotation, destination, turretMovementSpeed * Time.deltaTime);
			turretHead.transform.rotation = rQuat;
			// Keeps only yaw: local pitch and roll are zeroed through Euler angles. Then the
			// quaternion's x and z parts are cleared and written back, one at a time.
			turretHead.transform.localEulerAngles = new Vector3(0, turretHead.transform.localEulerAngles.y, 0);
			Quaternion localRotation = turretHead.transform.localRotation;
			localRotation.x = 0;
			turretHead.transform.localRotation = localRotation;
			localRotation = turretHead.transform.localRotation;
			localRotation.z = 0;
			turretHead.transform.localRotation = localRotation;
		}
	}

	public IEnumerator ShotDelay()
	{
		while (true)
		{
			yield return new WaitForSeconds(shotDelay);
			// A zero-degree turn is the identity, so each shot leaves with the head's own
			// rotation.
			Quaternion newrotation = Quaternion.AngleAxis(0, Vector3.forward) * turretHead.transform.rotation;
			GameObject shot = (GameObject)Instantiate(projectile, turretHead.transform.position, newrotation);
			shot.SendMessage("StoreParentName", name);
		}
	}

	public void StoreHuntTime(int huntTime)
	{
		// The whole-number hunt time becomes the seconds between shots; ShotDelay reads it on its
		// next pass.
		shotDelay = huntTime;
	}

	public void SetTargetSelectState(string state)
	{
		// Only the name changes. objectToTrack is looked up from the name in Start alone, so a
		// call made after Start leaves the tracked Transform unchanged.
		if (state == "player")
		{
			objectToTrackName = "Player";
		}
	}
}
