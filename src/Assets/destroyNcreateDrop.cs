/*
 * Runs when a bomber is lost. It clears BomberInFlight.player, spawns Drop at this position, and
 * asks the bit-string and reserve displays to update. After five seconds, drop refreshes the
 * bomber bonus icon and waits two more seconds. It then resets the mission to 0, syncs every GUI
 * to the icon's current texture frame, requests a new bomber mission, and raises and reports the
 * killed-bomber count.
 */
using UnityEngine;
using System.Collections;

public class destroyNcreateDrop : MonoBehaviour
{
	public GameObject BombersNextMission;
	public GameObject Drop;

	IEnumerator Start()
	{
		BomberInFlight.player = false;
		Instantiate(Drop, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

		GameObject.Find("BomberBitString/").SendMessage("UpdateBomberBits", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("BomberReserve/").SendMessage("UpdateBomberReserve", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(5);

		StartCoroutine(drop());
	}

	public IEnumerator drop()
	{
		GameObject.Find("HUD/BonusDisplay/Bomber").SendMessage("UpdateBonus", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(2);
		BomberInFlight.mission = 0;
		Texture bomberTexture = GameObject.Find("HUD/BonusDisplay/Bomber").guiTexture.texture;
		// The frame is read through reflection and unboxed to int.
		SyncAllGUIs.SetAllBombers((int)bomberTexture.GetType().GetProperty("frame").GetValue(bomberTexture, null));
		GameObject.Find("BomberCommand/").SendMessage("PrepareNewBomberMission");
		CountKilledBombers.killedBombers += 1;
		GameObject.Find("TournamentManager").SendMessage("UpdateKilledBombers", CountKilledBombers.killedBombers, SendMessageOptions.DontRequireReceiver);
	}
}
