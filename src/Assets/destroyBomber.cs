/*
 * Handles a bomber's crash. On a collision it stops further collisions with that collider and
 * clears BomberInFlight.landed. After 1.5 seconds it spawns the pilot and crew at fixed points,
 * reports the bonus score to TournamentManager, and resets the player, lifeDeducted and completed
 * flags. Waiting, when started, resumes the HUD timer after half a second and stops the four
 * trails and two flames.
 */
using UnityEngine;
using System.Collections;

public class destroyBomber : MonoBehaviour
{
	public GameObject BombersNextMission;
	public Transform CrashHandle;
	public GameObject Pilot;
	public GameObject Crew;

	public IEnumerator OnCollisionEnter(Collision collision)
	{
		// Ignoring that collider keeps it from triggering this handler again during the wait.
		Physics.IgnoreCollision(collision.collider, collider);
		BomberInFlight.landed = false;
		yield return new WaitForSeconds(1.5f);
		Instantiate(Pilot, new Vector3(3, -1, 37.5f), Quaternion.Euler(270, 0, 0));
		Instantiate(Crew, new Vector3(3, -1, 36), Quaternion.Euler(270, 0, 0));
		BomberInFlight.player = false;
		// DontRequireReceiver lets the message pass unhandled, but GameObject.Find must still
		// return TournamentManager.
		GameObject.Find("TournamentManager").SendMessage("UpdateBonusScore", RetainTournamentScore.bonusScore, SendMessageOptions.DontRequireReceiver);
		BomberInFlight.lifeDeducted = false;
		BomberInFlight.completed = false;
	}

	public IEnumerator Waiting()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("HUD/Timer").SendMessage("Resume", SendMessageOptions.DontRequireReceiver);
		// These Stop messages require a receiver, so Unity logs an error for any trail or flame
		// without a Stop handler.
		GameObject.Find("Bomber/Trail/Trail1").SendMessage("Stop");
		GameObject.Find("Bomber/Trail/Trail2").SendMessage("Stop");
		GameObject.Find("Bomber/Trail/Trail3").SendMessage("Stop");
		GameObject.Find("Bomber/Trail/Trail4").SendMessage("Stop");
		GameObject.Find("Bomber/Special Effects/Flame01").SendMessage("Stop");
		GameObject.Find("Bomber/Special Effects/Flame02").SendMessage("Stop");
	}

	public IEnumerator SpeedUpWait()
	{
		yield return new WaitForSeconds(2);
	}
}
