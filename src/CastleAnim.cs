/*
 * Flips the castle between two frames on a 0.8-second cycle, advancing its timer in FixedUpdate.
 */
using UnityEngine;

public class CastleAnim : MonoBehaviour {

	SpriteRenderer castleSprite;
	public Sprite sprite01;
	public Sprite sprite02;
	
	float x = 0;

	// Use this for initialization
	void Start () {

		castleSprite = this.gameObject.GetComponent<SpriteRenderer>();
	}
	
	void FixedUpdate () {

		x += Time.deltaTime;
		
		if(x <= 0.4f){
			castleSprite.sprite = sprite01;
		}
		// Above 0.4 s sprite02 shows; the reset comes after it, so the frame that crosses 0.8
		// still shows sprite02.
		if(x > 0.4f){
			castleSprite.sprite = sprite02;
		}
		if (x > 0.8f){
			x = 0;
		}
		
		
	}
}
