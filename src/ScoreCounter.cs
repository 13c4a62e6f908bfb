/*
 * Scores one pass. When an object whose name contains "Player" enters this trigger, it tells the
 * Manager to update the score text and plays a sound.
 */
using System;
using UnityEngine;

public class ScoreCounter : MonoBehaviour
{
    private bool countHasBeenIncreased;

    public AudioClip scoreUp;

    private Manager _manager;

    // Use this for initialization
    void Start()
    {
        _manager = GameObject.Find("_Manager").GetComponent("Manager") as Manager;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider theCollision)
    {
        if (theCollision.gameObject.name.Contains("Player") && !countHasBeenIncreased)
        {
            _manager.UpdateScoreText();
            // The flag blocks repeat scoring until OnDisable clears it, so a pooled object can
            // score again once reused.
            countHasBeenIncreased = true;
            GetComponent<AudioSource>().PlayOneShot(scoreUp);
        }
    }

    void OnDisable()
    {
        countHasBeenIncreased = false;
    }
}
