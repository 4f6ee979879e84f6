/*
 * Plays the dog's default clip at random intervals of 3 to 6.5 seconds, counting the delay down
 * each frame and drawing a new delay after every play.
 */
using UnityEngine;

public class InTownDog : MonoBehaviour 
{
	tk2dSpriteAnimator animator;
    private float delay = 10f;

	void Start()
	{
		animator = GetComponent<tk2dSpriteAnimator>();
        resetTimer();
	}

    void resetTimer()
    {
        delay = Random.Range(3.0f, 6.5f);
    }
	
	void Update () 
	{
        if (delay <= 0)
        {
            resetTimer();
            animator.Play();
        }
        else
        {
            delay -= Time.deltaTime;
        }
	}
}
