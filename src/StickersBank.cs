/*
 * Controls the sticker bank panel: opening and closing tween its local y between 400 and 0, swap
 * the plus/minus icon, and hide the trash button while the bank is open. initBank fills the first
 * page of thumbs and opens the bank after half a second. spawnFullItem, called by the scroll
 * container on an upward drag, creates a full sticker under the pointer, stuck to the mouse, and
 * registers it with BankItemsContainer. handleGrabbedNewItem moves the last grabbed sticker to the
 * front of the stacking order.
 */
using UnityEngine;

public class StickersBank : MonoBehaviour 
{

	public BankItemsContainer bankItemsContainer;
	public tk2dUIItem trashBtn;
	public tk2dUIItem plusMinusBtn;
	public tk2dSprite plusMinusBtnSprite;

	public BankItemsScrollContainer bankItemsScrollContainer;

	public bool isOpen;

	public BankItemFull bankItemFull;

	public BankItemFull lastfullItem;
	
	void Start()
	{
		isOpen = false;
		// The toggle button is placed 215 units in from the screen's left edge.
		plusMinusBtn.transform.localPosition = new Vector3(-(PMGameData.SCREEN_RESOLUTION.x/2) + 215, -4, 1);
	}
	
	public void initBank()
	{
		Invoke("openBank",0.5f);
		
		// populateBankItems runs at once, so the thumbs exist before the delayed open tween
		// starts.
		bankItemsScrollContainer.populateBankItems();
	}
	
	public void addBtnListeners()
	{
		plusMinusBtn.OnClickUIItem += this.HandleOnClickUIItem;
		
	}
	
	public void removeBtnListeners()
	{
		plusMinusBtn.OnClickUIItem -= this.HandleOnClickUIItem;
	}
	
	public void HandleOnClickUIItem (tk2dUIItem obj)
	{
		// Dispatch is by GameObject name, so the button must be named exactly PlusMinusBtn.
		switch(obj.name)
		{
			case "PlusMinusBtn":
				if(isOpen)
				{
					closeBank();
				}
				else
				{
					openBank();
				}
				break;
		}
	}

	public void flipLastItem()
	{
		if(lastfullItem != null)
		{
			if(lastfullItem.isFlipped)
			{
				lastfullItem.isFlipped = false;
			}
			else
			{
				lastfullItem.isFlipped = true;
			}
		}
	}

	public void handleGrabbedNewItem(BankItemFull fullItem)
	{
		// Grabbing the same sticker again skips the reorder.
		if(lastfullItem != fullItem)
		{
			lastfullItem = fullItem;
			bankItemsContainer.updateZPositions(fullItem);
		}
	}

	public void openBank()
	{
		isOpen = true;

		trashBtn.gameObject.SetActive(false);
		plusMinusBtnSprite.SetSprite("btn_stickers_plus_minus_minus_icon");
		
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseOutQuad);
		
		parms.Prop("localPosition",new Vector3(0,400,0));
		
		Holoville.HOTween.HOTween.To(this.transform, 0.35f, parms);
	}
	
	public void closeBank()
	{
		isOpen = false;

		bankItemsScrollContainer.removeBtnListeners();

		trashBtn.gameObject.SetActive(true);
		plusMinusBtnSprite.SetSprite("btn_stickers_plus_minus_plus_icon");
		
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseOutQuad);
		
		parms.Prop("localPosition",new Vector3(0,0,0));
		
		Holoville.HOTween.HOTween.To(this.transform, 0.35f, parms);

	}

	public void spawnFullItem(int id,Texture texture)
	{
		SoundManager.PlaySceneSound ("sticker_pull_from_bank","Shared",true,false,0);
		Vector3 touchPos = (Camera.main).ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,0f));
		// Created at the touch point in world space; the later parent assignment keeps that world
		// position.
		BankItemFull fullItem = Instantiate (bankItemFull, touchPos, Quaternion.identity) as BankItemFull;

		fullItem.gameObject.layer = 5;

		fullItem.name = "BankItemFull";
		
		bankItemsContainer.addFullItem(fullItem);

		fullItem.initFull(id,texture);

		fullItem.transform.parent = bankItemsContainer.transform;
		
		fullItem.stuckToMouse = true;

		// Makes the new sticker the last item and moves it to index 0 of the container.
		handleGrabbedNewItem(fullItem);

		fullItem.gameObject.SetActive(true);

		fullItem.addBtnListeners();
	}

	void Update()
	{
		if(isOpen)
		{
			

			if(Input.GetMouseButtonUp(0))
			{
				bankItemsScrollContainer.canScroll = true;
			}

			if(Input.GetMouseButtonDown(0))
			{
				Vector3 touchPos = (Camera.main).ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0f));

				// Presses at or above world y -370 turn scrolling off; presses below it, and any
				// release, turn it back on.
				if(touchPos.y >= -370)
				{
					bankItemsScrollContainer.canScroll = false;
				}
				else
				{
					bankItemsScrollContainer.canScroll = true;
				}
			}
				
		}
	}
}
