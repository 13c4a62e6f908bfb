using UnityEngine;
using UnityEngine.UI;

public class PlayerBehaviour : MonoBehaviour
{
	[HideInInspector]
	public float deltaX,deltaY;
	
	private float gravity = 50;
	public bool gravityOn = true;

	private float maxVelocity = -20;

	private float groundedMove,
			      jumpAmount,
			      maxJump = 23;

	private float touchTime;
	private Vector3 movement;
	private Ray ray;
	private RaycastHit hit;
	public GameObject bugRay;


	public bool isGrounded = true;

    private float forwardSpeed = 4;
    // how far the frog's forward speed leads the world speed once the round runs (5 against 3)
    private float speedLead = 2;

	private float skin = .005f;
	private float rayDistance = 0.5f;
	private float rayDistance2 = 0.1f;
	private float distToGround = .1f;

	private int raysToGround;

	// Auffangobjekt für die BoxCollider-Eigenschaften
	private BoxCollider collider;

	// Speicher für die Grösse und den Mittelpunkt des Colliders,
	// damit wir nicht jedes Mal alles neu auslesen müssen
	private Vector3 s;
	private Vector3 c;

	private Manager _manager;

	public AudioClip jumpSound;

	private Vector3 jumpBarStartPos = new Vector3(0f, 1.4f, 1f);
    private Vector3 jumpBarStopPos = new Vector3(1.05f, 1.4f, 1f);
    private Vector3 jumpBarIncrease = new Vector3(.05f, 0f, 0f);
    public UnityEngine.UI.Image jumpBar;

    // Use this for initialization
    void Start()
	{
		_manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;

		jumpBar.rectTransform.localScale = jumpBarStartPos;

		// Referenz auf den BoxCollider holen …
		collider = GetComponent<BoxCollider>();
		// … und seine Grösse und seinen Mittelpunkt ablegen
		s = collider.size;
		c = collider.center;
	}

	// Update is called once per frame
	void Update()
	{
		if (!_manager.gameRunning)
		{
			if (transform.position.x > 0 && !_manager.gameOver)
			{
				_manager.gameRunning = true;
				forwardSpeed ++;
			}
		}


		Jump();



		if (!isGrounded && deltaY > maxVelocity && gravityOn)
		{
			deltaY -= gravity * Time.deltaTime;
			deltaX = forwardSpeed;
		}

		movement = new Vector3(deltaX, deltaY, 0);
		transform.position += movement * Time.deltaTime;

		if (deltaY <= 0)
		{
			CollisionDetectDown();
		}
	}

	void Jump()
	{
		if (Input.GetMouseButton(0) && touchTime<0.5f)
		{
			touchTime += Time.deltaTime;
			jumpBar.rectTransform.localScale += jumpBarIncrease * Time.deltaTime * 40;

			if (jumpBar.rectTransform.localScale.x > 1)
			{
				jumpBar.rectTransform.localScale = jumpBarStopPos;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (isGrounded)
			{
				jumpAmount = (maxJump * touchTime * 2);

				deltaY = jumpAmount;
				isGrounded = false;

				GetComponent<AudioSource>().PlayOneShot(jumpSound);
			}
			touchTime = 0;
			jumpBar.rectTransform.localScale = jumpBarStartPos;
		}
	}

	public void ChangeSpeed()
	{
		forwardSpeed = _manager.worldSpeed + speedLead;
	}


	void CollisionDetectDown()
    {
        raysToGround = 0;

        // Die Position der Figur wird als Ausgangspunkt auf die Vektorvariable o kopiert …
        Vector2 o = transform.position;

        for (int i = 0; i < 3; ++i)
        {
            // Die horizontale Position des ersten Rays liegt links vom Mittelpunkt, wir ziehen also 
            // die halbe Breite des Kollisionsbereichs ab …
            float rx = o.x + c.x - s.x / 2f + s.x / 2f * i;
            // … und setzen das Ray 0.2 Einheiten über den Pivot der Figur
            float ry = transform.position.y + 0.2f;
            // Unsere aktuelle Startkoordinate in einem Vektor2 ablegen …
            Vector2 r = new Vector2(rx, ry);
            // … und das Ray von dort nach unten richten
            ray = new Ray(r, new Vector3(0.0f, -1f, 0f));
            // Rays werden — unsichtbar — von ihrem Ausgangs- in Richtung des Ziels gezeichnet, 
            // wir zeichnen eine rote Linie zur Visualisierung mit normaler Länge.
            Debug.DrawRay(r, Vector3.down * rayDistance, Color.red);
            // … und wird auf eine Kollision in der physikalischen Welt geprüft; falls die Gerade den Weg kreuzt, 
            // bekommen wir eine Kollisionsinformation
            RaycastHit hit;

			if (Physics.Raycast(ray, out hit, rayDistance) && hit.transform.tag == "Ground")
            {
                if (!isGrounded)
                {
                    deltaY = 0;
                    deltaX = 0;
                    float newYPos = hit.collider.gameObject.transform.position.y;

                    transform.position = new Vector3(transform.position.x, newYPos, 0f);
                }

                isGrounded = true;
                raysToGround++;
                // Ein Treffer genügt, die übrigen Rays brauchen wir nicht zu prüfen
                break;
            }
        }
        //if no rays hit the ground, then disable grounded
        if (raysToGround == 0)
        {
            isGrounded = false;
        }
    }

    void CollisionDetectRight()
	{
        Vector2 o = transform.position;
        float y = s.y / 4f;
        float x = s.x / 4f;

        float rx = o.x + c.x / 2f + x;
        for (int i = 0; i < 3; ++i)
		{
			float ry = o.y + c.y / 2f - y;
            y = y - s.y / 4f;
            Vector2 r = new Vector2(rx, ry);
            ray = new Ray(r, new Vector3(1f, 0f, 0f));
            Debug.DrawRay(r, Vector3.right * rayDistance2, Color.red);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, rayDistance2))
            {
                deltaX = 0;
                break;
            }
        }
	}
}
