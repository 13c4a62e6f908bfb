using UnityEngine;

public class DestroyObject : MonoBehaviour {

	private Manager manager;
	public float destroyTime = 7.0f; //how long does this object last for
	bool destroyThis;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;

	}
	
	// Update is called once per frame
	void Update () {
	
		// The destroyThis flag means the timed Destroy is scheduled once, and destroyTime counts
		// from the first running frame.
		if(manager.gameRunning == true && destroyThis == false){ //if the game has started but it hasn't gotten the message to destroy
			//then it needs to get the message to destroy
			destroyThis = true;
			Destroy(this.gameObject, destroyTime); //destroy itself after destoyTime
		}
	}
}
