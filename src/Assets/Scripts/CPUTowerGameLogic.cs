using UnityEngine;
using System.Collections;

[System.Serializable]
public class CPUTowerGameLogic : MonoBehaviour {
	
	public int howMuchArmour = 100;

	public  Transform smokerPrefab;
	public Transform dropshipPrefab;
	
	private GameObject GameLogicController;
	private GameObject DropShipCommand;
	
	private world2screen billboard;
	private Transform smoker;
	private int setSmudge = 0;
	
	/// <summary>
	/// Records the skin last sent (100 for full, 30 for armour 31 to 70, 70 for armour 30 or less).
	/// This way ChangeTexture is sent once per band rather than every frame.
	/// </summary>
	private int damageTextApplied = 100;
	
	public Texture SnowTex;
	public Texture SnowTex30;
	public Texture SnowTex70;
		
	public Texture NormalTex;
	public Texture NormalTex30;
	public Texture NormalTex70;
		
	public void Awake () {
       if (GameManager.whichLevel == "SnowLevel") {
           gameObject.SendMessage("ChangeTexture",SnowTex);
       }

	}	
		
	public void Start(){
		GameLogicController = GameObject.Find("GameLogic");
		DropShipCommand = GameObject.Find("DropshipCommand");
		smoker = transform.Find("smoker");
	}
	
	public void Update(){
		// Armour of exactly 71 fits none of these bands, so the current skin stays.
		if (howMuchArmour > 30 && howMuchArmour <= 70) {
			if (damageTextApplied != 30) {
				if (GameManager.whichLevel == "SnowLevel") {
				   gameObject.SendMessage("ChangeTexture",SnowTex30);
				}
				else {
			       gameObject.SendMessage("ChangeTexture",NormalTex30);
				}
			    damageTextApplied = 30;
			}
		}
		else if (howMuchArmour <= 30) {
			if (damageTextApplied != 70) {
				if (GameManager.whichLevel == "SnowLevel") {
				   gameObject.SendMessage("ChangeTexture",SnowTex70);
				}
				else {
			       gameObject.SendMessage("ChangeTexture",NormalTex70);
				}
			    damageTextApplied = 70;
			} 
		}
		else if (howMuchArmour > 71) {
			if (damageTextApplied != 100) {
				if (GameManager.whichLevel == "SnowLevel") {
				   gameObject.SendMessage("ChangeTexture",SnowTex);
				}
				else {
			       gameObject.SendMessage("ChangeTexture",NormalTex);
				}	
			    damageTextApplied = 100;
			}
		}
	}	
	
	public void LateUpdate() {
		// before billboards update, We need to inform the outgoing level static var
		world2screen.armour = howMuchArmour;
	}
	
	
	public void ApplyDamage(object damagePerHit) {	
		// apply damage to our own health
		var replaceAgain = true;
		// Destruction needs armour below zero, so reaching exactly 0 survives. For example, hits
		// of 34 leave 66, then 32, then -2.
		howMuchArmour = howMuchArmour - System.Convert.ToInt32(damagePerHit);
		
		if (howMuchArmour < 0){
			// Destroy the whole tower - even the top part of the tower!
			GameLogicController.SendMessage("TurretCountDown",1);
			
			// replace turret behaviours - only for difficulty 5 - 100 pts!
			if (GameManager.sel_diff==4 && GameManager.dropshipMax>0 && GameManager.cpuTurrets>1) {
				if (GameManager.replaceTurret.length>0) {
					for (var si=0;si<GameManager.replaceTurret.length;si++) {
						if (object.Equals(GameManager.replaceTurret[si], this.name)) {
							replaceAgain = false;
						}
					}
				}
				// replace turret - or not - a dropship per turret.
				if (replaceAgain==true){
					GameManager.dropshipMax -= 1;
					GameManager.replaceTurret.Push(this.name);
					Instantiate(dropshipPrefab, new Vector3(transform.position.x,transform.position.y+150,transform.position.z), smoker.rotation);
				}
			}
							
			// we still want the smoke to be seen during the explosion, so we will create another dedicated particle system
			Instantiate(smokerPrefab, smoker.position, smoker.rotation);
			Destroy(transform.root.gameObject);
			// Destroy takes effect after this frame, so the count still runs.
			GameManager.cpuTurrets--;	
		}
	}
	
