/*
 * Gives a pooled platform a new random height every time it is re-enabled, unless newYPos is off.
 */
using UnityEngine;


public class PlatformDestroyScript : MonoBehaviour {

	public bool newYPos = true;
	
	// Use this for initialization
	void Awake ()
	{
		gameObject.SetActive(true);
	}

	void OnEnable()
	{
		// The float Random.Range picks a y between -1 and 4.
		if(newYPos == true)
		transform.position = new Vector3 (transform.position.x, Random.Range (-1f, 4f), transform.position.z);
	}
	
	void OnDisable ()
	{
	}

}
