/*
 * Moves a cloud left in world space, but only when doNotWaitForGameRunning is set. When it reaches
 * xPositionLeft it respawns at xPositionRight with a random height between 1.5 and 5.5.
 */
using UnityEngine;

public class CloudParallaxMainMenu : MonoBehaviour {

	private float speed;
	private Vector3 speedVec;

	public float minSpeed;
	public float maxSpeed;

	public bool doNotWaitForGameRunning;

	float yPosition;

	public float xPositionLeft = -20;
	public float xPositionRight = 12.3f;

	// Use this for initialization
	void Start () {

		// speedVec is built while speed is still 0. Update rebuilds it every frame, so minSpeed
		// takes effect from the first frame.
		speedVec = new Vector3(speed, 0, 0);

		speed = minSpeed;

	}
	
	// Update is called once per frame
	void Update () {

		speedVec = new Vector3(speed, 0, 0);

		if(doNotWaitForGameRunning == true){
			transform.position = transform.position - speedVec * Time.deltaTime;	//if it is always moving
		}

		if(transform.position.x <= xPositionLeft){

			yPosition = Random.Range(1.5f, 5.5f);

			transform.position = new Vector3(xPositionRight, yPosition, transform.position.z);

		}
	}
}
