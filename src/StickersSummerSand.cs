/*
 * Bobs a sand sprite up and down without end around a fixed start position. Each tween moves it 10
 * to 14 units above or below the start over 4.5 to 7.5 seconds. When a tween completes, the
 * direction flips and the next tween starts. OnEnable picks the first direction at random, and
 * OnDisable kills the tweens.
 */
using UnityEngine;

public class StickersSummerSand : MonoBehaviour 
{
	private tk2dSprite sprite;
	
	public string movementDirection;
	
	private Vector3 posStart = new Vector3(-91.1f,-103.6f,1020);

	// Use this for initialization
	void Start () 
	{
		sprite = GetComponent<tk2dSprite>();
	}
	
	void OnEnable()
	{
		if(ZUtils.getRandomBool(0.5f))
		{
			movementDirection = "up";
		}
		else
		{
			movementDirection = "down";
		}
		
		createMotionTween();
	}
	
	void OnDisable()
	{
		Holoville.HOTween.HOTween.Kill(this.transform);
		Holoville.HOTween.HOTween.Kill(this);
	}
	
	void createMotionTween()
	{
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInOutSine);
		
		// Integer overload, so the offset is a whole number from 10 to 14.
		float movementY = UnityEngine.Random.Range(10,15);
		
		if(movementDirection == "down")
		{
			movementY = -movementY;
		}
		
		// The target is relative to posStart, not to the current position, so the sprite swings
		// between points on either side of the start.
		Vector3 posEnd =  new Vector3(posStart.x,posStart.y + movementY,posStart.z);
		parms.Prop("localPosition",posEnd);
		
		parms.OnComplete(handlePositionTweenComplete);
		
		float time = UnityEngine.Random.Range(4.5f,7.5f);
		
		Holoville.HOTween.HOTween.To(this.transform, time, parms);
	}
	
	void handlePositionTweenComplete(Holoville.HOTween.TweenEvent e)
	{
		if(movementDirection == "up")
		{
			movementDirection = "down";
		}
		else
		{
			movementDirection = "up";
		}
		
		createMotionTween();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
