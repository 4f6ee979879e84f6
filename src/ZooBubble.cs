/*
 * Speech bubble that shows an easy round's target item count. showBubble picks the left or right
 * animator, plays the open clip and reveals the count when the clip completes. hideBubble plays
 * the close clip and then hides the animator. Update keeps the text in step with the stored count.
 */
using UnityEngine;

public class ZooBubble : MonoBehaviour
{
	public tk2dSpriteAnimator animatorLeft;
	public tk2dSpriteAnimator animatorRight;
	public tk2dSpriteAnimator currentAnimator;

	public tk2dSprite item;
	
	public tk2dTextMesh txtNumItems;
	
	private int numberOfItems;

	public string currentDirection;

	////////////
	/// START
	////////////
	private void Start()
	{
	}

	public void resetBubble()
	{
		animatorLeft.gameObject.SetActive(false);
		animatorRight.gameObject.SetActive(false);
		item.gameObject.SetActive(false);
		txtNumItems.gameObject.SetActive(false);
		// Deactivates the bubble itself; ZooAnimal.initAnimal reactivates it before calling
		// showBubble.
		this.gameObject.SetActive(false);
	}

	public void showBubble(int numItems)
	{
		// Any other direction keeps the previous currentAnimator.
		if (currentDirection == "left")
		{
			currentAnimator = animatorLeft;
		}
		if (currentDirection == "right")
		{
			currentAnimator = animatorRight;
		}

		numberOfItems = numItems;

		currentAnimator.gameObject.SetActive(true);
		// Assigning replaces any earlier completion handler, so the open and close handlers never
		// both fire.
		currentAnimator.AnimationCompleted = handleAnimationEventOpen;
		currentAnimator.Play("BubbleOpen");
	}

	private void handleAnimationEventOpen(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		item.gameObject.SetActive(false);
		txtNumItems.gameObject.SetActive(true);
	}

	public void hideBubble()
	{
		item.gameObject.SetActive(false);
		txtNumItems.gameObject.SetActive(false);

		currentAnimator.AnimationCompleted = handleAnimationEventClose;
		currentAnimator.Play("BubbleClose");
	}

	private void handleAnimationEventClose(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		currentAnimator.gameObject.SetActive(false);
	}

	/////////////
	/// UPDATE
	/////////////
	private void Update()
	{
		// The text is written only when it differs, so it isn't reassigned every frame.
		if (txtNumItems.text != numberOfItems.ToString())
		{
			txtNumItems.text = numberOfItems.ToString();
		}
	}
}
