/*
 * Drives the blender contents during a blend. blend() activates the object, subscribes to the
 * FateAnimator events, loops the "Blend" sequence and fades currentAlpha up. Meanwhile Update
 * copies that alpha into the animator colour and counts blendTime down; once it drops below zero,
 * the one-shot "BlendComplete" sequence plays, and its completion event calls
 * GameKitchen.blendingComplete. A "Splatter" trigger starts BlenderSplatters. hideAnimation fades
 * back to zero and then calls GameKitchen.InitEndRound. reset removes the event subscriptions, so
 * it must run between blends or each handler would be added twice.
 */
using UnityEngine;
using Holoville.HOTween;

public class BlenderContent : MonoBehaviour
{
	public FateAnimator fateAnimator;
	public BlenderSplatters blenderSplatters;
	
	public Color currentColor;
	public float currentAlpha;
	
	/// <summary>
	/// Seconds the looping blend runs before the completion sequence; restored to 4 by reset.
	/// </summary>
	float blendTime = 4f;
	bool runBlendTime;

	// Use this for initialization
	void Start ()
	{
	}
	
	public void reset()
	{
		currentAlpha = 0;
		blendTime = 4f;
		
		gameObject.SetActive(false);
		
		// These pair with the += in blend(); removing a handler that was never added does nothing,
		// so reset is harmless before the first blend.
		fateAnimator.AnimationEventTriggered -= HandleFateTrigger;
		fateAnimator.AnimationCompleted -= HandleFateAnimationComplete;
	}
	
	public void setColor(Color c)
	{		
		currentColor = c;
		fateAnimator.color = currentColor;
	}
	
	public void blend()
	{
		gameObject.SetActive(true);
		fateAnimator.timeScale = 0.65f;
		
		fateAnimator.AnimationEventTriggered += HandleFateTrigger;
		fateAnimator.AnimationCompleted += HandleFateAnimationComplete;
			
		fateAnimator.Play("Blend", FateLoopType.Loop);
        
		showAnimation(0.5f);
		runBlendTime = true;
	}
	
	public void playBlendCompleteAnimation()
	{
		fateAnimator.Play("BlendComplete", FateLoopType.Once);
	}
	
	public void showAnimation(float tweenTime)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		
		// HOTween finds the field by this string name, so renaming currentAlpha would break the
		// fade.
		parms.Prop("currentAlpha", 1);
		
		HOTween.To(this, tweenTime, parms);
	}
	
	public void hideAnimation()
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		
		parms.Prop("currentAlpha", 0);
		parms.OnComplete(handleHideComplete);
		
		HOTween.To(this, 1, parms);
	}
	
	void handleHideComplete(TweenEvent e)
	{
		GameKitchen gameKitchen = FindObjectOfType(typeof(GameKitchen)) as GameKitchen;
		gameKitchen.InitEndRound();
	}
	
	void HandleFateTrigger(FateAnimator Animator, FateSequenceData FateSequenceData, FateTriggerData trigger)
	{
		print(trigger.name);
		
		switch (trigger.name)
		{
		case "Splatter":			
			blenderSplatters.gameObject.SetActive(true);
			blenderSplatters.playSplatters();
			break;
		}
	}
	
	void HandleFateAnimationComplete(FateAnimator Animator, FateSequenceData FateSequenceData)
    {
		print("FateSequenceData.name: " + FateSequenceData.name);
		
		if (FateSequenceData.name == "BlendComplete")
		{
			GameKitchen gameKitchen = FindObjectOfType(typeof(GameKitchen)) as GameKitchen;
			gameKitchen.blendingComplete();
		}
    }
	
	void handleRunBlenderTimerComplete()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		// Rebuilds the animator colour from currentColor's RGB and the tweened alpha whenever the
		// two alphas differ.
		if (currentColor.a != currentAlpha)
		{
			fateAnimator.color = new Color(currentColor.r, currentColor.g, currentColor.b, currentAlpha);
		}
		
		if (runBlendTime)
		{
			// Counts down by frame time, so with the default of 4 the completion sequence starts a
			// little over four seconds after blend(); clearing runBlendTime makes it play once.
			if (blendTime >= 0f)
			{
				blendTime-=Time.deltaTime;
			}
			else
			{
				runBlendTime = false;
				playBlendCompleteAnimation();
			}
		}
	}
}
