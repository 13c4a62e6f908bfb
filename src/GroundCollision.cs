using UnityEngine;

public class GroundCollision : MonoBehaviour {

	//allows the player to be on the collider but then resets its height to the ground's, keeping its x and z position
	void OnCollisionEnter(Collision other){
		// Snaps to this object's pivot y, not to the top of its collider.
		other.transform.position = new Vector3 (other.transform.position.x, this.gameObject.transform.position.y, other.transform.position.z);
		Debug.Log ("Backup move Pos");
	}
}
