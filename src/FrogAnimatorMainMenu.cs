/*
 * Menu frog animation driven only by PlayerBehaviourMainMenu, with no input. It runs Anticipation
 * while grounded, picks rising, apex or falling frames from deltaY while airborne, and plays a
 * landing sequence on touchdown. isLanding guards every airborne and landing branch so nothing
 * overwrites the landing frames.
 */
using UnityEngine;
using System.Collections;

public class FrogAnimatorMainMenu : MonoBehaviour {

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

	PlayerBehaviourMainMenu playerBehaviour;
	bool gettingReadyToJump;
	bool isJumping;
	bool isLanding;

	// Use this for initialization
	void Start () {
		
		spriteRenderer = gameObject.transform.GetComponent<SpriteRenderer>();
	
		// Looks up PlayerBehaviourMainMenu on the object named Player; isGrounded and deltaY come
		// from it.
		playerBehaviour = GameObject.Find("Player").GetComponent("PlayerBehaviourMainMenu") as PlayerBehaviourMainMenu;

	}
	
	// Update is called once per frame
	void Update () {
		
		//Anticipating
		if(playerBehaviour.isGrounded == true && gettingReadyToJump == false && isLanding == false){
			// Each grounded frame outside a landing starts another Anticipation, which sets
			// frog02.
			StartCoroutine("Anticipation");
		}
		
		//Sitting on ground
		if (gettingReadyToJump == false && isJumping == false && playerBehaviour.isGrounded == true && isLanding == false){
			spriteRenderer.sprite = frog02;
		}
		
		//start jumping
		if(gettingReadyToJump == true && isLanding == false){
			gettingReadyToJump = false;
			spriteRenderer.sprite = frog03;
		}
		
		//Jumping up
		if(playerBehaviour.isGrounded == false){
			// Set on any airborne frame; the landing check below clears it, so Landing starts once
			// per touchdown.
			isJumping =true;
		}
		
		
		//Jump Up
		if(playerBehaviour.deltaY  > 2 && playerBehaviour.isGrounded == false && isLanding == false){
			spriteRenderer.sprite = frog03;
		}
		//jump level out
		if(playerBehaviour.deltaY > -2 && playerBehaviour.deltaY < 2 && playerBehaviour.isGrounded == false && isLanding == false){
			spriteRenderer.sprite = frog04;
		}
		//jump down
		if(playerBehaviour.deltaY < -2 && playerBehaviour.isGrounded == false && isLanding == false){
			spriteRenderer.sprite = frog05;
		}
		
		
		
		//Landing
		
		if(playerBehaviour.isGrounded == true && isJumping == true && isLanding == false){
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
	
	/// <summary>
	/// Shows frog06, then frog08, each for 0.05 s, then frog02. Clearing isLanding reopens the
	/// grounded and airborne branches.
	/// </summary>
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
