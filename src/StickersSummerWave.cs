/*
 * Runs one of two animations, chosen by isContainer. A container drifts left and right around its
 * first recorded position, and any other instance fades its sprite between full opacity and an
 * alpha of 0.1 to 0.2. Both loops use HOTween tweens that restart from their completion callbacks,
 * and OnDisable kills them. The alpha tween animates the currentAlpha field, which Update copies
 * into the sprite colour as white.
 */
using UnityEngine;

public class StickersSummerWave : MonoBehaviour {

	public bool isContainer;
	private tk2dSprite sprite;
	
	private bool hasSetStartingPos;
	private Vector3 posStart;
	public float currentAlpha;
	
	public string movementDirection;

	// Use this for initialization
	void Start () 
	{
	}
	
	void OnEnable()
	{
		if(isContainer)
		{
			if(ZUtils.getRandomBool(0.5f))
			{
				movementDirection = "left";
			}
			else
			{
				movementDirection = "right";
			}
			
			resetPosition();
			
			createMotionTween();
		}
		else
		{
			sprite = GetComponent<tk2dSprite>();
			
			resetAlpha();
			createAlphaTween();
			
		}
	}
	
	void OnDisable()
	{
		Holoville.HOTween.HOTween.Kill(this.transform);
		Holoville.HOTween.HOTween.Kill(this);
	}
	
	void resetPosition()
	{
		if(!hasSetStartingPos)
		{
			// The start is captured only once, so re-enabling returns to the first position rather
			// than to wherever the last tween stopped.
			posStart = transform.localPosition;
			hasSetStartingPos = true;
		}
		
		
		transform.localPosition = posStart;
	}
	
	void createMotionTween()
	{
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInOutSine);
		
		// Integer overload: offset of 10 to 19 units along x.
		float offsetX = UnityEngine.Random.Range(10,20);
		
		if(movementDirection == "left")
		{
			offsetX = -offsetX;
		}
		
		Vector3 posEnd =  new Vector3(posStart.x + offsetX,posStart.y,posStart.z);
		parms.Prop("localPosition",posEnd);
		
		parms.OnComplete(handlePositionTweenComplete);
		
		float time = UnityEngine.Random.Range(3.5f,6.5f);
		
		Holoville.HOTween.HOTween.To(this.transform, time, parms);
	}

	void handlePositionTweenComplete(Holoville.HOTween.TweenEvent e)
	{
		if(movementDirection == "left")
		{
			movementDirection = "right";
		}
		else
		{
			movementDirection = "left";
		}
		
		createMotionTween();
	}
	
	void resetAlpha()
	{
		currentAlpha = 1;
	}
	
	void createAlphaTween()
	{
		
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInOutSine);
		
		float alpha = 1f;
		float delay = 0;
		
		// An opaque sprite waits 1 to 10 seconds and then dims; any other alpha tweens straight
		// back to 1, so the loop alternates.
		if(sprite.color.a == 1)
		{
			delay = UnityEngine.Random.Range(1f,10f);
			float darkenAmt = UnityEngine.Random.Range(0.1f,0.2f);
			alpha = darkenAmt;
		}
		
		parms.Prop("currentAlpha",alpha);
		
		parms.Delay(delay);
		
		parms.OnComplete(handleAlphaTweenComplete);
		
		float time = UnityEngine.Random.Range(1f,3f);
		
		Holoville.HOTween.HOTween.To(this, time, parms);
	}
	
	void handleAlphaTweenComplete(Holoville.HOTween.TweenEvent e)
	{
		createAlphaTween();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Only non-container instances fetch a sprite, so a container skips this.
		if(sprite)
		{
			if(sprite.color.a != currentAlpha)
			{
				sprite.color = new Color(1,1,1,currentAlpha);
			}
		}
	}
}
