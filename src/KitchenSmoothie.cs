/*
 * Fades in a colored smoothie sprite while the blender animation plays, and tells GameKitchen when
 * the animation finishes. The color comes from currentKitchenData.SMOOTHIE_COLOR; "random" picks
 * one of the four colors. Update rewrites the sprite color from currentColor and currentAlpha
 * every frame, so the tween on currentAlpha shows as a fade. resetSmoothie hides the object and
 * zeroes alpha.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class KitchenSmoothie : MonoBehaviour 
{
	public KitchenData currentKitchenData;
	public tk2dSprite sprite;
	public tk2dSpriteAnimator animator;
	public float currentAlpha;
	public Color currentColor;
	
	public Color colorGreen;
	public Color colorRed;
	public Color colorOrange;
	public Color colorYellow;

	private void Start()
	{

	}

	public void resetSmoothie()
	{
		gameObject.SetActive(false);
		currentAlpha = 0.0f;
		
		if(sprite != null)
		{
			// The sprite is updated here because Update does not run while the object is inactive.
			sprite.color = new Color(currentColor.r, currentColor.g, currentColor.b, currentAlpha);
		}
	}
	
	public void showSmoothie(float tweenDelay, float tweenTime)
	{
		currentAlpha = 0.0f;
		gameObject.SetActive(true);
		
		// An unrecognised color name keeps the previous currentColor.
		switch(currentKitchenData.SMOOTHIE_COLOR)
		{				
			case "green":
				currentColor = colorGreen;
				break;
			case "red":
				currentColor = colorRed;
				break;
			case "orange":
				currentColor = colorOrange;
				break;
			case "yellow":
				currentColor = colorYellow;
				break;
			case "random":
				// Random.Range with ints excludes the upper bound, so 1 to 4 map one-to-one onto
				// the four cases.
				int randomNum = Random.Range(1,5);
				switch(randomNum)
				{
				case 1:
					currentColor = colorGreen;
					break;
				case 2:
					currentColor = colorRed;
					break;
				case 3:
					currentColor = colorOrange;
					break;
				case 4:
					currentColor = colorYellow;
					break;
				}
				break;
		}
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("currentAlpha", 1);
		// The delay applies only to the fade; the blender animation starts at once.
		parms.Delay(tweenDelay);
		parms.OnComplete(handleSmoothyShowTweenComplete);
		HOTween.To(this, tweenTime, parms);
		
		animator.Play("Blend");
		// The handler unsubscribes itself. Calling showSmoothie again before the clip completes
		// adds a second subscription, which calls blendingComplete twice.
		animator.AnimationCompleted += handleBlenderAnimationComplete;
	}
	
	private void handleSmoothyShowTweenComplete(TweenEvent e)
	{

	}
	
	private void handleBlenderAnimationComplete(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		animator.AnimationCompleted -= handleBlenderAnimationComplete;
		GameKitchen gameKitchen = FindObjectOfType(typeof(GameKitchen)) as GameKitchen;
		gameKitchen.blendingComplete();
	}

	private void Update()
	{
		if(sprite != null)
		{
			sprite.color = new Color(currentColor.r, currentColor.g, currentColor.b, currentAlpha);
		}
	}
}
