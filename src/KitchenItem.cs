/*
 * A draggable ingredient that can be dropped into the blender. A press claims GameKitchen's
 * grabbed slot and stores the touch offset; Update then follows the touch and hands the release to
 * handleDroppedItem. A correct drop in the drop zone is counted, tweened above the blender,
 * reparented, shrunk and given physics so it falls. Trigger callbacks from the named zones then
 * settle it in the blend zone or send it back to posStart. The collider swaps between a grab
 * outline and a physics outline, and Update drives the sprite alpha from currentAlpha.
 */
using Holoville.HOTween;
using UnityEngine;

public class KitchenItem : MonoBehaviour
{
	public GameKitchen gameKitchen = null;
	
	public PolygonCollider2D grabCollider = null;
	public PolygonCollider2D physicsCollider = null;

	public KitchenData currentKitchenData = null;

	tk2dUIItem uiItem = null;
	tk2dSprite sprite = null;
	PolygonCollider2D polygonCollider = null;
	
	public Vector3 posStart;
	public float currentAlpha;
	public float currentScale = 1f;
	public float scaleSize;
	public bool droppedItem;
	public bool inDropZone;
	public bool wasDroppedInDropZone;
	public bool inBlendZone;
	public bool inOverflowZone;
	public bool stuckToMouse;
	public bool hasPhysics;
	public bool tweeningItem;
	int aboveBlenderYPos = 1350;
	
	/// <summary>
	/// Item position minus touch position at grab time, so the item keeps its grip point; Update
	/// uses only x and y.
	/// </summary>
	Vector3 mousePosOffset;
	
	public bool canGrab;
	public bool increasedGameCounter;
	
	void Start()
	{
		gameKitchen = FindObjectOfType(typeof(GameKitchen)) as GameKitchen;
		sprite = GetComponent<tk2dSprite>();
		uiItem = GetComponent<tk2dUIItem>();
		polygonCollider = GetComponent<PolygonCollider2D>();
	}

	/// <summary>
	/// Restores a fresh round: hidden, full scale, at posStart under the container, flags cleared,
	/// grabbable, with the grab outline.
	/// </summary>
	public void resetItem()
	{
		currentAlpha = 0;
		
		transform.localScale = new Vector3(1,1,1);
		
		droppedItem = false;
		
		inDropZone = false;
		
		wasDroppedInDropZone = false;
		
		inBlendZone = false;
		
		inOverflowZone = false;
		
		stuckToMouse = false;
		
		tweeningItem = false;
		
		canGrab = true;
		
		increasedGameCounter = false;
		
		mousePosOffset = new Vector3(0,0,0);
		
		transform.parent = gameKitchen.kitchenItemsContainer.transform;
		
		transform.localPosition = posStart;
		
		transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
		
		disablePhysics();
	}
	
	
	/// <summary>
	/// Copies the physics outline into the item's own collider and makes it a solid dynamic body
	/// with strong gravity. disablePhysics reverses this with the grab outline as a kinematic
	/// trigger.
	/// </summary>
	public void enablePhysics()
	{
		polygonCollider.pathCount = physicsCollider.pathCount;
		polygonCollider.points = physicsCollider.points;
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Rigidbody2D>().gravityScale = 30f;
		polygonCollider.isTrigger = false;
		hasPhysics = true;
	}
	
	public void disablePhysics()
	{
		polygonCollider.pathCount = grabCollider.pathCount;
		polygonCollider.points = grabCollider.points;
		GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<Rigidbody2D>().gravityScale = 0f;
		polygonCollider.isTrigger = true;
		hasPhysics = false;
	}
	
	public void showItem(float tweenTime = 0.5f, float delayTime = 0)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Prop("currentAlpha", 1);
		parms.Delay(delayTime);
		
