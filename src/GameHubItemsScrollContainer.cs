using UnityEngine;
using System.Collections;
using Holoville.HOTween;

/// <summary>
/// Vertical list of message cards with drag scrolling that only starts after a mostly vertical
/// swipe.
/// </summary>
public class GameHubItemsScrollContainer : MonoBehaviour 
{
	public GameHub gameHub;
	public string typeOfItems; //should be "activities" or "resources"
	
	//messages
	public MessageItem messageItem;
	private int messagesStartingYPos = -570;
	
	//mouse
	private MouseDirectionFinder mouseDirectionFinder;
	private bool handledDirection;
	private bool canScroll;
	
	//scrolling
	private Vector3 lastMousePos;
	private float currentVelocity;
	private float throwVelocity;
	private float velocityDamper = 0.9f; //modifies the velocity every frame during a drag, then it's saved into current velocity
	
	
	//this is how far we can scroll down, only if we actually need it because there are lots of items
	private float containerHeight;
	
	//this tells use if we're coming from the full image or not
	public bool fromFullItem;
	
	private ArrayList messageItemsArray = new ArrayList();
	
	public MessageItem emptyMessageItem;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnEnable()
	{
		// Coming back from a full item keeps the current position; otherwise the container starts
		// offscreen to the right.
		if(!fromFullItem)
		{
			transform.localPosition = new Vector3(2500, 0, 0);
		}
		// Old cards are destroyed first so re-enabling never stacks duplicates.
		destroyAllMessageItems();
		
		if(typeOfItems == "activities")
			gameHub.navBar.SetTitleText("ACTIVITIES", "ACTIVIDADES");
		if(typeOfItems == "resources")
			gameHub.navBar.SetTitleText("RESOURCES", "RECURSOS");
		
		mouseDirectionFinder = GetComponent<MouseDirectionFinder>();
		mouseDirectionFinder.setFindDirections(true, true, true, true);
		
		//create the items
		createItems();
	}
				
	
	//we need to create our own layout manager because NGUI's breaks when we go fullscreen
	public void createItems()
	{
		if(emptyMessageItem != null)
			Destroy(emptyMessageItem.gameObject);
		
		int messageGap = 50;
		float messageHeight = 528; //this never changes. and the message height can stay the same
		//we could just add 528 as we go and make it a smaller var, but it's
		//more clear what's happening if we do it this way
		
		float nextMessageYPos = messagesStartingYPos;
		
		// Every stored message is visited but only those in the current language and not trashed
		// get a card.
		int totalMessages = PushNotificationManager.messagesDictionary.Count;
		int messagesAdded = 0;
		
		System.Collections.Generic.List<string> keysList = new System.Collections.Generic.List<string>(PushNotificationManager.messagesDictionary.Keys);
		
		for(int i = 0; i < totalMessages; i++)
		{
			MessageData messageData = PushNotificationManager.messagesDictionary[keysList[i]];
			
			//this is to look for items in the right language
			if(messageData.LANGUAGE == PMGameData.CURRENT_LANGAUGE && !messageData.TRASHED)
			{
				messagesAdded++;
				// Each card is 528 tall with a 50 gap, so cards sit at -570, -1148, -1726 and so
				// on.
				MessageItem newMessageItem = (MessageItem)Instantiate(messageItem);
				newMessageItem.name = "MessageItem" + messageData.ID;
				messageItemsArray.Add(newMessageItem);
				newMessageItem.initMessageItem(messageData);
				newMessageItem.gameObject.transform.parent = this.gameObject.transform;
				newMessageItem.gameObject.transform.localPosition = new Vector3(0, nextMessageYPos, 0);
				
				nextMessageYPos-= (messageHeight + messageGap);
			}
			
			
			//now we need to see if we need the container to scroll
			containerHeight = (nextMessageYPos - messageGap) * -1.0f; //if it's negative we don't get to move the container
		}
		
		//create a setting message item in case there are no other ones in this view
		if(messagesAdded == 0)
		{
			emptyMessageItem = (MessageItem)Instantiate(messageItem);
			emptyMessageItem.name = "MessageItemEmpty";
			emptyMessageItem.initEmptyMessageItem();
			emptyMessageItem.gameObject.transform.parent = this.gameObject.transform;
			emptyMessageItem.gameObject.transform.localPosition = new Vector3(0, nextMessageYPos, 0);
			nextMessageYPos-= (messageHeight + messageGap);
			
			containerHeight = (nextMessageYPos - messageGap) * -1.0f;
		}
	}
	
	
	
