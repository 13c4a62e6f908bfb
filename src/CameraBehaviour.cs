using UnityEngine;
using System.Collections;

public class CameraBehaviour : MonoBehaviour {

	public GameObject player;
	PlayerBehaviour playerScript;


	private float shakeAmount = 0.03f;	///how fare away from its normal pos it'll go
	private Vector3 shakeLeft;
	private Vector3 shakeRight;
	private Vector3 shakeDown;
	private Vector3 shakeUp;
	private Vector3 normalPos;

	private float timeBetweenShake = 0.1f; //how long it stays on each location

	private float time;

	// Use this for initialization
	void Start () {

		shakeLeft = new Vector3(-shakeAmount,0,0);
		shakeRight = new Vector3(shakeAmount,0,0);
		shakeDown = new Vector3(0,-shakeAmount,0);
		shakeUp = new Vector3(0,shakeAmount,0);

		normalPos = transform.localPosition;

		// The four shake positions are fixed from the local position at Start and are not updated
		// if the camera moves later.
		shakeLeft = transform.localPosition + shakeLeft;
		shakeRight = transform.localPosition + shakeRight;
		shakeDown = transform.localPosition + shakeDown;
		shakeUp = transform.localPosition + shakeUp;

		Debug.Log(shakeLeft);

		playerScript = player.GetComponent<PlayerBehaviour>();

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)){
			// Started by name so StopCoroutine("Shake") on release can stop it.
			StartCoroutine("Shake");
			GetComponent<AudioSource>().Play();

		}

		if(Input.GetMouseButton(0)){
			// While held, the interval shrinks by 0.2 per second for up to 0.5 s: 0.1 - 0.2 x 0.5
			// = 0 at full charge.
			if(time < 0.5f){
				time += 1 * Time.deltaTime;
				timeBetweenShake -= 0.2f * Time.deltaTime;
			}
		}

		if(Input.GetMouseButtonUp(0)){
				// Resets the charge, the interval and the position for the next press.
				timeBetweenShake = 0.1f;
				time = 0;
				StopCoroutine("Shake");
				transform.localPosition = normalPos;
		}
	}

	/// <summary>
	/// The interval is read before every wait, so charging speeds up the shake mid cycle.
	/// </summary>
	IEnumerator Shake(){

		while(true) {
			
			transform.localPosition = shakeLeft;
			yield return new WaitForSeconds(timeBetweenShake);
			transform.localPosition = shakeRight;
			yield return new WaitForSeconds(timeBetweenShake);
			transform.localPosition = shakeDown;
			yield return new WaitForSeconds(timeBetweenShake);
			transform.localPosition = shakeUp;
			yield return new WaitForSeconds(timeBetweenShake);
			
		}
	}


}
