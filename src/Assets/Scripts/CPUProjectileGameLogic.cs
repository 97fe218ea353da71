using UnityEngine;

[System.Serializable]
public class CPUProjectileGameLogic : MonoBehaviour {

	private object feedbackText;
	private GameObject GameLogicController;

	public void Start(){
		GameLogicController = GameObject.Find("GameLogic");
	}

	// always face in the direction of travel
	public void FixedUpdate() {
		 // A zero velocity gives no direction to face.
		 transform.rotation = Quaternion.LookRotation(rigidbody.velocity);
	}
	
	// destroy the whole root object when damaged
	public void ApplyDamage(object damage) {
		// The damage value is ignored; any hit removes the whole hierarchy.
		Destroy(transform.root.gameObject);
	}
	
	// direct cpu-blast hit
	public void DestroyItself() {
		Destroy(gameObject);
	}
		
}
