/*
 * Places a tooltip at one of six preset positions and pops it in and out with HOTween scale
 * tweens, telling its TooltipManager when each tween ends. setupTooltip chooses the text, position
 * and facing and must run before show. Update pins the local position to that choice every frame,
 * so moving the object elsewhere does not last.
 */
using UnityEngine;
using Holoville.HOTween;

public class Tooltip : MonoBehaviour {
	
	public TooltipManager tooltipManager;
	public LanguageLabel tooltipText;
	public tk2dSprite bg;
	
	public Vector3 currentPos;
	public bool isFlipped;
	
	public Vector3 posHome1; 
	public bool   flipHome1;
	
	public Vector3 posHome2; 
	public bool   flipHome2;
	
	public Vector3 posHome3; 
	public bool   flipHome3;
	
	public Vector3 posGameHub1; 
	public bool   flipGameHub1;
	
	public Vector3 posGameHub2; 
	public bool   flipGameHub2;
	
	public Vector3 posGameHub3; 
	public bool   flipGameHub3;
		
	void Start() {
	}
	
	/// <summary>
	/// Index 1 to 3 takes the Home presets and 4 to 6 the GameHub presets; any other index keeps
	/// the previous position and flip.
	/// </summary>
	public void setupTooltip(int indexNum, string textStringEN, string textStringES)
	{
		this.tooltipText.labelEN = textStringEN;
		this.tooltipText.labelES = textStringES;

		switch(indexNum)
		{
		case 1:
			this.currentPos = this.posHome1;
			this.isFlipped = this.flipHome1;
			break;
		
		case 2:
			this.currentPos = this.posHome2;
			this.isFlipped = this.flipHome2;
			break;
		
		case 3:
			this.currentPos = this.posHome3;
			this.isFlipped = this.flipHome3;
			break;
		
		case 4:
			this.currentPos = this.posGameHub1;
			this.isFlipped = this.flipGameHub1;
			break;
		
		case 5:
			this.currentPos = this.posGameHub2;
			this.isFlipped = this.flipGameHub2;
			break;
		
		case 6:
			this.currentPos = this.posGameHub3;
			this.isFlipped = this.flipGameHub3;
			break;
		}
	}
	
	public void show(float tweenTime, float delayTime)
	{
		
		Vector3 scaleEnd = new Vector3(1f, 1f, 1f);
		
		this.tooltipText.transform.localScale = new Vector3(1f, 1f, 1f);
		
		// Flipping mirrors the bubble on x, and the text child is mirrored too, so the two flips
		// cancel and the words read normally: -1 times -1 gives 1.
		if(this.isFlipped)
		{
			scaleEnd = new Vector3(-1f, 1f, 1f);
			this.tooltipText.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		// Starting from zero scale lets the EaseOutBack tween pop the tooltip open after
		// delayTime.
		this.transform.localScale = new Vector3(0f, 0f, 1f);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseOutBack);
		parms.Prop("localScale", scaleEnd);
		parms.Delay(delayTime);
		parms.OnComplete(this.handleShowComplete);
		HOTween.To(this.transform, tweenTime, parms);
		
		// Background and text are activated at once, while the scale is still zero, so nothing
		// shows until the tween grows it.
		this.bg.gameObject.SetActive(true);
		this.tooltipText.gameObject.SetActive(true);
	}
	
	private void handleShowComplete(TweenEvent e)
	{
		tooltipManager.handleTooltipShowing();
	}
	
	public void hide(float tweenTime)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		// The hide collapses the scale to zero; the parts are only deactivated when the tween
		// ends.
		parms.Prop("localScale", new Vector3(0f, 0f, 1f));
		parms.OnComplete(this.handleHideComplete);
		HOTween.To(this.transform, tweenTime, parms);
	}
	
	private void handleHideComplete(TweenEvent e)
	{
		this.bg.gameObject.SetActive(false);
		this.tooltipText.gameObject.SetActive(false);
		tooltipManager.handleTooltipHidden();
	}
	
	void Update()
	{
		if(this.transform.localPosition != currentPos) { this.transform.localPosition = this.currentPos; }
	}

}
