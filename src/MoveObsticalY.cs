using UnityEngine;

public class MoveObsticalY : MonoBehaviour {

	float deltaY;
	
	Vector3 movement;
	
	bool movingDown;
	
	float speed = 1f;
	
	float acceleration = 0.05f;
	
	float topYPos = 3.8f;
	float botYPos = -1f;
	
	// Use this for initialization
	void Start () 
	{
		
		movement = new Vector3(0, deltaY, 0);

	}
	
	// Update is called once per frame
	void Update () 
	{
		//checks which way the gameobjects should be moving on the Y-axis
		if(gameObject.transform.position.y > topYPos)
		{
			movingDown = true;
		}
		
		if (gameObject.transform.position.y < botYPos)
		{
			movingDown = false;
		}

		//updates the Down movement
		if (movingDown &&  deltaY > -speed)
		{	
			deltaY -= acceleration;
			Debug.Log (deltaY);
		}

		//updates the Up movement
		if(movingDown == false && deltaY < speed)
		{
			deltaY += acceleration;
			Debug.Log ("running -DeltaY");
		}
		
		//updates the deltaY variable have a smooth up/down movement on Y axis
		movement = new Vector3(0, deltaY, 0);
		gameObject.transform.position += movement * Time.deltaTime;
	}
}
