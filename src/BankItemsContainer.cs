/*
 * Tracks the stickers placed from the bank in a list ordered front to back, with index 0 holding
 * the item most recently added or grabbed. updateZPositions writes each item's list index into its
 * local z. Each frame, an item touching the trash is destroyed once it is no longer stuck to the
 * mouse. The trash button shows open while a held item is over it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BankItemsContainer : MonoBehaviour
{
	private ArrayList fullItemsArray = new ArrayList();
	
	public BankItemFull bankItemFull;
	
	public bool isTouchingTrash;
	
	public StickersTrashBtn trashBtn;
	
	// Use this for initialization
	void Start () 
	{
		trashBtn = FindObjectOfType (typeof(StickersTrashBtn)) as StickersTrashBtn;
	}
	
	public int getNumFullItems()
	{
		return fullItemsArray.Count;
	}
	
	public void addFullItem(BankItemFull fullItem)
	{
		fullItemsArray.Insert(0,fullItem);
	}
	
	public void removeFullItem(BankItemFull fullItem)
	{
		fullItemsArray.Remove(fullItem);
		Destroy(fullItem.gameObject);
	}

	public void trashAllItems()
	{
		GameStickers parentGame = FindObjectOfType (typeof(GameStickers)) as GameStickers;

		for(int i=0; i<fullItemsArray.Count; i++)
		{
			BankItemFull fullItem = fullItemsArray[i] as BankItemFull;

			// Only stickers whose season index matches the current background are destroyed; i--
			// re-checks the slot the next item shifted into.
			if( fullItem.stickerSeasonIndex == parentGame.BGIndex)
			{
				Destroy(fullItem.gameObject); 
				fullItemsArray.Remove(fullItem);
				i--;
			}
		}
	}

	public void updateZPositions(BankItemFull fullItem)
	{
		fullItemsArray.Remove(fullItem);
		fullItemsArray.Insert(0,fullItem);

		for(int i=0; i<fullItemsArray.Count; i++)
		{
			BankItemFull loopFull = fullItemsArray[i] as BankItemFull;
			// z equals list position, e.g. the third item gets z 2.
			loopFull.transform.localPosition = new Vector3(loopFull.transform.localPosition.x,loopFull.transform.localPosition.y,i);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		bool fullTouchingTrash = false;

		for(int i=0; i<fullItemsArray.Count; i++)
		{
			BankItemFull fullItem = fullItemsArray[i] as BankItemFull;

			if(fullItem.isTouchingTrash)
			{
				if(!fullItem.stuckToMouse)
				{
					removeFullItem(fullItem);
				}
				else
				{
					fullTouchingTrash = true;
				} 
			}
		}

		trashBtn.showOpen = fullTouchingTrash;
	}
}
