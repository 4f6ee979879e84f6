/*
 * Builds a horizontally draggable strip of home-screen activity icons and turns an icon tap into
 * the next scene choice. Start creates fourteen icon items, lays them out left to right, and
 * records the total strip width. It then places the strip at the stored scroll position. Update
 * follows a held mouse button, keeps a throw velocity after release, clamps the strip to its ends,
 * and writes the position back to PMGameData. Tapping an icon sets PMGameData.NEXT_SCENE_INDEX
 * from the icon's name, plays a click and an optional voice-over, and then shows ScreenHome's
 * blackBox.
 */
using UnityEngine;
using Holoville.HOTween;
 
public class HomeScrollContainer : MonoBehaviour {
	
	public TooltipManager tooltipManager;
	public HomeScrollItem homeScrollItem;
	public MouseDirectionFinder MDF;
	
	private Vector3 mouseDownPos;
	
	/// <summary>
	/// One slot per icon; slot i holds the item initialised with id i, so ids run 0 to 13.
	/// </summary>
	private HomeScrollItem[] scrollItemsArray = new HomeScrollItem[14];
	
	private float lastMouseXPos;
	private float currentVelocity;
	private float throwVelocity;
	
	/// <summary>
	/// Total strip length in local units, set in Start and used by Update as the scroll limit.
	/// </summary>
	private float containerWidth;
	
	private bool isTweening;
	private bool canScroll;
	
	void Start ()
	{
		tooltipManager = FindObjectOfType(typeof (TooltipManager)) as TooltipManager;
		
		int iconPadding = 400;
		
		float lastIconWidth = 0.0f;
		
		float firstIconOffset = 0.0f;
		
		for (int i = 0; i < scrollItemsArray.Length; i++)
		{
			HomeScrollItem tempHomeScrollItem = (HomeScrollItem)Instantiate(homeScrollItem);
			scrollItemsArray[i] = tempHomeScrollItem;
			tempHomeScrollItem.initHomeScrollItem(i);
			tempHomeScrollItem.gameObject.transform.parent = gameObject.transform;
			
			
			// Each icon's centre is half its width plus one padding past the running offset. With
			// widths 600 then 800, the first centre is 0+300+400=700 and the offset becomes 1000;
			// the second centre is 1000+400+400=1800 and the offset becomes 2200.
			float iconWidthOffset = firstIconOffset + (tempHomeScrollItem.iconWidth / 2.0f) + iconPadding;
			
			lastIconWidth = tempHomeScrollItem.iconWidth;
			
			firstIconOffset = firstIconOffset + lastIconWidth + iconPadding;
			
			tempHomeScrollItem.gameObject.transform.localPosition = new Vector3(iconWidthOffset, 0, 0);
		}
		
		// One more padding is added after the last icon, so the sum of (width+400) over all icons
		// gets a trailing 400.
		containerWidth = firstIconOffset + iconPadding;
				
		PMGameData.FIRST_TIME_GOING_TO_HOME_SCREEN = false;
		
		if (PMGameData.FIRST_TIME_GOING_TO_HOME_SCREEN)
		{
			PMGameData.FIRST_TIME_GOING_TO_HOME_SCREEN = false;
			transform.localPosition = new Vector3(PMGameData.STARTING_HOME_SCROLL_X_POS, transform.localPosition.y, transform.localPosition.z);
			
			tweenToStartingPos();
		}
		else
		{
			transform.localPosition = new Vector3(PMGameData.CURRENT_HOME_SCROLL_X_POS, transform.localPosition.y, transform.localPosition.z);
		}
		
		MDF.setFindDirections(true, true, true, true);
	}
		
