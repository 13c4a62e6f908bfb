/*
 * Scrolls a menu layer left at a constant speed and wraps it back to the right edge.
 */
using UnityEngine;

public class ParallaxMenu : MonoBehaviour {

	public float speed;
	
	Vector3 speedVec;

	public float xPositionLeft = -20f;
	public float xPositionRight = 12.3f;
	
	void Start () 
	{
		// speedVec is built once, so later changes to speed have no effect.
		speedVec = new Vector3 (speed, 0, 0);

	}
	
	void Update () 
	{
		transform.localPosition -= speedVec * Time.deltaTime;

		if(transform.localPosition.x <= xPositionLeft)
		{
			transform.localPosition = new Vector3 (xPositionRight, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
