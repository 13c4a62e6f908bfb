using UnityEngine;

public class CloudParallax : MonoBehaviour {
	
	private float speed;
	private Vector3 speedVec;

	public float minSpeed;
	public float maxSpeed;

	public bool doNotWaitForGameRunning;

	float yPosition;

	Manager _manager;

	public float xPositionLeft = -20;
	public float xPositionRight = 12.3f;
	
	// Use this for initialization
	void Start () {
		
		_manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;
		
		speedVec = new Vector3(speed, 0, 0);
		
		// Clouds start at minSpeed. maxSpeed is used only by clouds that always move, and only
		// once the game runs.
		speed = minSpeed;

	}
	
	// Update is called once per frame
	void Update () {
		
		speedVec = new Vector3(speed, 0, 0);
		
		// Without doNotWaitForGameRunning the cloud stays still until the game starts.
		if(_manager.gameRunning == true && doNotWaitForGameRunning == false){	//if the game has started
			transform.position = transform.position - speedVec * Time.deltaTime;
		}
		if(doNotWaitForGameRunning == true){
			transform.position = transform.position - speedVec * Time.deltaTime;	//if it is always moving

			//speeds up and slows down the speed when the user hits game run/start so the player doesn't have to wait
			if(_manager.gameRunning == true){
				// Takes effect next frame, since speedVec was already built above.
				speed = maxSpeed;
			}else
			{
				speed = minSpeed;
			}

		}

		if(transform.localPosition.x <= xPositionLeft){
			
			// Respawns at the right edge at a random height from 1.5 to 5.5.
			yPosition = Random.Range(1.5f, 5.5f);
			
			transform.localPosition = new Vector3(xPositionRight, yPosition, transform.localPosition.z);
			
		}
	}
}