	/// <summary>
	/// Only items whose iconID equals scrollIconIndex change: their badge is shown or hidden, and
	/// the count text becomes "!" when the amount is unknown, otherwise totalNew.
	/// </summary>
	public void setNotificationCount(int scrollIconIndex, bool showHide, bool unknownAmount, int totalNew)
	{
		if (showHide)
		{
			
		}
		
		for (int i = 0; i < scrollItemsArray.Length; i++)
		{
			HomeScrollItem tempHomeScrollItem = scrollItemsArray[i];
			
			if (tempHomeScrollItem.iconID == scrollIconIndex)
			{
				tempHomeScrollItem.newIcon.gameObject.SetActive(showHide);
				
				if (unknownAmount)
				{
					tempHomeScrollItem.textCount.text = "!";
				}
				else
				{
					tempHomeScrollItem.textCount.text = totalNew.ToString();
				}
			}
		}
	}
	
	/// <summary>
	/// Waits 1 second, then eases the strip to x=0 over 1 second with an overshoot; isTweening
	/// stops Update from dragging or clamping until the completion callback clears it.
	/// </summary>
	private void tweenToStartingPos()
	{
		isTweening = true;
		
		TweenParms parms = new TweenParms();
		
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseOutBack);
		parms.Prop("localPosition", new Vector3(0, transform.localPosition.y, transform.localPosition.z));
		parms.Delay(1.0f);
		
		parms.OnComplete(handleStartingPosTweenComplete);
		
