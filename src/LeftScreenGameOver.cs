using UnityEngine;

public class LeftScreenGameOver : MonoBehaviour {

	Manager _manager;

	// Use this for initialization
	void Start () {
	
	}

	
	void OnTriggerEnter (Collider theCollision) {	//something leaves the screen on the left
		
		if(theCollision.gameObject.name.Contains("Player")){	//if it is the player then move it out of the way
			// Moves the player down to y -6, keeping x and setting z to 0.
			theCollision.transform.position = new Vector3 (theCollision.transform.position.x, -6, 0);
			
		}

		if (theCollision.gameObject.name.Contains ("Obstical")){ //disable the obstacle once out of view
			// The obstacle is deactivated, not destroyed, so it stays in the scene.
			theCollision.gameObject.SetActive(false);
		}
		
	}
}
