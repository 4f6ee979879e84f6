/*
 * Plays a one-shot splatter sequence in the given colour at full opacity. It deactivates its own
 * object when any sequence on its animator completes; BlenderContent activates it and calls
 * playSplatters.
 */
using UnityEngine;

public class BlenderSplatters : MonoBehaviour
{
	public FateAnimator fateAnimator;
	public Color currentColor;

	// Use this for initialization
	void Start ()
	{
		fateAnimator.AnimationCompleted += HandleAnimationComplete;
		
		fateAnimator.timeScale = 0.65f;
	}
	
	public void reset()
	{
		gameObject.SetActive(false);
		fateAnimator.Stop();
	}
	
	public void setColor(Color c)
	{		
		currentColor = new Color(c.r, c.g, c.b, 1f);
		fateAnimator.color = currentColor;
	}
	
	public void playSplatters()
	{
		fateAnimator.Play("Blend", FateLoopType.Once);
	}
	
	void HandleAnimationComplete(FateAnimator animator, FateSequenceData sequence)
	{
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