	public void ApplyDamageFromPlayer(object damagePerHit) {
		// allows the primary weapon and the splash damage plus nuke damage
		// variable by sending explicit messages.
		IList hitInfo = (IList)damagePerHit;

		var replaceAgain = true;

		// do individual casualty statistics - only the first hit counts
		GameManager.haveHit++;
		
		// Only the call that brings haveHit to 1 applies damage. Later splash or repeat messages
		// are counted but ignored.
		if (GameManager.haveHit <= 1) {
	
			// which noise should we use - direct hit or radius hit?
			if (object.Equals(hitInfo[0], 1)) {
				GameManager.playWhichTurretSound = "radiusHit";
				GameManager.radiusblastHits++;
			}
			else {
				GameManager.playWhichTurretSound = "directHit";
				GameManager.directHits++;
			}
		
			if (GameManager.nukeEnabled == true) {
				
				// radius hit with a nuke - bigger damage
				if (object.Equals(hitInfo[0], 1)) {
					// A radius nuke takes 70, so a tower at 100 survives with 30; a direct nuke
					// always destroys.
					howMuchArmour = howMuchArmour -70;	
					GameManager.instance.DoneWithNuke();
				}
				else {
					howMuchArmour = -1;	
					GameManager.instance.DoneWithNuke();
				}
			}
			else {
				howMuchArmour = howMuchArmour - System.Convert.ToInt32(hitInfo[1]);
			}
			
			if (howMuchArmour < 0){
				GameManager.playWhichTurretSound = "turretDestroyed";
				GameManager.instance.GameScoring();
				GameLogicController.SendMessage("TurretCountDown",1);

				// replace turret behaviours - only for difficulty 5 - 100 pts!
				if (GameManager.sel_diff==4 && GameManager.dropshipMax>0 && GameManager.cpuTurrets>1) {
					if (GameManager.replaceTurret.length>0) {
						for (var si=0;si<GameManager.replaceTurret.length;si++) {
							if (object.Equals(GameManager.replaceTurret[si], this.name)) {
								replaceAgain = false;
							}
						}
					}
					// replace turret - or not - a dropship per turret.
					if (replaceAgain==true){
						GameManager.dropshipMax -= 1;
						GameManager.replaceTurret.Push(this.name);
						Instantiate(dropshipPrefab, new Vector3(transform.position.x,transform.position.y+150,transform.position.z), smoker.rotation);
					}
				}
							
				// we still want the smoke to be seen during the explosion, so we will create another dedicated particle system
				GameManager.enemiesDestroyed += 1;
				Instantiate(smokerPrefab, smoker.position, smoker.rotation);
				Destroy(transform.root.gameObject);
				GameManager.cpuTurrets--;	
			}
		}
	}
	
	// our own shot landed (CPUExplode): a hit on the player damages it
	public void ExplosionPoint(Collision collision) {
		if (collision.collider.name == "Player") {
			// The payload is {flag, damage}, as in ApplyDamageFromPlayer. Direct hits deal 34;
			// blasts within 2 units deal 10 to each collider named Player.
			collision.collider.SendMessage("ApplyDamageToPlayer", new object[] {0, 34});
		}
		else {
			// a blast hit when it lands within the player's blast radius
			foreach (Collider near in Physics.OverlapSphere(collision.contacts[0].point, 2.0f)) {
				if (near.name == "Player") {
					near.SendMessage("ApplyDamageToPlayer", new object[] {1, 10});
				}
			}
		}
	}

	// the skin for the armour left
	public void ChangeTexture(Texture skin) {
		renderer.material.mainTexture = skin;
	}

	/// <summary>
	/// Returns the armour left, not the damage taken.
	/// </summary>
	public int ReturnDamageAmount (){
		return howMuchArmour;
	}			
		
}
