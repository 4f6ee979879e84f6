/*
 * Drives a left and a right KitchenArrow from the current KitchenData. reset turns both white with
 * zero counts. Each show method loads that side's color and count from the data, then animates the
 * arrow in. removeCount lowers only the live count and leaves displayCount at the loaded value.
 * currentKitchenData must be set before either show method is called.
 */
using UnityEngine;

public class KitchenArrowsContainer : MonoBehaviour
{
	public KitchenData currentKitchenData = null;
	public KitchenArrow arrowLeft = null;
	public KitchenArrow arrowRight = null;
	
	
	void Start()
	{
	
	}
	
	public void reset()
	{
		arrowLeft.setColor("white");
		arrowLeft.currentCount = 0;
		arrowLeft.displayCount = 0;
		arrowRight.setColor("white");
		arrowRight.currentCount = 0;
		arrowRight.displayCount = 0;
	}
	
	public void showLeftArrow(float delay)
	{
		arrowLeft.setColor(currentKitchenData.ARROW_LEFT_COLOR);
		arrowLeft.currentCount = currentKitchenData.ARROW_LEFT_COUNT;
		arrowLeft.displayCount = currentKitchenData.ARROW_LEFT_COUNT;
		arrowLeft.showArrow(0.35f, delay);
	}
	
	public void showRightArrow(float delay)
	{
		arrowRight.setColor(currentKitchenData.ARROW_RIGHT_COLOR);
		arrowRight.currentCount = currentKitchenData.ARROW_RIGHT_COUNT;
		arrowRight.displayCount = currentKitchenData.ARROW_RIGHT_COUNT;
		arrowRight.showArrow(0.35f, delay);
	}
	
	/// <summary>
	/// Only the exact strings "left" and "right" have any effect. Nothing stops a count from going
	/// below zero.
	/// </summary>
	public void removeCount(string leftRightString)
	{
		if (leftRightString == "left")
		{
			arrowLeft.currentCount--;
		}
		
		if (leftRightString == "right")
		{
			arrowRight.currentCount--;
		}
	}
	
	void Update()
	{
	
	}
}
