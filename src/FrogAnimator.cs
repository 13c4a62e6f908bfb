/*
 * Chooses the frog's sprite each frame from mouse input and the Player's PlayerBehaviour state. It
 * shows a crouch frame while the button is held on the ground and picks frames by vertical speed
 * while airborne. On touchdown it plays a short landing sequence. Three flags carry the phase
 * between frames.
 */
using UnityEngine;
using System.Collections;

public class FrogAnimator : MonoBehaviour {

	SpriteRenderer spriteRenderer;
	public Sprite frog00;
	public Sprite frog01;
	public Sprite frog02;
	public Sprite frog03;
	public Sprite frog04;
	public Sprite frog05;
	public Sprite frog06;
	public Sprite frog07;
	public Sprite frog08;
	public Sprite frog09;
	public Sprite frog10;

	PlayerBehaviour player;

	bool gettingReadyToJump;
	bool isJumping;
	bool isLanding;

	// Use this for initialization
	void Start () {

		spriteRenderer = gameObject.transform.GetComponent<SpriteRenderer>();
		// Needs a scene object named Player with a PlayerBehaviour component; isGrounded and
		// deltaY are read from it every frame.
		player = GameObject.Find("Player").GetComponent("PlayerBehaviour") as PlayerBehaviour;

	}
	
	// Update is called once per frame
	void Update () {

		//Anticipating
		if(Input.GetMouseButton(0) && player.isGrounded == true && gettingReadyToJump == false){
			gettingReadyToJump = true;	//so the coroutine does not effect the code outside of it
			StartCoroutine("Anticipation");
		}

		//Sitting on ground
		if (gettingReadyToJump == false && isJumping == false && player.isGrounded == true && isLanding == false){
			spriteRenderer.sprite = frog02;
		}

//start jumping

		if(Input.GetMouseButtonUp(0) && gettingReadyToJump == true){
			// Release shows frog03, the rising frame, before the player has left the ground.
			gettingReadyToJump = false;
			spriteRenderer.sprite = frog03;
		}

		//Jumping up
		if(player.isGrounded == false){
			isJumping =true;
		}


		//Jump Up
		if(player.deltaY  > 2 && player.isGrounded == false){
			spriteRenderer.sprite = frog03;
		}
		//jump level out
		if(player.deltaY > -2 && player.deltaY < 2 && player.isGrounded == false){
			spriteRenderer.sprite = frog04;
		}
		//jump down
		if(player.deltaY < -2 && player.isGrounded == false){
			spriteRenderer.sprite = frog05;
		}



//Landing

		if(player.isGrounded == true && isJumping == true){
			isJumping = false;
			isLanding = true;
			StartCoroutine("Landing");
		}
	}

	IEnumerator Anticipation(){
		spriteRenderer.sprite = frog02;
		yield return new WaitForSeconds(0.1f);
		StopCoroutine("Anticipation");
	}

	IEnumerator Landing(){
		spriteRenderer.sprite = frog06;
		yield return new WaitForSeconds(0.05f);
		spriteRenderer.sprite = frog08;
		yield return new WaitForSeconds(0.05f);
		spriteRenderer.sprite = frog02;
		isLanding = false;
		StopCoroutine("Landing");
	}


}
