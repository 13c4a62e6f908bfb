/*
 * Scrolls a background layer left and wraps it back to the right edge. A layer either moves only
 * while the manager's gameRunning is true, or always moves and switches between a slow and a fast
 * speed depending on gameRunning.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {

	public float speed;
	
	Vector3 speedVec;

	float minSpeed;
	float maxSpeed;

	public bool doNotWaitForGameRunning;

	Manager _manager;

	public float xPositionLeft = -20f;
	public float xPositionRight = 12.3f;
	
	void Start () 
	{
		_manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;

		speedVec = new Vector3 (speed, 0, 0);
		// The inspector value is kept as the idle speed, and running adds 0.2. For example, speed
		// 1 gives 1.2 during play.
		minSpeed = speed;//for the losing parallax
		maxSpeed = speed + 0.2f;//for the total speed parallax
	}
	
	void Update () 
	{
		speedVec = new Vector3 (speed, 0, 0);

		if (_manager.gameRunning && doNotWaitForGameRunning == false)
		{
			transform.localPosition -= speedVec * Time.deltaTime;
		}
	
		if (doNotWaitForGameRunning) 
		{
			transform.localPosition -= speedVec * Time.deltaTime;

			if(_manager.gameRunning)
			{
				speed = maxSpeed;
			}
			else
			{
				speed = minSpeed;
			}

		}

		if(transform.localPosition.x <= xPositionLeft)
		{
			// Only x jumps, from -20 to 12.3 by default, a span of 32.3. y and z are kept.
			transform.localPosition = new Vector3 (xPositionRight, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