		HOTween.To(this, tweenTime, parms);
	}
	
	public void hideItem(float tweenTime = 0.5f, float delayTime = 0)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Prop("currentAlpha", 0);
		parms.Delay(delayTime);
		
		HOTween.To(this, tweenTime, parms);
	}
	
	public void addListeners()
	{
		if (!inBlendZone)
		{
			uiItem.OnDownUIItem += HandleOnDownUIItem;
		}
	}
	
	public void removeListeners()
	{
		uiItem.OnDownUIItem -= HandleOnDownUIItem;
	}
	
	void HandleOnDownUIItem (tk2dUIItem obj)
	{		
		if (!canGrab)
		{
			return;
		}

		if (gameKitchen.currentlyGrabbedItem == null)
		{
			gameKitchen.currentlyGrabbedItem = this;	
		} else {
			return;	
		}
		
		gameKitchen.resetBlenderBtnTimer();

		Vector3 itemPos = transform.localPosition;
		
		Vector3 touchPos = Camera.main.ScreenToWorldPoint(obj.Touch.position);
		
		// For example, an item at (100, 200) touched at (90, 230) gets an offset of (10, -30),
		// which Update adds back to each new touch position.
		mousePosOffset = new Vector3(itemPos.x - touchPos.x, itemPos.y - touchPos.y, -10);
		
		stuckToMouse = true;
	}
	
	
	/// <summary>
	/// Undoes the item's count if it was counted. A release inside the drop zone calls
	/// playBlenderIsFullVO while the button glows, or otherwise marks a wrong answer. A release
	/// elsewhere restarts the button timer while it glows.
	/// </summary>
	public void returnItemToStartingPosition()
	{
		
		if (hasPhysics)
		{
			disablePhysics();
		}
	
		if (increasedGameCounter)
		{
			gameKitchen.gameCounter.removeCount(1);
			increasedGameCounter = false;
		}
	
		if (inDropZone)
		{
			if (gameKitchen.kitchenBlender.blenderBtn.isGlowing)
			{
				gameKitchen.playBlenderIsFullVO();
			} else {
				gameKitchen.userAnsweredWrong = true;
				gameKitchen.PlayNegativeVO();
			}
		} else {
			if (gameKitchen.kitchenBlender.blenderBtn.isGlowing)
			{
				gameKitchen.resetBlenderBtnTimer();
				gameKitchen.runBlenderBtnTimer = true;		
			}
		}
		
		
	
		canGrab = false;
		
		droppedItem = false;
		
		inDropZone = false;
		
		wasDroppedInDropZone = false;
		
		inBlendZone = false;
		
		inOverflowZone = false;
		
		stuckToMouse = false;
		
		polygonCollider.isTrigger = true;
		
		GetComponent<Rigidbody2D>().isKinematic = true;
		
		GetComponent<Rigidbody2D>().gravityScale = 0f;
		
		transform.parent = gameKitchen.kitchenItemsContainer.transform;
		
		
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, posStart.z);

		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Prop("localScale", new Vector3(1,1,1));
		parms.Prop("localPosition", posStart);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0,0,0)));
		parms.Delay(0);
		parms.OnComplete(handleItemBackToStartPositionComplete);
		HOTween.To(transform, 0.5f, parms);
	}
	
	void handleItemBackToStartPositionComplete(TweenEvent e)
	{
		if (!gameKitchen.kitchenBlender.isBlending)
		{
			canGrab = true;
			addListeners();
		}
	}
	
	/// <summary>
	/// While the item is held, inDropZone tracks overlap with the blender zones, the physics box or
	/// an item already in the blender. After release, a dropped item settles on BlendZone or is
	/// sent back on TableZone. A physics item counts as overflowing only at exactly zero velocity
	/// inside OverflowZone.
	/// </summary>
	void OnTriggerStay2D(Collider2D collider)
	{
		string colliderName = collider.name;

		if (stuckToMouse)
		{
			if (!droppedItem)
			{
				
				// Non-item colliders clear the flag first and matching ones set it again, so the
				// result follows the last collider reported. A loose item outside the blender
				// leaves the flag unchanged.
				if (!collider.GetComponent<KitchenItem>())
				{
					inDropZone = false;
				}

				if (colliderName == "DropZone" || colliderName == "BlendZone" || colliderName == "OverflowZone" || colliderName == "PhysicsBox" || collider.transform.parent == gameKitchen.kitchenBlender.blenderItemsHolder.transform)
				{
					inDropZone = true;
				}
			}
		} else {
			if (!tweeningItem)
			{
				if (wasDroppedInDropZone)
				{
					if (colliderName == "TableZone")
					{
						returnItemToStartingPosition();
					} 
					if (colliderName == "BlendZone")
					{
						handleDroppedItemInBlendZone();
					}
				}
			
				if (hasPhysics)
				{
					if (GetComponent<Rigidbody2D>().velocity.x == 0)
					{
						if (GetComponent<Rigidbody2D>().velocity.y == 0)
						{
							if (colliderName == "OverflowZone")
							{
								inOverflowZone = true;
							}
						}
					}
				}
			}
		}
		if (!stuckToMouse)
		{
			if (hasPhysics)
			{
				if (colliderName == "TableZone")
				{
					returnItemToStartingPosition();
				}
			}
		}
	}
	
	/// <summary>
	/// Leaving OverflowZone clears the overflow flag for a settled item. While held, leaving any
	/// blender collider clears inDropZone. A released physics item that leaves BlendZone after
	/// settling is sent back.
	/// </summary>
	void OnTriggerExit2D(Collider2D collider)
	{
		
		string colliderName = collider.name;

		if (inBlendZone)
		{
			if (colliderName == "OverflowZone")
			{
				inOverflowZone = false;
			}
		}
		
		if (stuckToMouse)
		{
			if (!droppedItem)
			{
				
				if (!collider.GetComponent<KitchenItem>())
				{
					inDropZone = false;
				}

				if (colliderName == "DropZone" || colliderName == "BlendZone" || colliderName == "OverflowZone" || colliderName == "PhysicsBox" || collider.transform.parent == gameKitchen.kitchenBlender.blenderItemsHolder.transform)
				{
					inDropZone = false;
				}
			}
		} else {
			if (hasPhysics)
			{
				if (inBlendZone)
				{
					if (colliderName == "BlendZone")
					{
						returnItemToStartingPosition();
					}
				}
			}
		}
		

	}
	
	/// <summary>
	/// At difficulty 3, a drop is refused while any item sits in the overflow zone. Otherwise a
	/// drop inside the drop zone is checked for correctness, and any other drop goes back to its
	/// start.
	/// </summary>
	void handleDroppedItem()
	{
		gameKitchen.ignoreIntroStartVO = true;
		
		stuckToMouse = false;
		
		droppedItem = true;
		
		canGrab = false;
		
		if (currentKitchenData.DIFFICULTY == 3)
		{
			if (gameKitchen.kitchenItemsContainer.isItemInOverflowZone())
			{
				gameKitchen.playBlenderIsFullVO();
			
				returnItemToStartingPosition();
						
				inDropZone = false;
			
				return;
			}
		}
		
		if (inDropZone)
		{
			handleDroppedItemInDropZone();			
		} else {
			returnItemToStartingPosition();
		}
		
		inDropZone = false;
	}
	
	void handleDroppedItemInDropZone()
	{
		if (gameKitchen.checkIfCorrectItem(this, true))
		{
			moveAboveBlender();
		} else {
			returnItemToStartingPosition();
		}
	}
	
	/// <summary>
	/// Counts the item at once and plays the new total. tweeningItem stays true through the shrink,
	/// holding off the blend button, and physics starts only when the shrink ends.
	/// </summary>
	void moveAboveBlender()
	{
		increasedGameCounter = true;
		
		gameKitchen.gameCounter.addCount(1);
		
		gameKitchen.PlayNumberVO(gameKitchen.gameCounter.currentCount);
		
		tweeningItem = true;
		
		wasDroppedInDropZone = true;
		
		Vector3 aboveBlenderPositon = new Vector3(0,aboveBlenderYPos,transform.localPosition.z);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Prop("localPosition", aboveBlenderPositon);
		parms.OnComplete(scaleDownItem);
		HOTween.To(transform, 0.25f, parms);
	}
	
	void skipScaleDownItems(TweenEvent e)
	{
		transform.parent = gameKitchen.kitchenBlender.blenderItemsHolder.transform;
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
		tweeningItem = false;
		enablePhysics();
	}

	
	void scaleDownItem(TweenEvent e)
	{
		transform.parent = gameKitchen.kitchenBlender.blenderItemsHolder.transform;
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInQuad);
		parms.Prop("localScale", new Vector3(scaleSize,scaleSize,1));
		parms.OnComplete(handleItemScaledDown);
		HOTween.To(transform, 0.5f, parms);
	}
	
	void handleItemScaledDown(TweenEvent e)
	{
		tweeningItem = false;
		enablePhysics();
	}
	
	/// <summary>
	/// Marks the item as settled. A correct item stops listening for presses so it stays put, and
	/// allItemsAdded runs once checkAllRoundsFilled reports true.
	/// </summary>
	void handleDroppedItemInBlendZone()
	{
		droppedItem = false;
		
		inDropZone = false;
		
		wasDroppedInDropZone = false;
		
		inBlendZone = true;
		
		if (gameKitchen.checkIfCorrectItem(this,false))
		{
			removeListeners();
		}
			
		
		if (gameKitchen.checkAllRoundsFilled())
		{
			gameKitchen.allItemsAdded();
		}
	}
	
	
	void Update()
	{
		if (sprite != null)
		{
			sprite.color = new Color(1,1,1,currentAlpha);
		}
		
		if (stuckToMouse)
		{
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(uiItem.Touch.position);
			transform.localPosition = new Vector3 (touchPos.x+mousePosOffset.x, touchPos.y + mousePosOffset.y, transform.localPosition.z);
			
			// Release is read from mouse button 0, and the grab slot is freed before the drop is
			// handled so another item can be taken.
			if(Input.GetMouseButtonUp(0))
			{
				gameKitchen.currentlyGrabbedItem = null;
				handleDroppedItem();
			}
		}
	}
}
