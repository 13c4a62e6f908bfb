/*
 * Places obstacles from the platform pool at this object's position, then steps the spawner right
 * by a random gap. Four are placed at start, then one more whenever FixedUpdate sees the Manager's
 * score above the last value read.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    private Manager _manager;
    private bool spawningObsticals;
    
    private Vector3 newSpawnerPos;

    private int score;

	private float distanceBetweenObsticals = 3f;

	private float minDist = 3f;
	private float maxDist = 4f;

    // Use this for initialization
    void Start()
    {
        _manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;

        newSpawnerPos = new Vector3(distanceBetweenObsticals, transform.position.y, 0f);
        score = _manager.score;

        SpawnObstical();
        SpawnObstical();
        SpawnObstical();
        SpawnObstical();
    }

    void FixedUpdate()
    {
        // A jump of several points between checks still spawns only one obstacle.
        if (_manager.score > score)
        {
            SpawnObstical();
            score = _manager.score;
        }
    }

    private void SpawnObstical()
    {
		Vector3 spawnPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        GameObject obSpawn = PlatformPoolerSript.current.GetPlatform();
        // With an empty pool nothing is placed and the spawner does not move.
        if (obSpawn == null) return;

        obSpawn.transform.position = spawnPos;
        obSpawn.SetActive(true);

		// At a nonzero multiple of 10 the gap range widens: from 3–4 it becomes 2.8–4.3 after the
		// first step.
		if (_manager.score > 0 && _manager.score%10 == 0)
		{
			if (maxDist < 5.5f)
			{
				maxDist += 0.3f;
			}

			if (minDist > 2)
			{
				minDist -= 0.2f;
			}
		}

		distanceBetweenObsticals = Random.Range(minDist, maxDist);

        newSpawnerPos = new Vector3(distanceBetweenObsticals, 0f, 0f);
        transform.position += newSpawnerPos;
    }
}
