/*
 * After a random wait of 0 to 7 whole seconds, reports the aliens-shot-down count to
 * TournamentManager. It then spawns ultimate at height 70 at a random x and z within the set
 * ranges, and destroys turret. If gridBroadcaster is set, it first sends it killATurret.
 */
using UnityEngine;
using System.Collections;

public class killATurretEnemy : MonoBehaviour
{
	public GameObject turret;
	public GameObject gridBroadcaster;
	public bool isCPU = true;
	public int xmin = 0;
	public int xmax = 1000;
	public int zmin = 0;
	public int zmax = 1000;
	public GameObject explosionCentre;
	public GameObject splash;
	public GameObject ultimate;
	public int wind = 0;

	IEnumerator Start()
	{
		wind = Random.Range(0, 8);
		yield return new WaitForSeconds(wind);

		GameObject.Find("TournamentManager").SendMessage("UpdateAliensShotDown", BombdropSkirmishScore.aliensShotDown, SendMessageOptions.DontRequireReceiver);
		int xPos;
		int zPos;
		// The integer form of Random.Range excludes its maximum, so the defaults give 0 to 999.
		xPos = Random.Range(xmin, xmax);
		zPos = Random.Range(zmin, zmax);

		splash = (GameObject)Instantiate(ultimate, new Vector3(xPos, 70, zPos), Quaternion.Euler(270, 0, 0));

		if (gridBroadcaster == null)
		{
			Destroy(turret);
		}
		else
		{
			gridBroadcaster.SendMessage("killATurret");
			Destroy(turret);
		}
	}
}
