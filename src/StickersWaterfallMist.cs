/*
 * Loops a mist puff. reset snaps it to startPosition and startScale with alpha 0. showAnimation
 * then grows it to unit scale while fading it in over 2 seconds. playAnimation moves it to
 * endPosition and endScale while fading it out, and its completion calls reset again. Only the
 * first cycle after enabling waits startDelay, and isFlipped mirrors the puff by negating x scale.
 */
using UnityEngine;

public class StickersWaterfallMist : MonoBehaviour {

	private tk2dSprite sprite;
	
	public float startDelay;
	public bool isFlipped;
	public Vector3 startPosition;
	public Vector3 endPosition;
	public Vector3 startScale;
	public Vector3 endScale;
	
	public float currentAlpha;

	// Use this for initialization
	void Start () 
	{
		sprite = GetComponent<tk2dSprite>();
	}
	
	void OnEnable()
	{
		reset(false);
	}
	
	void OnDisable()
	{
		Holoville.HOTween.HOTween.Kill(this.transform);
		Holoville.HOTween.HOTween.Kill(this);
	}
	
	void showAnimation(float delay)
	{
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseOutSine);
		
		if(isFlipped)
		{
			parms.Prop("localScale",new Vector3(-1,1,1));
		}
		else
		{
			parms.Prop("localScale",new Vector3(1,1,1));
		}
		
		parms.Delay(delay);
		
		parms.OnComplete(playAnimation);
		
		Holoville.HOTween.HOTween.To(this.transform, 2f, parms);
		
		// The alpha tween has no delay, so on the first cycle the fade-in starts while the scale
		// tween is still waiting out startDelay.
		Holoville.HOTween.HOTween.To(this, 2f, new Holoville.HOTween.TweenParms().Prop("currentAlpha",1));
	}
	
	void playAnimation()
	{
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInSine);
		
		parms.Prop("localPosition",endPosition);
		
		if(isFlipped)
		{
			parms.Prop("localScale",new Vector3(-endScale.x,endScale.y,endScale.z));
		}
		else
		{
			parms.Prop("localScale",new Vector3(endScale.x,endScale.y,endScale.z));
		}
		
		parms.OnComplete(handleTweenComplete);
		
		Holoville.HOTween.HOTween.To(this.transform, 2f, parms);
		
		Holoville.HOTween.HOTween.To(this, 2f, new Holoville.HOTween.TweenParms().Prop("currentAlpha",0));
	}
	
	public void handleTweenComplete(Holoville.HOTween.TweenEvent e)
	{
		reset(true);
	}
	
	public void reset(bool fromTween)
	{
		currentAlpha = 0;
		transform.localPosition = startPosition;
		transform.localScale = startScale;
		
		if(fromTween)
		{
			showAnimation(0);
		}
		else
		{
			showAnimation(startDelay);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Colour is written every frame from currentAlpha, the field the alpha tweens animate.
		sprite.color = new Color(1,1,1,currentAlpha);
	
	}
}
