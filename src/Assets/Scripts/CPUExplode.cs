using UnityEngine;

[System.Serializable]
public class CPUExplode : MonoBehaviour {

	public Transform explosionPlayerPrefab;
	public Transform explosionEnemyPrefab;
	public Transform explosionLandSeaPrefab;

	private object parentsName;
    private GameObject obj;
	private bool deathNell = false;
	
	// apply wind to projectile(if any wind has spawned)
	public void FixedUpdate () {
		// Half of each wind component is added on every physics step, so drift builds over the
		// flight: an xWind of 4 adds 2 to velocity.x per step.
		if (GameManager.gameWind!=0.0f) {
			Vector3 velocity = rigidbody.velocity;
			velocity.x += (GameState.xWind/2);
			rigidbody.velocity = velocity;
			velocity = rigidbody.velocity;
			velocity.z += (GameState.zWind/2);
			rigidbody.velocity = velocity;
		}
	}
	
	// listen for any collisions and detonate
	public void OnCollisionEnter(Collision collision){
		
		var contact = collision.contacts[0];
		var rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		var pos = contact.point;
		
		var objectName = collision.collider.name;
		
		// Only "Player" is an exact name match. The rest are case-sensitive substring matches, and
		// all enemy-part branches share one prefab. Anything else explodes as land or sea.
		if (objectName == "Player") {
			Instantiate(explosionPlayerPrefab, pos, rot);				
		} 
		else if (collision.collider.name.IndexOf("cpuTurret")>-1){
			Instantiate(explosionEnemyPrefab, pos, rot);									    
		}
		else if (collision.collider.name.IndexOf("barrel")>-1){
			Instantiate(explosionEnemyPrefab, pos, rot);
		} 
		else if (collision.collider.name.IndexOf("turret")>-1){
			Instantiate(explosionEnemyPrefab, pos, rot);									    
		}
		else if (collision.collider.name.IndexOf("baseCollider")>-1){
			Instantiate(explosionEnemyPrefab, pos, rot);									    
		}
		else {
			Instantiate(explosionLandSeaPrefab, pos, rot);
		}
        
        // do damage to cpu or player
		obj = GameObject.Find((string)parentsName);
		if (obj != null){
			// send message to the tank body with collision info that contains damage info
			obj.SendMessage ("ExplosionPoint", collision);		
		}
		else if (object.Equals(parentsName, "Player")) {
			// the player's shot landed after the player was destroyed
			GameManager.playerProjectileInFlight = false;
		}
		
		Destroy(gameObject);
	}

	// the player blew its shell up mid-flight: explode where it is and free the barrel
	public void SelfDestruct() {
		Instantiate(explosionLandSeaPrefab, transform.position, transform.rotation);
		obj = GameObject.Find((string)parentsName);
		if (obj != null){
			obj.BroadcastMessage("SetFireState", 1);
		}
		Destroy(gameObject);
	}

    public void StoreParentName(object @string) {
      parentsName = @string;    
    }

}
