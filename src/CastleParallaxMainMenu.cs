/*
 * Menu castle scroller that needs no Manager and always moves left at the inspector speed. It
 * wraps from xPositionLeft to xPositionRight and rotates purple, pink and yellow castles, each
 * flipping frames on a 1.2-second cycle.
 */
using UnityEngine;

public class CastleParallaxMainMenu : MonoBehaviour {

	public float speed;
	private Vector3 speedVec;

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

		
		speedVec = new Vector3(speed, 0, 0);
		

	}
	
	// Update is called once per frame
	void Update () {

		CastleAnim();

		// speed is public and read every frame, so changing it at runtime changes the scroll rate
		// at once.
		speedVec = new Vector3(speed, 0, 0);

		transform.localPosition = transform.localPosition - speedVec * Time.deltaTime;	//if it is always moving

		// Only x is reset on a wrap, and y and z stay. typeOfCastle then advances from 0 purple to
		// 1 pink to 2 yellow and back to 0.
		if(transform.localPosition.x <= xPositionLeft){
			
			transform.localPosition = new Vector3(xPositionRight, transform.localPosition.y, transform.localPosition.z);
			
			typeOfCastle++;
			if(typeOfCastle == 3){
				typeOfCastle = 0;
			}
			
		}
	}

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
		
		// Up to 0.6 s frame 01 shows, above that frame 02, and past 1.2 s the timer resets.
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
