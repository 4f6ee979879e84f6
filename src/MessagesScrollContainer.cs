/*
 * Builds one MessageItem for each stored message in the current language that is not trashed,
 * stacked downward from y -580 with a 578-unit step, or a single empty placeholder if there are
 * none. Update scrolls the container vertically by drag and throw, but only when the content is
 * taller than the screen and MouseDirectionFinder has reported a direction that is not east or
 * west. The y position is clamped between 0 and containerHeight minus the screen height. Deleting
 * one item slides the rest up and recomputes the height, and trashing all items saves them and
 * rebuilds the list. ignoreInteraction, set by hideLeft and removeMessageItemListeners, stops
 * Update entirely.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class MessagesScrollContainer : MonoBehaviour {

	public bool ignoreInteraction;
	public MessageItem messageItem;
	private int messagesStartingYPos = -580;

	private MouseDirectionFinder mouseDirectionFinder;
	private bool handledDirection;
	private bool canScroll;
	public bool ignoreScroll;
	
	private Vector3 lastMousePos;
	private float currentVelocity;
	private float throwVelocity;
	private float velocityDamper = 0.9f; 
	
	private float containerHeight;
	
	// local array to store created items
	private ArrayList messageItemsArray = new ArrayList();
	
	void Start () {
		mouseDirectionFinder = (MouseDirectionFinder)this.GetComponent(typeof(MouseDirectionFinder));
		mouseDirectionFinder.setFindDirections(true, true, true, true);
		
		createItems();
	}
	
	public int getNumMessages () {
		return messageItemsArray.Count;
	}
	
	public void resetPosition () {
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.LinearInOut);
		parms.Prop("localPosition", new Vector3(this.transform.localPosition.x, 0, this.transform.localPosition.z));
		HOTween.To(this.transform, 0.25f, parms);
	}
	
	public void hideLeft () {
		ignoreInteraction = true;
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.LinearInOut);
		parms.Prop("localPosition", new Vector3(-2500, this.transform.localPosition.y, this.transform.localPosition.z));
		HOTween.To(this.transform, 0.5f, parms); 
	}
	
	public void showCenter () {
		ignoreInteraction = false;
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.LinearInOut);
		parms.Prop("localPosition", new Vector3(0, this.transform.localPosition.y, this.transform.localPosition.z));
		HOTween.To(this.transform, 0.5f, parms);
	}
	
	// creates items and aligns them starting from top to bottom
	public void createItems () {
		int spacerHeight = 50;
		float itemHeight = 528;
	
		// Trace for three messages: items go at -580, -1158 and -1736, currentPosition ends at
		// -2314, and containerHeight becomes (-2314 - 50) × -1 = 2364.
		float currentPosition = messagesStartingYPos;
	
		int numMessages = PushNotificationManager.messagesDictionary.Count;
		int numMessageItems = 0;
		
		// The keys are copied into a list so the dictionary can be walked by index.
		List<string> messageDictionaryKeys = new System.Collections.Generic.List<string> (PushNotificationManager.messagesDictionary.Keys);
		
		for (int i = 0; i < numMessages; i++) {
			MessageData item = PushNotificationManager.messagesDictionary[messageDictionaryKeys[i]];
			if (item.LANGUAGE == PMGameData.CURRENT_LANGAUGE) {
				if (!item.TRASHED) {
					numMessageItems ++;
					
					MessageItem clone = (MessageItem)Instantiate(this.messageItem);
					clone.name = "MessageItem" + item.ID.ToString();
					
					messageItemsArray.Add(clone);
				
					clone.initMessageItem(item);
					clone.gameObject.transform.parent = this.gameObject.transform;
					clone.gameObject.transform.localPosition = new Vector3(0, currentPosition, 0);
				

					currentPosition -= itemHeight + spacerHeight;
				}
			}
			// Recomputed on every pass, including for skipped messages; if the dictionary is empty
			// the loop never runs and only the placeholder branch sets the height.
			containerHeight = ((currentPosition - spacerHeight) * -1);
		}
		
		if (numMessageItems == 0) {
			MessageItem clone = (MessageItem)Instantiate(this.messageItem);
			clone.name = "MessageItemEmpty";
		
			clone.initEmptyMessageItem();
		
			clone.gameObject.transform.parent = this.gameObject.transform;
			clone.gameObject.transform.localPosition = new Vector3(0, currentPosition, 0);
		
			currentPosition -= itemHeight + spacerHeight;
			
			containerHeight = ((currentPosition - spacerHeight) * -1);
		}
	}
	
	public void addMessageItemListeners () {
		ignoreInteraction = false;
		int numItems = messageItemsArray.Count;
		for (int i=0; i<numItems; i++) {
			MessageItem child = messageItemsArray[i] as MessageItem;
			child.addBtnListeners();
		}
	}
	
	public void removeMessageItemListeners () {
		ignoreInteraction = true;
		int numItems = messageItemsArray.Count;
		for (int i=0; i<numItems; i++) {
			MessageItem child = messageItemsArray[i] as MessageItem;
			child.removeBtnListeners();
		}
	}
	
	// slides remaining items upwards after a delete
	public void slideItemsUp (MessageItem removedMessageItem) {
		messageItemsArray.Remove(removedMessageItem);
		Destroy(removedMessageItem.gameObject);
		int numItems = messageItemsArray.Count;
		for (int i=0; i<numItems; i++) {
			MessageItem child = messageItemsArray[i] as MessageItem;
			float newYDestination = i*(528+50);
			child.slideUp(-newYDestination - 50 - 500);
			
		}
		
		containerHeight = numItems * (528 + 50) + 50 + 500;
		
		checkContainerPosition();
	}
	
	// checks to make sure the scroll container is in bounds
	public void checkContainerPosition () {
		if (containerHeight > PMGameData.SCREEN_RESOLUTION.y) {
			if (this.transform.localPosition.y >= (containerHeight - PMGameData.SCREEN_RESOLUTION.y)) {
				float newYDestination = containerHeight - PMGameData.SCREEN_RESOLUTION.y;
				TweenParms parms = new TweenParms();
				parms.AutoKill(true);
				parms.Ease(EaseType.LinearInOut);
				parms.Prop("localPosition", new Vector3(this.transform.localPosition.x, newYDestination, this.transform.localPosition.z));
				HOTween.To(this.transform, 0.25f, parms);
			}
		}
		else {
			resetPosition();
		}
	}
	
	/// <summary>
	/// Marks every item read and trashed, writes it back under its ID string and saves. The rebuild
	/// then filters all of them out, so the empty placeholder appears.
	/// </summary>
	public void trashAllNotifications () {
		for (int i=0; i < messageItemsArray.Count; i++) {
			MessageItem child = messageItemsArray[i] as MessageItem;
			child.messageData.READ = true;
			child.messageData.TRASHED = true;
			PushNotificationManager.messagesDictionary[child.messageData.ID.ToString()] = child.messageData;
			PushNotificationManager.saveMessages();
		}
		destroyAllMessageItems();
		createItems();
		resetPosition();
	}
	
	public void destroyAllMessageItems () {
		for (int i=0; i < messageItemsArray.Count; i++) {
			MessageItem child = messageItemsArray[i] as MessageItem;
			Destroy(child.gameObject);
		}
		Transform emptyItem = transform.Find("MessageItemEmpty");
		if (emptyItem != null) {
			Destroy(emptyItem.gameObject);
		}
		messageItemsArray = new ArrayList();
	}
	
	void Update () {
		if (ignoreInteraction) {
			return;
		}
		
		if (containerHeight > PMGameData.SCREEN_RESOLUTION.y) {
			// get mouse position
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			// Until a direction has been handled, lastMousePos follows the mouse, so scrolling
			// starts without a jump.
			if (!handledDirection) {
				lastMousePos = mousePos;
			}
			
			// check direction
			if (mouseDirectionFinder.foundMovementDirection) {
				handledDirection = true;
				string direction = mouseDirectionFinder.movementDirection;
				if (direction == "east" || direction == "west") {
					canScroll = false;
				}
				else {
					canScroll = true;
				}
			}
			else {
				canScroll = false;
			}
			
			// A new press cancels any throw still coasting.
			if (Input.GetMouseButtonDown(0)) {
				handledDirection = false;
				currentVelocity = 0;
				throwVelocity = 0;
				lastMousePos = mousePos;
			}
			
			if (canScroll) {
			
				// On release, the last frame's drag delta becomes the coasting speed.
				if (Input.GetMouseButtonUp(0)) {
					currentVelocity = throwVelocity;
				}
			
				if (Input.GetMouseButton(0)) {
					// While dragging, the container follows the mouse one-to-one: moving up 20
					// units raises y by 20.
					throwVelocity = ((mousePos.y - lastMousePos.y) * 1f);
				
					float newY = this.transform.localPosition.y - ((lastMousePos.y - mousePos.y) * 1f);
					this.transform.localPosition = new Vector3(this.transform.localPosition.x, newY, this.transform.localPosition.z);
				
					lastMousePos = mousePos;
				
				}
				else {
					// Coasting: the speed is multiplied by THROW_VELOCITY_DAMPER each frame; with
					// 0.9, a speed of 30 becomes 27, then 24.3.
					float newY = this.transform.localPosition.y + currentVelocity;
					this.transform.localPosition = new Vector3(this.transform.localPosition.x, newY, this.transform.localPosition.z);
					currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
				}
			
				float yPos = this.transform.localPosition.y;
			
				// Clamps y to [0, containerHeight − screen height] so the list cannot scroll past
				// its top or bottom.
				if (yPos <= 0) {
					yPos = 0;
				}
				
				if (yPos >= containerHeight - PMGameData.SCREEN_RESOLUTION.y) {
					yPos = containerHeight - PMGameData.SCREEN_RESOLUTION.y;
				}
				
				this.transform.localPosition = new Vector3(this.transform.localPosition.x, yPos, this.transform.localPosition.z);
			}
		}
		
	}
	
}
