/*
 * Moves a Rigidbody character with a raycast ground check in Update and jump logic in FixedUpdate.
 * Each jump requires a cooldown since landing and a build-up timer. The jump resets vertical
 * velocity and then applies a large relative force.
 */
using UnityEngine;

public class PlayerBehaviourMainMenuOLD : MonoBehaviour {
	
	float maxJumpAmount = 10000f;
	
	public float forwardSpeed = 1000f;
	
	public float jumpAmount;
	
	float spaceTimePressed;
	
	Vector3 jump;
	Vector3 still = new Vector3(0f, 1f, 0);
	Vector3 whenStandingStill;
	
	Rigidbody player;
	
	public bool isGrounded = true;
	
	public float worldSpeed = 2f;
	
	public float timeBetweenJumps;
	
	bool activateJump;
	
	float timeToJump = 0.15f;
	
	public float x = 0.32f;
	
	public AudioClip jumpSound;
	
	public float rayDistance = 1f;
	
	Ray ray;
	RaycastHit hit;
	
	void Start () 
	{
		jump = new Vector3(0,jumpAmount,0);
		player = gameObject.GetComponent<Rigidbody>();
		
		whenStandingStill = new Vector3(worldSpeed, 0, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		CollisionDetect();
	}
	
	void FixedUpdate()
	{
		Jump ();
	}
	
	void Jump()
	{
		Debug.Log (isGrounded);

		// Cooldown: it counts up to x (0.32 s by default), then pins at 1 so it stays open.
		// CollisionDetect resets it to 0 on landing.
		if(timeBetweenJumps < x)
		{
			timeBetweenJumps += Time.deltaTime;
			activateJump =false;
		}
		else 
		{
			timeBetweenJumps = 1;
			activateJump = true;
		}
		
		if(spaceTimePressed < timeToJump && isGrounded && activateJump)
		{
			spaceTimePressed += Time.deltaTime;
		}
		
		// Once grounded time passes 0.15 s, the force is about 10000 × 0.15 × 2 ≈ 3000 upward,
		// plus forwardSpeed.
		if(spaceTimePressed > timeToJump && isGrounded && activateJump)
		{
			
			isGrounded = false;
			jumpAmount = maxJumpAmount * spaceTimePressed * 2;//Force: amount jumped
			jump = new Vector3(forwardSpeed, jumpAmount, 0);
			player.velocity = still;
			// Three identical AddRelativeForce calls triple the applied force.
			player.AddRelativeForce(jump);
			player.AddRelativeForce(jump);
			player.AddRelativeForce(jump);
			spaceTimePressed = 0;
		}
		
		if(isGrounded)
		{
			// While grounded, the character drifts left at worldSpeed.
			transform.position -= whenStandingStill*Time.deltaTime;
		}
	}
	
	//if there is collision with a certain object, then the jump bar will reset to 0 (there is no button required for a new jump)
	
	private void CollisionDetect() 
	{				
		ray = new Ray(this.transform.position, Vector3.down);
		Debug.DrawRay(transform.position, Vector3.down * rayDistance, Color.red);

		// Only colliders tagged "Ground" within rayDistance below count as landing.
		if (Physics.Raycast(ray, out hit, rayDistance) && hit.transform.tag == "Ground")
		{
			if(isGrounded == false)
				timeBetweenJumps = 0;

			isGrounded = true;
			// Zeroing velocity on ground contact stops bounce and leftover fall speed.
			player.velocity = new Vector3(0f, 0f, 0f);
		}
		else
		{
			isGrounded = false;
		}
	}
}
