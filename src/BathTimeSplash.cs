/*
 * Plays the one-shot "Splash" animation and sound on this object, then destroys the parent object
 * once the animation completes.
 */
using UnityEngine;

public class BathTimeSplash : MonoBehaviour
{
	
	// FateAnimators
	private FateAnimator fateAnimator;
	
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void playSplash ()
	{
		SoundManager.PlaySceneSound("splash", "BathTime");
		
		// Each call subscribes one completion handler, and that handler removes itself when it
		// fires.
		fateAnimator = transform.GetComponent<FateAnimator>();
		fateAnimator.AnimationCompleted += handleSplashAnimationComplete;
		
		gameObject.SetActive(true);
		fateAnimator.playAutomatically = true;
		fateAnimator.Play("Splash", FateLoopType.Once);
	}
	
	private void handleSplashAnimationComplete (FateAnimator animator, FateSequenceData sequence)
	{
		fateAnimator.AnimationCompleted -= handleSplashAnimationComplete;
		
		// The parent is destroyed, not just this object, so the splash and everything under that
		// parent go together.
		GameObject bowl = transform.parent.gameObject;
		Destroy(bowl);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
