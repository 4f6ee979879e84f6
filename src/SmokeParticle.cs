/*
 * A single piece of a smoke puff. reset hides it at zero scale with a random starting twist. show
 * tweens alpha, rotation and scale up to values captured by lockValues, and hide shrinks and fades
 * it. HOTween callbacks set smokeIsShowing and smokeAnimationCompleted, which SmokeEmitter polls,
 * and Update copies the tweened currentAlpha into the sprite colour.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class SmokeParticle : MonoBehaviour 
{
	public tk2dSprite sprite;
	public bool smokeIsShowing;
	public bool smokeAnimationCompleted;

	public float currentAlpha;
	
	private Vector3 scaleEnd;
	private float rotationStart;
	private float rotationEnd;
	private EaseType currentEaseType;
	private float currentTweenTime;

	void Start() 
	{
		this.sprite = this.GetComponent<tk2dSprite>();
	}
	
	public void lockValues()
	{
		// Targets are taken from the current transform, so this must run while the particle is in
		// its full-size pose.
		this.scaleEnd = this.transform.localScale;
		this.rotationEnd = this.transform.localRotation.z;
	}
	
	public void reset()
	{
		this.gameObject.SetActive(false);
		this.currentAlpha = 0f;
		this.currentEaseType = EaseType.EaseInOutCubic;
		this.currentTweenTime = 1f;
		this.smokeAnimationCompleted = false;
		this.smokeIsShowing = false;
		this.transform.localScale = new Vector3(0f, 0f, 1f);
		// The start angle is rotationEnd plus a random offset of -180 to 180 degrees, so each show
		// spins the particle toward rotationEnd.
		this.rotationStart = UnityEngine.Random.Range(-180f, 180f);
		this.rotationStart += this.rotationEnd;
		this.transform.localRotation = Quaternion.Euler(0f, 0f, this.rotationStart);
	}
	
	public void show(float tweenTime, EaseType easeType)
	{
		this.gameObject.SetActive(true);
		
		this.currentTweenTime = tweenTime;
		this.currentEaseType = easeType;
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(this.currentEaseType);
		// currentAlpha is tweened by name, so renaming the field breaks this tween.
		parms.Prop("currentAlpha", 1);
		HOTween.To(this, this.currentTweenTime, parms);
		
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseOutQuart);
		parms.Prop("localRotation", Quaternion.Euler(0f, 0f, this.rotationEnd));
		float tempRotTime = UnityEngine.Random.Range(0.0f, 0.5f);
		// The spin lasts twice the grow time minus up to half a second; with a tweenTime of 1 it
		// runs for 1.5 to 2 seconds.
		float rotationTime = this.currentTweenTime * 2 - tempRotTime;
		HOTween.To(this.transform, rotationTime, parms);
		
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(this.currentEaseType);
		parms.Prop("localScale", this.scaleEnd);
		// Only the scale tween reports completion, so smokeIsShowing turns true at full size even
		// if the spin is still running.
		parms.OnComplete(handleSmokeShowing);
		HOTween.To(this.transform, this.currentTweenTime, parms);
	}
	
	private void handleSmokeShowing(TweenEvent e)
	{
		this.smokeIsShowing = true;
	}
	
	public void hide()
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(currentEaseType);
		parms.Prop("currentAlpha", 0);
		// Hiding takes half the show time, so the default 1 second gives a 0.5 second fade.
		HOTween.To(this, this.currentTweenTime/2f, parms);

		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(this.currentEaseType);
		parms.Prop("localScale", new Vector3(0.01f, 0.01f, 1f));
		// On completion the particle is deactivated and marked done, and SmokeEmitter counts that
		// to detect the end of the puff.
		parms.OnComplete(handleSmokeHidden);
		
		HOTween.To(this.transform, this.currentTweenTime/2f, parms);
	}
	
	private void handleSmokeHidden(TweenEvent e)
	{
		this.gameObject.SetActive(false);
		this.smokeAnimationCompleted = true;
	}
	
	void Update()
	{
		if(this.sprite)
		{
			if(this.sprite.color.a != this.currentAlpha)
			{
				// The tint stays white; only the alpha follows the tween.
				this.sprite.color = new Color(1f, 1f, 1f, this.currentAlpha);
			}
		}
	}
}