	public void slideItemsUp(MessageItem removedMessageItem)
	{
		// The card is removed from the list before repositioning so the remaining ones close the
		// gap.
		messageItemsArray.Remove(removedMessageItem);
		Destroy(removedMessageItem.gameObject);
		
		int numMessageItems = messageItemsArray.Count;
		for(int i = 0; i < numMessageItems; i++)
		{
			MessageItem messageItem = (MessageItem)messageItemsArray[i];
			// 578 is the card height plus gap; each card slides to -550 - i*578.
			float nextMessageYPos = i * 578;
			messageItem.slideUp(-nextMessageYPos - 550);
		}
		
		
		//finally, adjust the scroll container
		containerHeight = numMessageItems * 528;
		containerHeight += numMessageItems * 50;
		containerHeight += 550;
		
		//we may need to slide it up
		checkContainerPosition();
	}
	
	public void checkContainerPosition()
	{
		//now we need to see if we need the container to scroll
		if(containerHeight > PMGameData.SCREEN_RESOLUTION.y)
		{
			// Only when scrolled past the new bottom limit is the container eased back up to it.
			if(transform.localPosition.y >= containerHeight - PMGameData.SCREEN_RESOLUTION.y)
			{
				float yPos = containerHeight - PMGameData.SCREEN_RESOLUTION.y;
				
				TweenParms parms = new TweenParms();
				parms.AutoKill(true);
				parms.Ease(EaseType.EaseInOutCubic);
				parms.Prop("localPosition", new Vector3(transform.localPosition.x, yPos, transform.localPosition.z));
				HOTween.To(transform, 0.5f, parms);
			}
		}
		else
		{
			//didnt need to scroll at all
			resetPosition();
		}
	}
	
	/// <summary>
	/// Eases back to the top, used when everything fits on screen.
	/// </summary>
	public void resetPosition()
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", new Vector3(transform.localPosition.x, 0, transform.localPosition.z));
		HOTween.To(transform, 0.25f, parms);
	}
	
	public void destroyAllMessageItems()
	{
		for(int i = 0; i < messageItemsArray.Count; i++)
		{
			MessageItem m = (MessageItem)messageItemsArray[i];
			Destroy(m.gameObject);
		}
		
		messageItemsArray = new ArrayList();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//scroll
		if(containerHeight > PMGameData.SCREEN_RESOLUTION.y)
		{
			// Scrolling is checked only when content is taller than the screen.
			Vector3 tempPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	
	
			// Until a direction is known the anchor follows the pointer, so the first drag frame
			// does not jump.
			if(!handledDirection)
			{
				lastMousePos = tempPos;
			}
			
			//check mouse direction, so it doesn't see some minor movement from the last screen. We don't want it to accidentally bring up the toy box if we clicked on our green dot. this code may break some features, like draggables. But
			//I don't think it's near the game hub
			if(mouseDirectionFinder.foundMovementDirection)
			{
				//only check once
				handledDirection = true;
				string direction = mouseDirectionFinder.movementDirection;
				
				
				// A sideways swipe disables scrolling for that gesture; any other direction allows
				// it.
				if(direction == "east" || direction == "west")
				{
					canScroll = false;
				}
				else
				{
					//north, south, northeast, northwest, southeast, southwest
					canScroll = true;
				}
			}
			else
			{
				canScroll = false;
			}
	
			//reset while touching
			if(Input.GetMouseButtonDown(0))
			{
				handledDirection = false;
				currentVelocity = 0.0f;
				throwVelocity = 0.0f;
				lastMousePos = tempPos;
			}
			
			if(canScroll)
			{
				if(Input.GetMouseButtonUp(0))
				{
					currentVelocity = throwVelocity;
				}
				
				if(Input.GetMouseButton(0))
				{
					
					// Throw speed is the last frame's pointer delta, applied as momentum on
					// release.
					throwVelocity = (tempPos.y - lastMousePos.y) * 1.0f;
					float tempYPos = transform.localPosition.y - (lastMousePos.y - tempPos.y) * 1.0f;
					transform.localPosition = new Vector3(transform.localPosition.x, tempYPos, transform.localPosition.z);
					
					lastMousePos = tempPos;
				}
				else
				{
					float tempYPos = transform.localPosition.y + currentVelocity;
					transform.localPosition = new Vector3(transform.localPosition.x, tempYPos, transform.localPosition.z);
					// Momentum decays by the shared damper each frame, not by velocityDamper.
					currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
				}
				
				//clamp to bounds
				float yPos = transform.localPosition.y;
				if(yPos <= 0.0f)
				{
					yPos = 0.0f;
				}
				// Bottom limit allows 200 extra beyond the content height minus the screen height.
				if(yPos >= containerHeight + 200 - PMGameData.SCREEN_RESOLUTION.y)
				{
					yPos = containerHeight + 200 - PMGameData.SCREEN_RESOLUTION.y;
				}
				transform.localPosition = new Vector3(transform.localPosition.x, yPos, transform.localPosition.z);
			}
		}
	}
	
	void OnDisable()
	{
	}
}
