using UnityEngine;

public class GroundBehaviour : MonoBehaviour {

	Manager _manager;
	public GameObject splash;
	Vector3 splashPoint;
	float playerX;
	float splashY = -2.53f; //the height of the ground so it splashes into water
	// Use this for initialization
	void Start () {
		
		_manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;
	}
	
	void OnTriggerEnter (Collider theCollision) {	//player hits the ground zone

		// Matches any collider whose name contains Player, clones included.
		if(theCollision.gameObject.name.Contains("Player")){

			// Ends the round: the game stops running and is flagged as over.
			_manager.gameRunning = false;
			_manager.gameOver = true;
			playerX = theCollision.transform.position.x;
			// The splash takes the player's x but a fixed water height and z of 0.
			splashPoint = new Vector3(playerX, splashY, 0);
			GameObject splashObj = Instantiate(splash, splashPoint, this.transform.rotation) as GameObject;	//create the splash particle object
			Destroy (splashObj, 1); //after 1 sec because the particle lives for 1 sec
		}

		}
}
