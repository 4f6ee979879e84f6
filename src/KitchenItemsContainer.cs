/*
 * Groups the fifteen ingredient items and applies bulk operations to them: passing in level data,
 * resetting, arming and disarming press listeners, fading, and reporting whether any item is
 * mid-tween or overflowing. itemsArray is built in Start, so every other method needs Start to
 * have run and every item field to be assigned.
 */
using Holoville.HOTween;
using UnityEngine;

public class KitchenItemsContainer : MonoBehaviour
{
		
	public KitchenData currentKitchenData = null;
	
	public KitchenItem banana;
	public KitchenItem grapes;
	public KitchenItem lemon;
	public KitchenItem lettuce1;
	public KitchenItem lettuce2;
	public KitchenItem lime;
	public KitchenItem orange;
	public KitchenItem pear;
	public KitchenItem pepper_green;
	public KitchenItem pepper_red;
	public KitchenItem strawberry1;
	public KitchenItem strawberry2;
	public KitchenItem strawberry3;
	public KitchenItem watermelon;
	public KitchenItem zucchini;
	KitchenItem[] itemsArray;

	
	void Start()
	{
		itemsArray = new KitchenItem[]{banana, grapes, lemon, lettuce1, lettuce2, lime, orange, pear, pepper_green, pepper_red, strawberry1, strawberry2, strawberry3, watermelon, zucchini};
	}
	
	public void setCurrentKitchenData(KitchenData data)
	{
		currentKitchenData = data;
		
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			ki.currentKitchenData = currentKitchenData;
		}
	}
	
	
	public void resetAllItems()
	{
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];

			ki.transform.parent = this.transform;
			ki.resetItem();
		}	
	}
	
	/// <summary>
	/// tweeningItem is true from moveAboveBlender until the shrink ends. The loop does not stop
	/// early, but the result is the same.
	/// </summary>
	public bool areThereAnyItemsOutOfPosition()
	{
		bool value = false;
		
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			if (ki.tweeningItem)
			{
				value = true;
			}
		}
		
		return value;
	}
	
	public void enableAllItems()
	{
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			ki.addListeners();
		}
	}
	
	/// <summary>
	/// Clearing inOverflowZone also keeps isItemInOverflowZone false until an item is flagged
	/// again.
	/// </summary>
	public void disableAllItems()
	{
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			ki.removeListeners();
			ki.canGrab = false;
			ki.inOverflowZone = false;
		}
	}
	
	public void showAllItems()
	{
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			ki.showItem();
		}
	}
	
	public void hideAllItems()
	{
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			ki.hideItem();
		}
	}
	
	/// <summary>
	/// Items in or over the blender are frozen and faded with the given timing. Every other item
	/// tweens back to its start, which also undoes any counted drop and can call GameKitchen's
	/// feedback methods.
	/// </summary>
	public void hideItemsInBlender(float tweenTime, float delayTime)
	{
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			if (ki.inBlendZone || ki.inOverflowZone || ki.inDropZone)
			{
				ki.disablePhysics();
				ki.hideItem(tweenTime, delayTime);
			} else {
				ki.returnItemToStartingPosition();
			}
		}
	}
	
	public bool isItemInOverflowZone()
	{
		for (int i = 0; i < itemsArray.Length; i++)
		{
			KitchenItem ki = itemsArray[i];
			if (ki.inOverflowZone)
			{
				return true;
			}
		}
		return false;
	}

	void Update()
	{
	
	}
}
