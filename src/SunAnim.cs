/*
 * Animates the sun by swapping its SpriteRenderer between two sprites every timeBetweenSprites
 * seconds, in a coroutine started from Start.
 */
using UnityEngine;
using System.Collections;

public class SunAnim : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    public Sprite sprite01;
    public Sprite sprite02;

    public float timeBetweenSprites = 0.5f;

    // Use this for initialization
    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        StartCoroutine("Dance");
    }

    IEnumerator Dance()
    {
        // The loop never ends by itself; it runs until the coroutine is stopped or the GameObject
        // is deactivated or destroyed.
        while (true)
        {
            spriteRenderer.sprite = sprite01;
            yield return new WaitForSeconds(timeBetweenSprites);
            spriteRenderer.sprite = sprite02;
            yield return new WaitForSeconds(timeBetweenSprites);
        }
    }
}
