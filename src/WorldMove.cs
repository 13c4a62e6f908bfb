/*
 * Scrolls this object along x at a speed that ramps up toward the Manager's worldSpeed while the
 * game runs and back down to zero when it stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldMove : MonoBehaviour
{
    private float movementSpeed;
    private Manager manager;

    // Use this for initialization
    void Start()
    {
        manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;
    }

    // Update is called once per frame
    void Update()
    {
        if (manager.gameRunning)
        {

            if (movementSpeed < manager.worldSpeed)
            {
                // Adding twice worldSpeed times deltaTime each frame reaches worldSpeed in about
                // half a second, possibly overshooting by one step.
                movementSpeed = movementSpeed + manager.worldSpeed * Time.deltaTime*2;
            }
        }
        else
        {
            if (movementSpeed > 0)
            {
                movementSpeed = movementSpeed - manager.worldSpeed * Time.deltaTime*2;
            }
            // The last decrement can drop below zero, so speed is clamped.
            if (movementSpeed < 0)
            {
                movementSpeed = 0;
            }
        }
        transform.position = transform.position + new Vector3(movementSpeed, 0f, 0f) * Time.deltaTime;
    }
}
