/*
 * Makes the bird hop among five set local positions at random intervals. Update counts down a
 * timer of 3 to 6.5 seconds, then stops the timer and starts a hop. The tween's completion
 * callback turns the timer back on, so hops never overlap.
 */
using UnityEngine;
using Holoville.HOTween;

public class InTownBird : MonoBehaviour 
{
	tk2dSpriteAnimator animator;
    private string movementDirection;
    /// <summary>
    /// The current slot, from 1 to 5, matching pos1 to pos5. It starts at 1.
    /// </summary>
    private int posIndex = 1;
	
	public Vector3 pos1;
	public Vector3 pos2;
	public Vector3 pos3;
    public Vector3 pos4;
    public Vector3 pos5;

    private bool runTimer = true;
    private float birdTimer = 10;

	void Start()
	{
		animator = GetComponent<tk2dSpriteAnimator>();
		resetTimer();
	}

    void resetTimer()
    {
        birdTimer = Random.Range(3.0f, 6.5f);
    }

	void makeBirdHop () 
	{
        Vector3 pos = new Vector3();

        // The end slots can only hop inward. Middle slots go left or right as
        // ZUtils.getRandomBool(0.5f) decides.
        switch (posIndex)
        {
            case 1: posIndex = 2; movementDirection = "right"; pos = pos2; break;
            case 2: if (ZUtils.getRandomBool(0.5f)){posIndex = 1; movementDirection = "left"; pos = pos1;} else {posIndex = 3; movementDirection = "right"; pos = pos3;} break;
            case 3: if (ZUtils.getRandomBool(0.5f)){posIndex = 2; movementDirection = "left"; pos = pos2;} else {posIndex = 4; movementDirection = "right"; pos = pos4;} break;
            case 4: if (ZUtils.getRandomBool(0.5f)){posIndex = 3; movementDirection = "left"; pos = pos3;} else {posIndex = 5; movementDirection = "right"; pos = pos5;} break;
            case 5: posIndex = 4; movementDirection = "left"; pos = pos4; break;
        }

        // The bird faces the hop direction by flipping the x scale: 1 means right and -1 means
        // left.
        if (movementDirection == "right")
        {
            this.transform.localScale = new Vector3(1, 1, 1);
        }
        if (movementDirection == "left")
        {
            this.transform.localScale = new Vector3(-1, 1, 1);
        }

        //Hop
        TweenParms parms = new TweenParms().AutoKill(true);
        // The 0.7-second tween auto-kills when it ends and calls handleBirdHopComplete, which
        // restarts the countdown.
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", pos);
        parms.OnComplete(handleBirdHopComplete); 
        HOTween.To(this.transform, 0.7f, parms);

        //play hop anim
        animator.Play("BirdHop");
	}

    void handleBirdHopComplete(TweenEvent e)
    {
        runTimer = true; 
    }

    void Update()
    {
        if (runTimer)
        { 
            if (birdTimer <= 0)
            {
                runTimer = false;
                resetTimer();
                makeBirdHop();
            }
            else
            {
                birdTimer -= Time.deltaTime;
            }
        }
    }
}
