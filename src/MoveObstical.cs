using UnityEngine;

public class MoveObstical : MonoBehaviour {

	float speed;
	Vector3 speedVec;

	Manager _manager;

	// Use this for initialization
	void Start () 
	{
		_manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;
	}

	// Update is called once per frame
	void Update ()
	{
		// The move uses the speed cached on the previous frame, so a worldSpeed change shows one
		// frame later.
		if(_manager.gameRunning)
			gameObject.transform.position -= speedVec * Time.deltaTime;

		speed = _manager.worldSpeed;

		speedVec = new Vector3 (speed, 0, 0);
	}
	
}
