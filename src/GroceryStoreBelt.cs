/*
 * Drives the conveyor belt and the grocery items on it. In easy and hard rounds, iniNewRound
 * creates the round's item, and moveBelt tweens every piece one step right while the new item
 * slides to the centre and the previous one slides off and is destroyed. In explore rounds, Update
 * scrolls the pieces each frame at beltSpeed, recycles pieces that pass x 0, spawns an item from
 * the round's answers every third new piece and removes items past their right position. While
 * clearingItems is set, no new items spawn, and the game is called back once the belt is empty or
 * the old item is gone.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class GroceryStoreBelt : MonoBehaviour
{
	public GroceryStoreData currentGroceryStoreData;
	public GameGroceryStore gameGroceryStore;
	public GroceryStoreRegister register;
	public GroceryStoreGroceryBag groceryBag;
	
	//Belt
	public GroceryStoreBeltPiece groceryStoreBeltPiece;
	/// <summary>
	/// Flipped before each new piece is coloured, so pieces alternate; starting from dark, the
	/// first piece built is light.
	/// </summary>
	private string currentColor = "dark";
	/// <summary>
	/// Distance between neighbouring pieces; the 18 starting pieces sit at x 0, -585 and so on down
	/// to -9945.
	/// </summary>
	private int xSpacing = 585;
	private int totalBeltPieces = 18;
	/// <summary>
	/// Pieces added and steps moved per moveBelt call: 6 × 585 = 3510 units.
	/// </summary>
	private int numPiecesOnMove = 6;
	public List<GroceryStoreBeltPiece> beltPieceList;
	public bool runBelt = false;
	/// <summary>
	/// changeBeltSpeed tweens this by its field name, and explore Update reads it as the distance
	/// to scroll each frame.
	/// </summary>
	public float beltSpeed = 0f;
	public float BELT_SPEED_NORMAL = 10f;
	public float BELT_SPEED_FAST = 30f;
	
	//Explore Items
	public GroceryStoreItem appleSauce;
	public GroceryStoreItem bread;
	public GroceryStoreItem cheese;
	public GroceryStoreItem chickenNoodleSoup;
	public GroceryStoreItem chocolateIceCream;
	public GroceryStoreItem freshEggs;
	public GroceryStoreItem grahamCrackers;
	public GroceryStoreItem greenBeans;
	public GroceryStoreItem noodles;
	public GroceryStoreItem orangeJuice;
	public GroceryStoreItem peanutButter;
	public GroceryStoreItem pineapple;
	public GroceryStoreItem redRaspberryJelly;
	
	public GroceryStoreItem currentItem;
	public GroceryStoreItem oldItem;
	
	public List<GroceryStoreItem> exploreItemList;
	public List<string> availableExploreItemList;
	/// <summary>
	/// Next index into availableExploreItemList, wrapping to 0 after the last entry.
	/// </summary>
	private int currentExploreItemCount = 0;
	private int numExploreWrongItems = 0;
	/// <summary>
	/// Counts pieces recycled while runBelt is on; at 3 an explore item spawns and the count
	/// resets.
	/// </summary>
	public int numNewBeltPieces = 0;
	
	/// <summary>
	/// Set when the belt should empty itself; it blocks new explore items and, once no items
	/// remain, hands control back to the game.
	/// </summary>
	public bool clearingItems = false;
	
	#region Monobehaviors
	void Start()
	{
		gameGroceryStore = FindObjectOfType(typeof(GameGroceryStore)) as GameGroceryStore;
	}
	#endregion
	
	public void reset()
	{
		numExploreWrongItems = 0;
		numNewBeltPieces = 0;
		clearingItems = false;
	}
	
	public void destroyAllItems()
	{
		if (oldItem)
		{
			Destroy(oldItem.gameObject);
			oldItem = null;
		}
		
		if (currentItem)
		{
			Destroy(currentItem.gameObject);
			currentItem = null;
		}
		
		// Walks backwards so removing entries does not shift the ones still to visit.
		for (int i=exploreItemList.Count-1; i>=0; i--)
		{
			GroceryStoreItem item = exploreItemList[i];
			exploreItemList.Remove(item);
			Destroy(item.gameObject);
		}
	}
	
	public void createBelt()
	{
		beltPieceList = new List<GroceryStoreBeltPiece>();
		createBeltPieces();
	}
	
	public void switchColors()
	{
		if (currentColor == "light")
		{
			currentColor = "dark";
		}
		else
		{
			currentColor = "light";
		}
	}
	
	public void createBeltPieces()
	{
		for (int i=0; i<totalBeltPieces; i++)
		{
			GroceryStoreBeltPiece p = Instantiate(groceryStoreBeltPiece) as GroceryStoreBeltPiece;
			p.transform.parent = transform;
			p.transform.localPosition = new Vector3( -(xSpacing * i), 0, 0);
			switchColors();
			p.setColor(currentColor);
			beltPieceList.Add(p);
		}
	}
	
	public void createNewBeltPieces()
	{
		// Appends six pieces at indices 18 to 23, x -10530 to -13455, left of the standing 18, so
		// the belt stays filled after it moves.
		for (int i=totalBeltPieces; i<totalBeltPieces+numPiecesOnMove; i++)
		{
			GroceryStoreBeltPiece p = Instantiate(groceryStoreBeltPiece) as GroceryStoreBeltPiece;
			p.transform.parent = transform;
			p.transform.localPosition = new Vector3( -(xSpacing * i), 0, 0);
			switchColors();
			p.setColor(currentColor);
			beltPieceList.Add(p);
		}
	}
	
	public void iniNewRound()
	{
		if ((currentGroceryStoreData.DIFFICULTY == PMGameData.DIFFICULTY_EASY) || (currentGroceryStoreData.DIFFICULTY == PMGameData.DIFFICULTY_HARD))
		{
			// The outgoing item is kept as oldItem so moveBelt can slide it off to the right.
			if (currentItem)
			{
				oldItem = currentItem;
			}
			
			//Choose a new items from our list.
			currentItem = createItem(currentGroceryStoreData.ITEM);
			
			currentItem.currentGroceryStoreData = currentGroceryStoreData;
			currentItem.transform.parent = transform;
			currentItem.transform.localPosition = currentItem.leftPos;
			
			moveBelt();
		}
		#region Explore
		else if (currentGroceryStoreData.DIFFICULTY == PMGameData.DIFFICULTY_EXPLORE)
		{
			//Randomize the answers.
			ZUtils.ShuffleString(currentGroceryStoreData.EXPLORE_ANSWERS);
			
			availableExploreItemList = new List<string>();
			for (int i=0; i<currentGroceryStoreData.EXPLORE_ANSWERS.Length; i++)
			{
				availableExploreItemList.Add(currentGroceryStoreData.EXPLORE_ANSWERS[i]);
			}

			currentExploreItemCount = 0;
			
			exploreItemList = new List<GroceryStoreItem>();

			// Ramps the belt to normal speed over one second; explore Update does nothing until
			// beltSpeed is above 0.
			changeBeltSpeed(1, 1f);
		}
		#endregion
	}
	
	public GroceryStoreItem createItem(string itemName)
	{
		GroceryStoreItem item = null;
		
		// itemName must match one of these cases; otherwise item stays null and setting its name
		// throws.
		switch (itemName)
		{
		case "bread":
			item = Instantiate(bread) as GroceryStoreItem;
			break;
		
		case "fresh_eggs":
			item = Instantiate(freshEggs) as GroceryStoreItem;
			break;
		
		case "orange_juice":
			item = Instantiate(orangeJuice) as GroceryStoreItem;
			break;
		
		case "green_beans":
			item = Instantiate(greenBeans) as GroceryStoreItem;
			break;
		
		case "chicken_noodle_soup":
			item = Instantiate(chickenNoodleSoup) as GroceryStoreItem;
			break;
		
		case "chocolate_ice_cream":
			item = Instantiate(chocolateIceCream) as GroceryStoreItem;
			break;
		
		case "red_raspberry_jelly":
			item = Instantiate(redRaspberryJelly) as GroceryStoreItem;
			break;
		
		case "noodles":
			item = Instantiate(noodles) as GroceryStoreItem;
			break;
		
		case "cheese":
			item = Instantiate(cheese) as GroceryStoreItem;
			break;
		
		case "apple_sauce":
			item = Instantiate(appleSauce) as GroceryStoreItem;
			break;
		
		case "peanut_butter":
			item = Instantiate(peanutButter) as GroceryStoreItem;
			break;
		
		case "pineapple":
			item = Instantiate(pineapple) as GroceryStoreItem;
			break;
		
		case "graham_crackers":
			item = Instantiate(grahamCrackers) as GroceryStoreItem;
			break;
		}
		
		item.name = itemName;
		return item;
	}
	
	#region Explore Mode
	public void createExploreItem()
	{
		// Spawns cycle through the shuffled answers; with four answers the indices go 0, 1, 2, 3,
		// 0 and so on.
		string itemName = availableExploreItemList[currentExploreItemCount];
		
		currentExploreItemCount ++;
		if (currentExploreItemCount >= availableExploreItemList.Count)
		{
			currentExploreItemCount = 0;
		}
		
		GroceryStoreItem item = createItem(itemName);
		item.name = itemName;
		item.currentGroceryStoreData = currentGroceryStoreData;
		item.transform.parent = transform;
		item.transform.localPosition = item.exploreLeftPos;
		
		exploreItemList.Add(item);
		item.enableItem();
	}
	
	public bool isAnswerItem(string s)
	{
		bool result = false;
		
		// Scans every answer without stopping early; the result is true if any entry equals s.
		for (int i=0; i<currentGroceryStoreData.EXPLORE_ANSWERS.Length; i++)
		{
			string correctString = currentGroceryStoreData.EXPLORE_ANSWERS[i];
			if (s == correctString)
			{
				result = true;
			}
		}
		
		return result;
	}
	
	public string pickAnswerItem()
	{
		string[] correctAnswers = currentGroceryStoreData.EXPLORE_ANSWERS;
		// Shuffles the shared answer array in place and returns its first entry.
		ZUtils.ShuffleString(correctAnswers);
		ZUtils.ShuffleString(correctAnswers);
		return correctAnswers[0];
	}
	#endregion
	
	public void moveBelt()
	{
		EaseType easeType = EaseType.EaseInOutCubic;
		
		float tweenTime = 1.25f;
		
		//Create new items.
		createNewBeltPieces();
		
		TweenParms tp = new TweenParms();
				
		//Move all beltPieces.
		for (int i=0; i<beltPieceList.Count; i++)
		{
			GroceryStoreBeltPiece tempPiece = beltPieceList[i];
			
			// Every piece moves 3510 units; after the first move, the pieces from 0 to -2925 land
			// at 3510 to 585 and are destroyed, and the one at -3510 lands on 0, leaving 18 pieces
			// from 0 to -9945 again.
			Vector3 pos = new Vector3(tempPiece.transform.localPosition.x + (xSpacing * numPiecesOnMove), 0f, 0f);
			
			tp = new TweenParms();
			tp.AutoKill(true);
			tp.Ease(easeType);
			tp.Prop("localPosition", pos);
			tp.OnComplete(checkBeltPiecePosition, tempPiece);
			HOTween.To(tempPiece.transform, tweenTime, tp);
		}

		//Move currentItem
		if (currentItem)
		{
			tp = new TweenParms();
			tp.AutoKill(true);
			tp.Ease(easeType);
			tp.Prop("localPosition", currentItem.centerPos);
			// The item is enabled only when it reaches the centre, not while it slides.
			tp.OnComplete(handleItemReady);
			HOTween.To(currentItem.transform, tweenTime, tp);
		}

		//Move oldItem
		if (oldItem)
		{
			tp = new TweenParms();
			tp.AutoKill(true);
			tp.Ease(easeType);
			tp.Prop("localPosition", oldItem.rightPos);
			tp.OnComplete(handleRemoveItem);
			HOTween.To(oldItem.transform, tweenTime, tp);
		}
	}
	
	private void checkBeltPiecePosition(TweenEvent e)
	{
		// The piece handed to OnComplete in moveBelt comes back as the first tween parameter.
		GroceryStoreBeltPiece p = e.parms[0] as GroceryStoreBeltPiece;
		
		// Only pieces strictly right of 0 are dropped, so the one landing exactly on 0 stays.
		if (p.transform.localPosition.x > 0)
		{
			beltPieceList.Remove(p);
			Destroy(p.gameObject);
		}
	}
	
	private void handleItemReady(TweenEvent e)
	{
		currentItem.enableItem();
	}
	
	private void handleRemoveItem(TweenEvent e)
	{
		Destroy(oldItem.gameObject);
		oldItem = null;
		
		// Ends the round only when the item was pushed off during the final easy or hard round by
		// checkIfLastItemInEasyHardRounds.
		if (clearingItems)
		{
			if ((gameGroceryStore.currentDifficulty == PMGameData.DIFFICULTY_EASY) || (gameGroceryStore.currentDifficulty == PMGameData.DIFFICULTY_HARD))
			{
				if (gameGroceryStore.currentRound == 5)
				{
					gameGroceryStore.InitEndRound();
				}
			}
		}
	}
	
	public void disableAllItems()
	{
		for (int i=0; i<exploreItemList.Count; i++)
		{
			GroceryStoreItem item = exploreItemList[i];
			item.disableItems();
		}
	}
	
	public void changeBeltSpeed(int speedID, float tweenTime)
	{
		TweenParms tp = new TweenParms();
		tp.AutoKill(true);
		tp.Ease(EaseType.EaseInOutSine);
		// Any other speedID tweens no property and leaves the speed as it is.
		switch (speedID)
		{
		case 0:
			tp.Prop("beltSpeed", 0);
			break;
		
		case 1:
			tp.Prop("beltSpeed", BELT_SPEED_NORMAL);
			break;
		
		case 2:
			tp.Prop("beltSpeed", BELT_SPEED_FAST);
			break;
		}
		HOTween.To(this, tweenTime, tp);
	}
	
	public float getHighestItemZIndex()
	{
		// Returns the most negative z among explore items, or 0 when the list is empty or no z is
		// below 0.
		float zIndex = 0f;
		
		for (int i=0; i<exploreItemList.Count; i++)
		{
			GroceryStoreItem gsItem = exploreItemList[i];
			if (gsItem.transform.localPosition.z < zIndex)
			{
				zIndex = gsItem.transform.localPosition.z;
			}
		}
		
		return zIndex;
	}
	
	#region Update
	void Update()
	{
		#region Explore
		// Only explore rounds scroll continuously; easy and hard moves are tweens from moveBelt.
		if (currentGroceryStoreData.DIFFICULTY == PMGameData.DIFFICULTY_EXPLORE)
		{
			if (beltSpeed > 0)
			{
				//Move our belt pieces.
				for (int i=0; i<beltPieceList.Count; i++)
				{
					GroceryStoreBeltPiece tempPiece = beltPieceList[i];
					// Moves by beltSpeed each frame, without scaling by frame time.
					tempPiece.transform.localPosition = new Vector3(tempPiece.transform.localPosition.x + beltSpeed, 0f, 0f);
					
					if (tempPiece.transform.localPosition.x >= 0)
					{
						beltPieceList.Remove(tempPiece);
						Destroy(tempPiece.gameObject);
						GroceryStoreBeltPiece newPiece = Instantiate(groceryStoreBeltPiece) as GroceryStoreBeltPiece;
						newPiece.transform.parent = transform;
						// The replacement goes one spacing left of the last piece in the list,
						// keeping the belt continuous at its left end.
						newPiece.transform.localPosition = new Vector3(beltPieceList[(beltPieceList.Count-1)].transform.localPosition.x - xSpacing, 0f, 0f);
						switchColors();
						newPiece.setColor(currentColor);
						beltPieceList.Add(newPiece);	
						
						//Count new pieces and create item.
						if (runBelt)
						{
							numNewBeltPieces ++;
						}
					}
					
					//Check if we should start a new item on the belt.
					if ((runBelt) && (numNewBeltPieces >= 3))
					{
						numNewBeltPieces= 0;
						
						if (clearingItems == false)
						{
							createExploreItem();
						}
					}
				}
				
				//Move explore items.
				for (int i=0; i<exploreItemList.Count; i++)
				{
					GroceryStoreItem item = exploreItemList[i];
					
					if (item != null)
					{
						// Only items resting at y 220 and not being touched ride the belt; the
						// others keep their position.
						if ((item.transform.localPosition.y == 220) && (item.isTouchingItem == false))
						{
							item.transform.localPosition = new Vector3(item.transform.localPosition.x + beltSpeed, 220, item.transform.localPosition.z);
						}
						
						if (item.transform.localPosition.x >= item.rightPos.x)
						{
							exploreItemList.Remove(item);
							Destroy(item.gameObject);
						}
					}
				}
			}
			
			//Check if we have cleared all items and ready to change game state.
			if ((clearingItems) && (exploreItemList.Count <= 0))
			{
				clearingItems = false;
				changeBeltSpeed(0, 1f);
				gameGroceryStore.checkIfLastItemInEasyHardRounds();
			}
		}
		#endregion
	}
	#endregion
}
