/*
 * Sends a rabbit across the road. After an optional delay it moves along x at 800 units per second
 * times roadSide, so the sign of roadSide sets the direction. While the delay counts down, the
 * animation is held stopped.
 */
using UnityEngine;

public class Rabbit : MonoBehaviour 
{
	tk2dSpriteAnimator animator;
	public int roadSide;
    public float delay = 0;
	
	void Start()
	{
		animator = GetComponent<tk2dSpriteAnimator>();
		animator.AnimationEventTriggered += handleAnimationEvent;
        animator.AnimationCompleted += handleAnimationCompleted;
        animator.Play();
	}

	void Update()
    {
        if (delay > 0)
        {
            animator.Stop();
            delay -= 1f * Time.deltaTime;
            // The clip restarts on the frame the delay reaches zero; movement then begins on the
            // next frame.
            if (delay <= 0)
            {
                animator.Play();
            }
        }
        else
        {
            transform.localPosition += new Vector3(roadSide * 800 * Time.deltaTime, 0, 0);
        }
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
