/*
 * Pulses a white ring sprite between a small and a large size and alpha using HOTween, looping by
 * having each scale tween's completion start the next leg. Update writes currentAlpha into the
 * sprite colour every frame, and while isHidden is set it holds the alpha at zero. hideRing
 * cancels the pulse and shrinks and fades the ring to zero.
 */
using UnityEngine;
using Holoville.HOTween;

public class WhiteRing : MonoBehaviour
{
	public tk2dSprite ring;
	
	public float currentAlpha;
	public bool isScaledUp;
	
	public float tweenTime = 1f;
	public EaseType currentEaseType = EaseType.EaseInOutCubic;
	
	public bool isHidden = true;
	
	public float smallAlpha = .5f;
	public float largeAlpha = 1f;
	
	public float smallScale = .5f;
	public float largeScale = 1f;

	// Use this for initialization
	void Start ()
	{
		name = "WhiteRing";
	}
	
	/// <summary>
	/// Applies the starting scale at once; the small and large values take effect only on the next
	/// runAnimation leg.
	/// </summary>
	public void setupScale(float startingScale = 0f, float sScale = .5f, float lScale = 1f)
	{
		transform.localScale = new Vector3(startingScale, startingScale, 1f);
		
		smallScale = sScale;
		largeScale = lScale;
	}
	
	public void setupAlpha(bool hidden = true, float cAlpha = 0f, float sAlpha = .5f, float lAlpha = 1f)
	{
		isHidden = hidden;
		
		currentAlpha = cAlpha;
		
		smallAlpha = sAlpha;
		largeAlpha = lAlpha;		
	}	
		
	/// <summary>
	/// Kills tweens on both targets so that a new pulse or hide does not compete with one still
	/// running.
	/// </summary>
	public void resetTweens()
	{
		HOTween.Kill (this);
		HOTween.Kill (transform);
	}
	
	public void runAnimation(float delayTime = 0)
	{
		resetTweens ();
		
		isHidden = false;
		
		// With the defaults and isScaledUp false, the first leg goes to scale 1 and alpha 1, the
		// next to 0.5 and 0.5, and so on.
		float targetScale = 1f;
		float targetAlpha = 1f;
		if (isScaledUp == true) {
			targetScale = smallScale;
			targetAlpha = smallAlpha;
		} else {
			targetScale = largeScale;
			targetAlpha = largeAlpha;
		}
		
		TweenParms paramsIn = new TweenParms();
		paramsIn.AutoKill(true);
		paramsIn.Ease(currentEaseType);
		paramsIn.Delay(delayTime);
		paramsIn.Prop("currentAlpha", targetAlpha);
		HOTween.To (this, tweenTime, paramsIn);
		
		paramsIn = new TweenParms();
		paramsIn.AutoKill(true);
		paramsIn.Ease(currentEaseType);
		paramsIn.Prop("localScale", new Vector3(targetScale, targetScale, 1));
		paramsIn.Delay(delayTime);
		// Only the scale tween has a completion callback; both legs share tweenTime, so the alpha
		// tween ends with it.
		paramsIn.OnComplete(handleRunAnimationTweenComplete);
		HOTween.To (transform, tweenTime, paramsIn);			
	}
	
	/// <summary>
	/// Flips direction and restarts with no delay, so delayTime applies only to the first leg.
	/// </summary>
	void handleRunAnimationTweenComplete(TweenEvent e)
	{
		if (isScaledUp == true) {
			isScaledUp = false;
		} else {
			isScaledUp = true;
		}

		runAnimation();
	}
	
	/// <summary>
	/// Its completion callback does not call runAnimation, so the loop stops here.
	/// </summary>
	public void hideRing(float time = 1f)
	{
		resetTweens ();
		
		TweenParms paramsIn = new TweenParms();
		paramsIn.AutoKill(true);
		paramsIn.Ease(currentEaseType);
		paramsIn.Prop("currentAlpha", 0);
		HOTween.To (this, tweenTime, paramsIn);
		
		paramsIn = new TweenParms();
		paramsIn.AutoKill(true);
		paramsIn.Ease(currentEaseType);
		paramsIn.Prop("localScale", new Vector3(0f, 0f, 1f));
		paramsIn.OnComplete(handleHideAnimationTweenComplete);
		HOTween.To (transform, tweenTime, paramsIn);						
	}

	void handleHideAnimationTweenComplete(TweenEvent e)
	{
		isHidden = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Overrides any tweened alpha while hidden; runAnimation clears the flag.
		if (isHidden == true) {
			currentAlpha = 0f;
		}
		
		if (ring != null) {
			ring.color = new Color (1f, 1f, 1f, currentAlpha);
		}
	}

}
