/*
 * Plays one bath-time character's enter, idle and exit sequences with FateAnimator and bobs it
 * with HOTween while idle. enter and exit subscribe one-shot handlers that remove themselves.
 * Finishing Enter leads into idle, which takes the current position as the bob base. Only an
 * instance with isBig false reports to the game: once when entering ends and once on the exit
 * event.
 */
using UnityEngine;
using Holoville.HOTween;

public class BathTimeAnimation : MonoBehaviour 
{
	public GameBathTime gameBathTime;
	public FateAnimator fateAnimator;
	public BathTimeSplash splash;
	
	public bool isBig;
	private bool isBobbing;
	public bool canBob = true;
	private string bobbingDirection = "down";
	private Vector3 startingPos;
	
	private tk2dSpriteAnimator animator;

	void Start () 
	{
		gameBathTime = FindObjectOfType(typeof(GameBathTime)) as GameBathTime;
	}

	void OnEnable()
	{
		if(splash)
		{
			splash.gameObject.SetActive(false);
		}
	}

	public void enter()
	{
		fateAnimator.AnimationCompleted += handleAnimationEnterComplete;
		fateAnimator.playAutomatically = true;
		fateAnimator.Play("Enter", FateLoopType.Once);
	}

	public void handleAnimationEnterComplete(FateAnimator animator, FateSequenceData sequence)
	{
		fateAnimator.AnimationCompleted -= handleAnimationEnterComplete;
		
		if(!isBig)
		{
			gameBathTime.animationEnterComplete();
		}
		
		idle();
	}

	public void idle()
	{
		fateAnimator.Play("Idle", FateLoopType.Loop);
		setStartingPosition(transform.localPosition);
		startBobbing();
	}

	public void exit()
	{
		fateAnimator.AnimationCompleted += handleAnimationExitComplete;
		fateAnimator.AnimationEventTriggered += handleAnimationTrigger;
		fateAnimator.Play("Exit", FateLoopType.Once);
	}

	/// <summary>
	/// Unsubscribes on the first event, so an Exit sequence with several triggers still plays only
	/// one splash.
	/// </summary>
	public void handleAnimationTrigger(FateAnimator animator, FateSequenceData Sequence, FateTriggerData trigger)
	{
		fateAnimator.AnimationEventTriggered -= handleAnimationTrigger;
		splash.playSplash();
		
		if(!isBig)
		{
			gameBathTime.bathTimeWater.animationContainer.smallAnimationComplete();
		}
	}

	public void handleAnimationExitComplete(FateAnimator animator, FateSequenceData sequence)
	{
		fateAnimator.AnimationCompleted -= handleAnimationExitComplete;
		fateAnimator.AnimationEventTriggered -= handleAnimationTrigger;
	}

	public void setStartingPosition(Vector3 pos)
	{
		startingPos = pos;
	}

	public void startBobbing()
	{
		if(canBob)
		{
			isBobbing = true;
			bob();
		}
	}

	/// <summary>
	/// bobbingDirection starts as "down", so the first leg lowers startingPos by a whole number
	/// from 10 to 29, because integer Random.Range excludes its max. The following "up" leg returns
	/// exactly to startingPos. Each leg takes 2 to 4 seconds.
	/// </summary>
	private void bob()
	{
		Vector3 pos = new Vector3();
		
		if(bobbingDirection == "up")
		{
			pos = new Vector3(startingPos.x, startingPos.y, startingPos.z);
		}
		
		if(bobbingDirection == "down")
		{
			pos = new Vector3(startingPos.x, startingPos.y - Random.Range(10, 30), startingPos.z);
		}
		
		TweenParms tp = new TweenParms();
		tp.AutoKill(true);
		tp.Ease(EaseType.EaseInOutCubic);
		tp.Prop("localPosition", pos);
		tp.OnComplete(this.handleBobComplete);
		HOTween.To(this.transform, Random.Range(2f, 4f), tp);
	}

	/// <summary>
	/// Chains the next leg only while isBobbing holds, so stopBobbing lets the running leg finish
	/// and then stops.
	/// </summary>
	private void handleBobComplete(TweenEvent e)
	{
		if(isBobbing)
		{
			if(bobbingDirection == "up")
			{
				bobbingDirection = "down";
			}
			else
			{
				bobbingDirection = "up";
			}
		
			bob();
		}
	}

	public void stopBobbing()
	{
		isBobbing = false;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
