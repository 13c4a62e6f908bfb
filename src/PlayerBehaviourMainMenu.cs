/*
 * Moves a menu character that drifts left with the ground and leaps forward once it passes x = -6.
 * Update applies jump, gravity and movement, then clamps the character to the floor, which sets
 * isGrounded for the next frame.
 */
using UnityEngine;

public class PlayerBehaviourMainMenu : MonoBehaviour {
	
	[HideInInspector]
	public float deltaX;
	[HideInInspector]
	public float deltaY;
	
	float groundedMove;
	float jumpAmount;
	private float gravity = 50f;
	private float maxVelocity = -20f;
	private float maxJump = 23f;
	float forwardSpeed = 4f;
	
	Vector3 movement;
	
	public bool isGrounded = true;
	
	public float worldSpeed = 2f;
	
	float timeToJump = 0.4f;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		Jump ();
		
		// Gravity of 50 per second pulls deltaY down until it reaches the -20 cap, and deltaX
		// switches to 4 forward while airborne.
		if (!isGrounded && deltaY > maxVelocity) 
		{
			deltaY -= gravity * Time.deltaTime;
			deltaX = forwardSpeed;
		}
			
		movement = new Vector3(deltaX, deltaY, 0);
		
		transform.position += movement * Time.deltaTime;
		
		CollisionDetectDown();
	}
	
	
	void Jump()
	{
		if (transform.position.x < -6f && isGrounded) 
		{
			// 23 × 0.4 × 2 gives an upward speed of 18.4.
			jumpAmount = maxJump * timeToJump * 2f;
			deltaY = jumpAmount;
		}
		
		if(isGrounded)
		{
			deltaX = -worldSpeed;
		}
		
	}
	
	void CollisionDetectDown()
	{
		if(transform.position.y < -1.92f)
		{
			// Snaps the character to the floor and zeroes vertical speed, so the next Jump sees it
			// grounded.
			transform.position = new Vector3(transform.position.x, -1.93f, 0);
			deltaY = 0;
			isGrounded = true;
		}
		else 
		{
			isGrounded = false;
		}
	}
}