		HOTween.To(transform, 1.0f, parms);
	}
	
	private void handleStartingPosTweenComplete(TweenEvent e)
	{
		isTweening = false;
	}
	
	/// <summary>
	/// Button listeners and the scroll flag are switched together, so taps and drags are enabled or
	/// disabled as one.
	/// </summary>
	public void enableUserInteraction()
	{
		addBtnListeners();
		canScroll = true;
	}
	
	public void disableUserInteraction()
	{
		removeBtnListeners();
		canScroll = false;
	}
	
	public void addBtnListeners()
	{
		for (int i = 0; i < scrollItemsArray.Length; i++)
		{
			HomeScrollItem tempHomeScrollItem = scrollItemsArray[i];
			tk2dUIItem tempButton = tempHomeScrollItem.GetComponent<tk2dUIItem>();
		
			tempButton.OnClickUIItem += HandleOnClickUIItem;  
		}
	}
	
	public void removeBtnListeners()
	{
		for (int i = 0; i < scrollItemsArray.Length; i++)
		{
			HomeScrollItem tempHomeScrollItem = scrollItemsArray[i];
			tk2dUIItem tempButton = tempHomeScrollItem.GetComponent<tk2dUIItem>();
		
			tempButton.OnClickUIItem -= HandleOnClickUIItem;   
		}
	}
	
	/// <summary>
	/// Taps are ignored while a tooltip is open, or when MDF has detected a movement direction, so
	/// a drag that ends on an icon does not open it.
	/// </summary>
	private void HandleOnClickUIItem(tk2dUIItem obj)
	{
		if (tooltipManager.isActive)
		{
			return;
		}
		
		if (!MDF.foundMovementDirection)
		{
			HomeScrollItem tempIcon = obj.GetComponent<HomeScrollItem>();
		
			ScreenHome tempHomeScreen = FindObjectOfType(typeof (ScreenHome)) as ScreenHome;
			tempHomeScreen.RemoveListeners();
			
			// Interaction is switched off before the animation and sound start, which prevents a
			// second icon from being chosen while this one plays out.
			disableUserInteraction();
			tempIcon.initClickAnimation();
			
			// These cases match the GameObject names that HomeScrollItem.initHomeScrollItem
			// assigns. A renamed icon falls through and leaves NEXT_SCENE_INDEX unchanged.
			switch(obj.name)
			{
				case "IconBathTime":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_BATH_TIME;
				break;
				
				case "IconAtTheZoo":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_AT_THE_ZOO;
				break;
				
				case "IconPlayground":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_PLAYGROUND;
				break;
				
				case "IconAtAParty":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_AT_A_PARTY;
				break;
				
				case "IconPlayTime":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_PLAY_TIME;
				break;
				
				case "IconGroceryStore":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_GROCERY_STORE;
				break;
				
				case "IconLibrary":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_LIBRARY;
				break;
				
				case "IconInTheGarden":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_IN_THE_GARDEN;
				break;
				
				case "IconOnABusOrTrain":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_ON_A_BUS_OR_TRAIN;
				break;
				
				case "IconKitchen":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_KITCHEN;
				break;
				
				case "IconInTheCar":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_IN_THE_CAR;
				break;
				
				case "IconInTown":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_IN_TOWN;
				break;
				
				case "IconRestaurant":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_RESTAURANT;
				break;	
				
				case "IconStickers":
					PMGameData.NEXT_SCENE_INDEX = PMGameData.GAME_STICKERS;
				break;
					
			}
			
			SoundManager.PlaySceneSound("click", "Shared", true, false, 0);
			
			// The voice-over clip name is the icon's prefix plus the current language code. The
			// finish callback is attached before playback so that HandleVOComplete can continue
			// the flow.
			if (tempIcon.iconVO != string.Empty)
			{
				SoundManager.OnVOFinishCallback += HandleVOComplete;
				string[] voChain1 = new string[1]{tempIcon.iconVO+PMGameData.CURRENT_LANGAUGE};
				SoundManager.PlayVoiceOverChain(voChain1, "Home", 0.0f, false);
			}
			
			if (tempIcon.iconVO == string.Empty)
			{
				locationVOComplete();
			}
		}
	}
	
	
	/// <summary>
	/// Detaches itself first, so this handler runs only once for each voice-over it was attached
	/// for.
	/// </summary>
	private void HandleVOComplete()
	{
		SoundManager.OnVOFinishCallback -= HandleVOComplete;
		locationVOComplete();
	}
	
	public void locationVOComplete()
	{
		ScreenHome tempHomeScreen = FindObjectOfType(typeof (ScreenHome)) as ScreenHome;

		tempHomeScreen.blackBox.show();
	} 
	
	/// <summary>
	/// Nothing moves during the intro tween, while a tooltip is open, or before
	/// enableUserInteraction has been called.
	/// </summary>
	void Update () 
	{
		if (isTweening)
		{
			return;
		}
		
		if (tooltipManager.isActive)
		{
			return;
		}
		
		if (!canScroll)
		{
			return;
		}
		
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0))
		{
			// A new press cancels any remaining coast and starts the drag from the current pointer
			// x.
			currentVelocity = 0.0f;
			mouseDownPos = mousePos;
			lastMouseXPos = mousePos.x;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			// On release, the last frame's drag delta becomes the coast speed. In that same frame
			// GetMouseButton is false, so the coast branch applies it at once.
			currentVelocity = throwVelocity;
		}
		
		if (Input.GetMouseButton(0))
		{
			// Holds this frame's pointer movement, so that the speed at release is the last
			// frame's delta.
			throwVelocity = (mousePos.x - lastMouseXPos) * 1.0f;
			
			float containerPos = transform.localPosition.x - (lastMouseXPos - mousePos.x) * 1.0f;
			
			transform.localPosition = new Vector3(containerPos, transform.localPosition.y, transform.localPosition.z);
			
			lastMouseXPos = mousePos.x;
		}
		else
		{
			float containerPos = transform.localPosition.x + currentVelocity;
			
			transform.localPosition = new Vector3(containerPos, transform.localPosition.y, transform.localPosition.z);
			
			// The speed is multiplied by the damper every frame; with a damper of 0.9, a 50-unit
			// throw moves 50, then 45, then 40.5.
			currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
		}
		
		float xPos = transform.localPosition.x;
		// Keeps x between 0 and -(containerWidth - screen width). With containerWidth 5000 and a
		// screen width of 2048, the range is -2952 to 0. The lower bound is checked second, so it
		// wins when the strip is narrower than the screen.
		if (xPos >= 0)
		{
			xPos = 0;
		} 
		
		if (xPos <= -containerWidth + PMGameData.SCREEN_RESOLUTION.x)
		{
			xPos = -containerWidth + PMGameData.SCREEN_RESOLUTION.x;
		}
		
		transform.localPosition = new Vector3(xPos, transform.localPosition.y, transform.localPosition.z);
		
		// The clamped position is stored every frame so that Start can restore it on the next
		// visit.
		PMGameData.CURRENT_HOME_SCROLL_X_POS = xPos;
	}
}
