/*
 * Pops an animal out of an item during explore. showAnimal pauses the scroller, sets the sprite
 * and tweens to showPos over 0.5 s. hideAnimal then waits 1 s and tweens back to hidePos, and
 * deactivateAnimal hides the object and resumes scrolling. isDoingSomething stays true for the
 * whole sequence.
 */
using UnityEngine;

public class PlaygroundAnimal : MonoBehaviour {
	public Vector3 hidePos;
	public Vector3 showPos;
	public tk2dSprite sprite;
	public string currentAnimalSprite;
	public bool isDoingSomething;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void reset()
	{
		isDoingSomething = false;
		
		gameObject.SetActive(false);
		
	}
	
	public void showAnimal()
	{
		isDoingSomething = true;
		// Finds the game object by type on every call rather than keeping a reference.
		GamePlayground gamePlayground = (GamePlayground) GameObject.FindObjectOfType(typeof(GamePlayground));
		gamePlayground.scroller.stopScrolling();
		
		sprite = GetComponent<tk2dSprite>();
		sprite.SetSprite(currentAnimalSprite);
		
		gameObject.SetActive(true);
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInOutCubic);
		parms.Prop("localPosition", showPos);
		parms.Delay(0);
		// Chains the hide tween onto the end of the show tween.
		parms.OnComplete(this.hideAnimal);
		
		Holoville.HOTween.HOTween.To(transform, 0.5f, parms);
	}
	
	private void hideAnimal(Holoville.HOTween.TweenEvent e)
	{
		
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInOutCubic);
		parms.Prop("localPosition", hidePos);
		parms.Delay(1);
		parms.OnComplete(this.deactivateAnimal);
		
		Holoville.HOTween.HOTween.To(transform, 0.5f, parms);
	}
	
	private void deactivateAnimal(Holoville.HOTween.TweenEvent e)
	{
		isDoingSomething = false;
		gameObject.SetActive(false);
	
		GamePlayground gamePlayground = (GamePlayground) GameObject.FindObjectOfType(typeof(GamePlayground));
		
		// DON'T START SCROLLING IF PLAYING CHARACTER SMOKE ANIMATION
		if (!gamePlayground.scroller.isSomethingGoingOn())
		{
			gamePlayground.scroller.startScrolling();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
