/*
 * Shows one arrow with a count, fading the sprite and the text together. setColor picks one of
 * five preset colours by name and zeroes the alpha. showArrow and hideArrow tween currentAlpha
 * after an optional delay and report completion to GameKitchen. Update copies displayCount into
 * the text and, when the alphas differ, the tweened alpha into both colours.
 */
using UnityEngine;
using Holoville.HOTween;

public class KitchenArrow : MonoBehaviour
{
	public GameKitchen gameKitchen;
	
	public tk2dSprite sprite;
	
	public int currentCount;
	
	public int displayCount;
	public tk2dTextMesh txtCount;
	
	public float currentAlpha;
	
	public Color currentColor;
	
	public Color colorWhite;
	public Color colorGreen;
	public Color colorRed;
	public Color colorOrange;
	public Color colorYellow;
		
	// Use this for initialization
	void Start ()
	{
	}
	
	public void setColor (string c)
	{
		// The arrow starts hidden; an unknown colour name keeps the previous colour.
		currentAlpha = 0f;
		
		switch (c)
		{
		case "white":
			currentColor = colorWhite;
			break;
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
		}
		
		txtCount.color = currentColor;
		sprite.color = currentColor;
	}
	
	public void showArrow(float tweenTime, float delayTime)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		
		parms.Prop("currentAlpha", 1);
		
		parms.Delay (delayTime);
		parms.OnComplete(handleArrowShowing);
		
		HOTween.To(this, tweenTime, parms);
	}
	
	void handleArrowShowing(TweenEvent e)
    {
		gameKitchen.handleArrowShowing();
    }
	
	public void hideArrow(float tweenTime, float delayTime)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		
		parms.Prop("currentAlpha", 0);
		
		parms.Delay (delayTime);
		parms.OnComplete(handleArrowHiding);
		
		HOTween.To(this, tweenTime, parms);
	}
	
	void handleArrowHiding(TweenEvent e)
    {
		gameKitchen.handleArrowHiding();
    }

	// Update is called once per frame
	void Update ()
	{
		// The text is rewritten only when the number changes.
		if (txtCount.text != displayCount.ToString())
		{
			txtCount.text = displayCount.ToString();
		}
		
		if (currentColor.a != currentAlpha)
		{
			// Storing the tweened alpha in currentColor stops this branch until currentAlpha moves
			// again; Commit applies the new text mesh colour.
			currentColor = new Color(currentColor.r, currentColor.g, currentColor.b, currentAlpha);
			
			txtCount.color = currentColor;
			txtCount.Commit();
			
			sprite.color = currentColor;
		}
	}
}
