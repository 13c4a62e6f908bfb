/*
 * Loops the sprite through four frames in order, holding each for timeBetweenSprites seconds,
 * using a Dance coroutine started from Awake and again from OnEnable.
 */
using UnityEngine;
using System.Collections;

public class FlowerAnim : MonoBehaviour {
	SpriteRenderer spriteRenderer;
	public Sprite sprite01;
	public Sprite sprite02;
	public Sprite sprite03;
	public Sprite sprite04;
	public float timeBetweenSprites = 0.52f;
	
	void Awake(){
		spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		StartCoroutine("Dance");
	}
	
	void OnEnable(){
		StartCoroutine("Dance");
	}
	
	/// <summary>
	/// With the default 0.52 s, one four-frame pass takes 2.08 s; it stops only when the coroutine
	/// is stopped or the object is disabled.
	/// </summary>
	IEnumerator Dance(){
		while(true) {
			spriteRenderer.sprite = sprite01;
			yield return new WaitForSeconds(timeBetweenSprites);
			spriteRenderer.sprite = sprite02;
			yield return new WaitForSeconds(timeBetweenSprites);
			spriteRenderer.sprite = sprite03;
			yield return new WaitForSeconds(timeBetweenSprites);
			spriteRenderer.sprite = sprite04;
			yield return new WaitForSeconds(timeBetweenSprites);
			
		}
	}
}
