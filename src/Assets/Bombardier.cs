/*
 * Drives a bomber's bomb drop. Main, when run, finds the door1 and door2 children, waits
 * initialDelay and starts CheckForTarget with 5. That coroutine casts a ray straight down every
 * frame until it has seen the object named GameTerrain within 200 units. It then waits three
 * seconds, starts swinging the doors open and, after bombDropDelay, spawns one bomb at the
 * bomber's position and rotation. Main must run before OpenBombBayDoors, because only Main fills
 * the two door fields.
 */
using UnityEngine;
using System.Collections;

public partial class Bombardier : MonoBehaviour
{
	public AudioSource greenOnSound;
	public GameObject door;
	private GameObject door1;
	private GameObject door2;
	public float openSpeed = 1.0f;
	public float activationRange = 1;
	public GameObject playerCamera;
	public GameObject player;
	public float bombDropDelay = 1.5f;
	public Rigidbody bomb;
	public Transform target;
	public float multiplier;
	public Renderer valveSpin;
	public int valveRotationStyle;
	public float throttle = 30;
	public float downSlope;
	public float angularDrag;
	public float speed;
	public float posX;
	public float posY;
	public float posZ;
	public float degree;
	public float initialDelay;
	public bool OneHit = true;
	private bool exit;

	public IEnumerator Main()
	{
		door1 = transform.Find("door1").gameObject;
		door2 = transform.Find("door2").gameObject;
		yield return new WaitForSeconds(initialDelay);
		StartCoroutine("CheckForTarget", 5);
	}

	public IEnumerator CheckForTarget(object timeToWait)
	{
		// The loop ends only when the timeToWait countdown has run out and exit is also set. A
		// terrain hit in the first frame still waits out the full time, and with no terrain hit
		// the loop keeps running.
		for (float byeTime = System.Convert.ToSingle(timeToWait); byeTime > 0f || !exit; byeTime -= Time.deltaTime)
		{
			RaycastHit hit;
			Vector3 dwn = transform.TransformDirection(Vector3.down);
			if (Physics.Raycast(transform.position, dwn, out hit, 200))
			{
				if (!exit && hit.transform.name == "GameTerrain")
				{
					exit = true;
				}
			}
			yield return null;
		}
		yield return new WaitForSeconds(3);
		StartCoroutine(OpenBombBayDoors());

		yield return new WaitForSeconds(bombDropDelay);

		DropDaBomb();
	}

	public IEnumerator OpenBombBayDoors()
	{
		// Both doors turn openSpeed degrees per second about z, until door1's local z angle
		// reaches 100.
		while (door1.transform.localEulerAngles.z < 100)
		{
			door1.transform.Rotate(0, 0, openSpeed * Time.deltaTime);
			door2.transform.Rotate(0, 0, openSpeed * Time.deltaTime);
			yield return null;
		}
	}

	public void DropDaBomb()
	{
		Instantiate(bomb, transform.position, transform.rotation);
	}
}
