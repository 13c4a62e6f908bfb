/*
 * Cycles the sprite through three frames in the order 1, 2, 3, 2, holding each for
 * timeBetweenSprites seconds, using a Dance coroutine started from Awake and again from OnEnable.
 */
using UnityEngine;
using System.Collections;

public class BushAnim : MonoBehaviour {

	SpriteRenderer spriteRenderer;
	public Sprite sprite01;
	public Sprite sprite02;
	public Sprite sprite03;
	public float timeBetweenSprites = 0.52f;

	void Awake(){
		spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		StartCoroutine("Dance");
	}

	void OnEnable(){
		StartCoroutine("Dance");
	}

	/// <summary>
	/// One pass has four waits, so the default 0.52 s gives a 2.08 s cycle; the loop ends only when
	/// the coroutine is stopped or the object is disabled.
	/// </summary>
	IEnumerator Dance(){
		while(true) {
			spriteRenderer.sprite = sprite01;
			yield return new WaitForSeconds(timeBetweenSprites);
			spriteRenderer.sprite = sprite02;
			yield return new WaitForSeconds(timeBetweenSprites);
			spriteRenderer.sprite = sprite03;
			yield return new WaitForSeconds(timeBetweenSprites);
			spriteRenderer.sprite = sprite02;
			yield return new WaitForSeconds(timeBetweenSprites);
			
		}
	}
}
