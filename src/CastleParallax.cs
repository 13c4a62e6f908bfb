/*
 * Scrolls a castle sprite left, wraps it from xPositionLeft back to xPositionRight, and rotates it
 * through purple, pink and yellow variants that each flip between two frames. Movement follows the
 * shared Manager's gameRunning flag: it moves only while the game runs, unless
 * doNotWaitForGameRunning is set. With that flag set it always moves, and running switches it to a
 * speed 0.2 higher.
 */
using UnityEngine;

public class CastleParallax : MonoBehaviour {
	
	public float speed;
	private Vector3 speedVec;
	
	private float minSpeed;
	private float maxSpeed;

	public bool doNotWaitForGameRunning;

	Manager _manager;
	
	SpriteRenderer castleSprite;
	public Sprite purple_sprite01;
	public Sprite purple_sprite02;

	public Sprite yellow_sprite01;
	public Sprite yellow_sprite02;

	public Sprite pink_sprite01;
	public Sprite pink_sprite02;

	int typeOfCastle;

	float x = 0;
	public float xPositionLeft = -20;
	public float xPositionRight = 12.3f;
	
	// Use this for initialization
	void Start () {
		
		castleSprite = this.gameObject.GetComponent<SpriteRenderer>();
		
		// Expects a scene object named _Manager that carries a Manager component; gameRunning is
		// read from it every frame.
		_manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;
		
		speedVec = new Vector3(speed, 0, 0);

		//sets the speeds for when doNotWaitForGameRunning == true
		minSpeed = speed;
		// Captured once from the inspector value, so a speed of 1 gives 1 while idle and 1.2 once
		// the game runs.
		maxSpeed = speed + 0.2f;
	}
	
	// Update is called once per frame
	void Update () {

		CastleAnim();

		// Rebuilt every frame because speed can be switched below.
		speedVec = new Vector3(speed, 0, 0);
		
		if(_manager.gameRunning == true && doNotWaitForGameRunning == false){
			transform.localPosition = transform.localPosition - speedVec * Time.deltaTime;
		}		
		if(doNotWaitForGameRunning == true){

			transform.localPosition = transform.localPosition - speedVec * Time.deltaTime;	//if it is always moving
			
			//speeds up and slows down the speed when the user hits game run/start so the player doesn't have to wait
			if(_manager.gameRunning == true){
				speed = maxSpeed;
			}else
			{
				speed = minSpeed;
			}
		}


		// On a wrap only x is reset, and typeOfCastle steps 0, 1, 2, 0, which shows purple, pink,
		// then yellow.
		if(transform.localPosition.x <= xPositionLeft){
			
			transform.localPosition = new Vector3(xPositionRight, transform.localPosition.y, transform.localPosition.z);
			
			typeOfCastle++;
			if(typeOfCastle == 3){
				typeOfCastle = 0;
			}
			
		}
	}

	/// <summary>
	/// The timer x carries over across wraps, so a newly coloured castle can start partway through
	/// its frame cycle.
	/// </summary>
	void CastleAnim (){
		
		x += Time.deltaTime;
		
		switch (typeOfCastle){
			
		case 0:
			Purple();
			break;
			
		case 1:
			Pink();
			break;
			
		case 2:
			Yellow();
			break;
		}	
	}
	
	void Purple(){
		
		if(x <= 0.6f){
			castleSprite.sprite = purple_sprite01;
		}
		if(x > 0.6f){
			castleSprite.sprite = purple_sprite02;
		}
		if (x > 1.2f){
			x = 0;
		}
		
	}

	void Yellow(){
		
		if(x <= 0.6f){
			castleSprite.sprite = yellow_sprite01;
		}
		if(x > 0.6f){
			castleSprite.sprite = yellow_sprite02;
		}
		if (x > 1.2f){
			x = 0;
		}
		
	}

	void Pink (){
		
		if(x <= 0.6f){
			castleSprite.sprite = pink_sprite01;
		}
		if(x > 0.6f){
			castleSprite.sprite = pink_sprite02;
		}
		if (x > 1.2f){
			x = 0;
		}
		
	}
}
