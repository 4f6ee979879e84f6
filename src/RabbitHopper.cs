/*
 * Plays the default clip from a random start frame so hoppers do not move in step. The int
 * overload of Random.Range excludes its maximum, so the start frame runs from 0 to the frame count
 * minus 1. Events on frame 10 log the clip's frame count.
 */
using UnityEngine;

public class RabbitHopper : MonoBehaviour 
{
	tk2dSpriteAnimator animator;
	
	void Start()
	{
		animator = GetComponent<tk2dSpriteAnimator>();
		animator.AnimationEventTriggered += handleAnimationEvent;
        animator.AnimationCompleted += handleAnimationCompleted;
        animator.PlayFromFrame(Random.Range(0, animator.DefaultClip.frames.Length));
	}
	
	//Animation Events
	void handleAnimationEvent (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frame)
	{		
		if (frame == 10)
		{
			tk2dSpriteAnimationClip newClip = animator.CurrentClip;
			
			if (newClip != null)
			{
                print(newClip.frames.Length);
			}
			else
			{
				print("no clip");
			}
		}
	}

    void handleAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
    }
}
