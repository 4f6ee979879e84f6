/*
 * Controls one hiding character inside a PlaygroundItem. It plays clips whose names are built from
 * its GameObject name and animationID, and reports the end of its wave to GamePlayground. After a
 * wave, it resets itself once the scroller has moved far enough away on its item's side.
 */
using UnityEngine;

public class PlaygroundCharacter : MonoBehaviour
{
	private GamePlayground gamePlayground;
	public  PlaygroundData currentPlaygroundData;
	
	public tk2dSpriteAnimator animator;
	
	public int animationID;
	
	public Vector3 posHide;
	public Vector3 posShow;
	
	public static string CHARACTER_TYPE_DEE = "character_type_dee";
	public static string CHARACTER_TYPE_DEL = "character_type_dell";
	
	private PlaygroundItem parentItem;
	public float removeLeftPos;
	public float removeRightPos;
	
	public bool needsToBeReset;
	
	private string itemSide;
	

	public bool isDoingSomething;
	
	// Use this for initialization
	void Start () 
	{
		needsToBeReset = false;

		animator = GetComponent<tk2dSpriteAnimator>();
		
		gamePlayground = (GamePlayground) GameObject.FindObjectOfType(typeof(GamePlayground));
		parentItem = transform.parent.GetComponent<PlaygroundItem>();
		
		// The side comes from the parent item's name. Items not listed leave itemSide null, so
		// Update never resets them.
		if (parentItem.name == "bushes" || parentItem.name == "bridge" || parentItem.name == "tree_left" || parentItem.name == "slide" || parentItem.name == "rocks" || parentItem.name == "picnic_basket")
		{
			itemSide = "left";
		}
		
		if (parentItem.name == "boat" || parentItem.name == "tree_right_top" || parentItem.name == "tree_right_bottom" || parentItem.name == "playhouse" || parentItem.name == "sandbox" || parentItem.name == "bench")
		{
			itemSide = "right";
		}
		
	}
	
	public void reset ()
	{
		isDoingSomething = false;

		needsToBeReset = false;
		
		transform.localPosition = posHide;
		
		setStartingAnimation();

		gameObject.SetActive(false);
	}
	
	public void initNewRound(PlaygroundData data)
	{
		currentPlaygroundData = data;
		setStartingAnimation();
	}
	
	public void setStartingAnimation()
	{
		// For example, a GameObject named "dee" with animationID 2 plays "dee2Hide".
		animator.Play(name + animationID + "Hide");
	}
	
	public void playWaveAnimation ()
	{
		print ("playWaveAnimation: " + name);
		// The handler removes itself when the wave ends, so each wave reports to the game only
		// once.
		animator.AnimationCompleted += handleWaveComplete;
		
		string animationName = name + animationID + "Wave";
		
		animator.Play(animationName);
		
		isDoingSomething = true;
		
		needsToBeReset = true;
	}
	
	
	private void handleWaveComplete(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		print ("handleWaveComplete: " + name);
		
		isDoingSomething = false;
		
		animator.AnimationCompleted -= handleWaveComplete;
		
		gamePlayground.handleWaveComplete();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// After a wave, a left item resets once the scroller x is at or below removeLeftPos, and a
		// right item once it is at or above removeRightPos. Reset deactivates the object, which
		// also stops this Update.
		if (needsToBeReset)
		{
			float sceneXPos = gamePlayground.scroller.transform.localPosition.x;
			if (itemSide == "left" && sceneXPos <= removeLeftPos)
			{
				reset();
			}
			if (itemSide == "right" && sceneXPos >= removeRightPos)
			{
				reset();
			}
		}
	}
}
