/*
 * Runs the bottom tray of answer tiles: it builds the tiles for a round, slides the tray in, and
 * turns mouse gestures in the tray into either horizontal scrolling or dragging a tile out.
 * initNewRound must run before showUI, because the show tween ends in
 * tweenUIItemsToStartingPosition and addListeners, which read the laid-out width and itemsArray.
 * In Update, a press below y −454 belongs to the tray; MouseDirectionFinder_Angle classifies the
 * gesture. "north" with a pressed tile hands control to that InTownItem, and any other direction
 * drags the container with a fling that decays each frame. canScroll, killScrolling and
 * currentTownItem are shared with InTownItem, which writes them when a drag ends.
 */
using UnityEngine;
using Holoville.HOTween;

public class InTownItemUI : MonoBehaviour {

	// =============================================================================================
	// Unityisms
	// =============================================================================================
	private MouseDirectionFinder_Angle mouseDirectionFinder;
	private GameInTown gameInTown;
	
	// =============================================================================================
	// Public Vars
	// =============================================================================================
	public InTownData	currentInTownData;
	/// <summary>
	/// Holds the tiles and moves sideways as a whole; organizeUI recognises tray tiles by this
	/// object's name being "ScrollContainer".
	/// </summary>
	public GameObject 	scrollContainer;
	/// <summary>
	/// Prefab cloned once per answer in initNewRound.
	/// </summary>
	public InTownItem	inTownItem;
	private string[]	itemNamesArray;
	/// <summary>
	/// Every tile of the round, including ones already parented to buildings; reset destroys them
	/// all.
	/// </summary>
	private InTownItem[] itemsArray;
	/// <summary>
	/// Tile under the last press, the candidate for an upward drag; InTownItem clears it after a
	/// return or placement.
	/// </summary>
	public InTownItem	currentTownItem;
	/// <summary>
	/// Set by organizeUI once the remaining tiles fit on screen; it stops drag and fling scrolling
	/// until reset.
	/// </summary>
	public bool			killScrolling;
	public bool			canScroll;
	/// <summary>
	/// Laid-out width plus one trailing itemSpacing, used for centring and for the scroll limits.
	/// </summary>
	public float		containerWidth;
	
	// =============================================================================================
	// Private Vars
	// =============================================================================================
	private Vector3 mouseDownPos;
	// Movement
	float lastMouseXPos;
	/// <summary>
	/// Horizontal displacement added each frame while the button is up.
	/// </summary>
	float currentVelocity;
	/// <summary>
	/// Last frame's drag delta; it becomes currentVelocity on release to give the fling.
	/// </summary>
	float throwVelocity;
	bool mousedDownOnItem;
	
	// Settings
	float velocityDamper = 0.9f;
	/// <summary>
	/// True only when the current press started in the tray band (y below −454).
	/// </summary>
	private bool isActiveScroller = false;
	
	/// <summary>
	/// While true, Update returns at once, so no gestures act during the intro tween.
	/// </summary>
	bool isTweening = false;
	int	itemSpacing = 0;
	float currentXPos;

	// =============================================================================================
	// Init Functions
	// =============================================================================================
	void Start () {
		gameInTown = FindObjectOfType(typeof(GameInTown)) as GameInTown;
		mouseDirectionFinder = GetComponent<MouseDirectionFinder_Angle>();
	}
	
	/// <summary>
	/// Needs itemsArray from a previous initNewRound. It destroys every tile and clears gesture
	/// state, but leaves isTweening and the container position unchanged.
	/// </summary>
	public void reset(){
		killScrolling = false;
		for(int i = 0; i < itemsArray.Length; i++){
			InTownItem item = itemsArray[i];
			Destroy(item.gameObject);
		}
		canScroll = false;
		containerWidth = 0;
		mouseDownPos = new Vector3(0,0,0);
		// Movement
		 lastMouseXPos = 0;
		 currentVelocity = 0;
		 throwVelocity = 0;
		isActiveScroller = false;
		mousedDownOnItem = false;
	}

	public void initNewRound(InTownData data){
		currentInTownData = data;

		// The answer list follows gameInTown.currentDifficulty, while the spacing below follows
		// the data's DIFFICULTY.
		switch(gameInTown.currentDifficulty){
		case 1:
			itemNamesArray = currentInTownData.EASY_ANSWERS;
			break;
		case 2:
			itemNamesArray = currentInTownData.HARD_ANSWERS;
			break;
		case 3:
			itemNamesArray = currentInTownData.EXPLORE_ANSWERS;
			break;
		}
		ZUtils.ShuffleString(itemNamesArray);
		
		switch(currentInTownData.DIFFICULTY){
		case 1:
			itemSpacing = 100;
			currentXPos = 100;
			break;
		case 2:
			itemSpacing = 150;
			currentXPos = 150;
			break;
		case 3:
			itemSpacing = 100;
			currentXPos = 100;
			break;
		}
		// Each tile's centre sits half its width past the cursor, then the cursor moves on by the
		// other half plus itemSpacing. Example with spacing 100 and widths 200 and 300: centres at
		// 200 and 550, cursor ends at 800, containerWidth 900.
		itemsArray = new InTownItem[itemNamesArray.Length];
		for(int i = 0; i < itemNamesArray.Length; i++){
			InTownItem itemClone;
			itemClone = Instantiate(inTownItem) as InTownItem;
			itemsArray[i] = itemClone;
			
			itemClone.currentInTownData = currentInTownData;
			itemClone.updateItem(itemNamesArray[i]);
			
			itemClone.transform.parent = scrollContainer.transform; 
			
			currentXPos += itemClone.sprite.GetComponent<Renderer>().bounds.size.x / 2;  
			
			itemClone.transform.localPosition = new Vector3(currentXPos, 157, 0);
			
			currentXPos += itemClone.sprite.GetComponent<Renderer>().bounds.size.x / 2 + itemSpacing;
		}
		
		containerWidth = currentXPos + itemSpacing;
		
		isTweening = true;
		canScroll = false;
		// Starts the container with its right end at the right screen edge; the show sequence then
		// tweens it into place.
		scrollContainer.transform.localPosition = new Vector3(-containerWidth + PMGameData.SCREEN_RESOLUTION.x, 0, -10);
	}
	
	/// <summary>
	/// A tray narrower than the screen is centred: screen/2 − width/2 + spacing/2, e.g. 1024/2 −
	/// 900/2 + 50 = 112. A wider one is left-aligned at 0. The EaseOutBack tween runs for 1 s.
	/// </summary>
	private void tweenUIItemsToStartingPosition(){
		TweenParms parms = new TweenParms();
		if(containerWidth < PMGameData.SCREEN_RESOLUTION.x){
			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseOutBack);
			float calc = PMGameData.SCREEN_RESOLUTION.x * 0.5f - containerWidth * 0.5f + itemSpacing * 0.5f;
			parms.Prop("localPosition", new Vector3(calc, 0, -10));
			parms.OnComplete(handleUIItemsTweenedIntoPosition);
			
			HOTween.To(scrollContainer.transform, 1, parms);
		}else{
			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseOutBack);
			parms.Prop("localPosition", new Vector3(0, 0, -10));
			parms.OnComplete(handleUIItemsTweenedIntoPosition);
			
			HOTween.To(scrollContainer.transform, 1, parms);
		}
	}
	/// <summary>
	/// Tiles only become pressable here, after the intro tween ends.
	/// </summary>
	private void handleUIItemsTweenedIntoPosition(TweenEvent e){
		isTweening = false;
		canScroll = true;
		addListeners();
	}

	/// <summary>
	/// Called after a tile leaves for a building. Only tiles still in the tray are repacked,
	/// starting at 100 with half the spacing between them, and the container is recentred or moved
	/// to 0 over 0.4 s. Scrolling stays off until the tween ends.
	/// </summary>
	public void organizeUI(){
		// Zeroing the velocities stops any fling that would fight the layout tween.
		currentVelocity = 0;
		throwVelocity = 0;
		
		TweenParms parms = new TweenParms();
		canScroll = false;
		currentXPos = 100;
		
		for(int i = 0; i < itemsArray.Length; i++){
			InTownItem itemClone = itemsArray[i];
			if(itemClone.transform.parent.name == "ScrollContainer"){
				currentXPos += itemClone.sprite.GetComponent<Renderer>().bounds.size.x / 2;  
				
				parms = new TweenParms();
				parms.AutoKill(true);
				parms.Ease(EaseType.EaseInOutCubic);
				parms.Prop("localPosition",new Vector3(currentXPos, 157, 0));
				
				HOTween.To(itemClone.transform,0.6f,parms);
				
				currentXPos += itemClone.sprite.GetComponent<Renderer>().bounds.size.x / 2 + itemSpacing * 0.5f;
			}
		}
		
		containerWidth = currentXPos + itemSpacing;

		// Once the tiles fit on screen, scrolling is switched off for the rest of the round.
		if(containerWidth < PMGameData.SCREEN_RESOLUTION.x){
			killScrolling = true;
			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutCubic);
			float calc = PMGameData.SCREEN_RESOLUTION.x * 0.5f - containerWidth * 0.5f + itemSpacing * 0.5f;
			parms.Prop("localPosition", new Vector3(calc, 0, -10));
			parms.OnComplete(handleUIOrganized);
			HOTween.To(scrollContainer.transform, 0.4f, parms);
		}else{
			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutCubic);
			parms.Prop("localPosition", new Vector3(0, 0, -10));
			parms.OnComplete(handleUIOrganized);
			HOTween.To(scrollContainer.transform, 0.4f, parms);
		}
	}
	private void handleUIOrganized(TweenEvent e){
		canScroll = true;
	}

	// =============================================================================================
	// Show / Hide Show
	// =============================================================================================
	public void showUI(){
		// Slides the whole tray to its local origin over 0.5 s, then moves the tiles into their
		// starting position.
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition",new Vector3(0, 0, 0));
		parms.OnComplete(handleUIShowing);
		
		HOTween.To(this.transform,0.5f,parms);
	}
	private void handleUIShowing(TweenEvent e){
		tweenUIItemsToStartingPosition();
	}

	public void hideUI(){
		// Listeners go first so no tile can be grabbed while the tray slides 314 units down.
		removeListeners();
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition",new Vector3(0, -314, 0));
		parms.OnComplete(handleUIHidden);
		
		HOTween.To(this.transform,0.5f,parms);
	}
	private void handleUIHidden(TweenEvent e){
	}

	// =============================================================================================
	// Listeners
	// =============================================================================================
	public void addListeners() {
		for(int i = 0; i < itemsArray.Length; i++){
			InTownItem item = itemsArray[i];
			item.uiItem.OnDownUIItem += HandleOnDownUIItem;
		}
	}
	public void removeListeners() {
		for(int i = 0; i < itemsArray.Length; i++){
			InTownItem item = itemsArray[i];
			item.uiItem.OnDownUIItem -= HandleOnDownUIItem;
		}
	}
	/// <summary>
	/// Detaches one tile only; InTownItem uses it for a tile it has just placed correctly.
	/// </summary>
	public void removeListenersFromItem(InTownItem item) {
		tk2dUIItem item2 = item.GetComponent<tk2dUIItem>();
		item2.OnDownUIItem -= HandleOnDownUIItem;
	}

	// =============================================================================================
	// Event Handlers
	// =============================================================================================
	void HandleOnDownUIItem (tk2dUIItem obj)
	{
		// Marks that the press landed on a tile, which changes the directions requested below, and
		// remembers which tile.
		gameInTown.ResetInactiveTimer();
		mousedDownOnItem = true;
		currentTownItem = obj.GetComponent<InTownItem>();
	}

	// =============================================================================================
	// Update
	// =============================================================================================
	void Update () {		
		if(isTweening){
			return;
		}
		
		Vector3 mousePos	= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// World y −454 splits the screen: presses below belong to the tray, presses above to
		// InTownScroller.
		if(Input.GetMouseButtonDown(0)) {
			isActiveScroller = false;
			if(mousePos.y < -454){
				isActiveScroller = true;
				currentVelocity = 0;
				mouseDownPos = mousePos;
				lastMouseXPos = mousePos.x;
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			// When scrolling is locked, tracking is zeroed so no fling carries over.
			if(!canScroll && killScrolling){
				lastMouseXPos = mousePos.x;
				currentVelocity = 0;
				throwVelocity = 0;
			}
			// Clearing the direction finder makes each new press classify its gesture again.
			mouseDirectionFinder.foundMovementDirection = false;
			mouseDirectionFinder.movementDirection = string.Empty;
			mousedDownOnItem = false;
			if(isActiveScroller && canScroll && !killScrolling){
				currentVelocity = throwVelocity;
			}
		}
		
		if(Input.GetMouseButton(0)) {
			if(isActiveScroller && canScroll){
				if(mouseDirectionFinder.foundMovementDirection){
					// An upward gesture on a tile turns off tray scrolling and hands the drag to
					// the tile; the tile's own return or placement handler turns scrolling back
					// on.
					if(mouseDirectionFinder.movementDirection == "north" && currentTownItem != null){
						canScroll = false;
						currentTownItem.setBankPos();
						currentTownItem.startDragging();
					}else if(canScroll && !killScrolling){
						currentVelocity = 0;
						// The container follows the pointer one-to-one, and the delta is kept as
						// the fling speed.
						throwVelocity = (mousePos.x - lastMouseXPos) * 1f;
						float calc = scrollContainer.transform.localPosition.x - (lastMouseXPos - mousePos.x) * 1f;
						scrollContainer.transform.localPosition = new Vector3(calc, scrollContainer.transform.localPosition.y, scrollContainer.transform.localPosition.z);
						lastMouseXPos = mousePos.x;
					}
				}else{
					// Until a direction is found, the finder is asked to look; the first argument
					// is true only when the press landed on a tile.
					if(mousedDownOnItem){
						mouseDirectionFinder.setFindDirections(true,true,false,true);
					}else{
						mouseDirectionFinder.setFindDirections(false,true,false,true);
					}
				}
			}
			
		}else if(canScroll && !killScrolling){
			// Fling decay: a speed of 10 gives moves of 10, 9, 8.1 and so on, shrinking by 0.9
			// each frame.
			float calc = scrollContainer.transform.localPosition.x + currentVelocity;
			scrollContainer.transform.localPosition = new Vector3(calc, scrollContainer.transform.localPosition.y, scrollContainer.transform.localPosition.z);
			currentVelocity = currentVelocity * velocityDamper;
		}
		// A wide tray is clamped between SCREEN.x − width and 0, e.g. width 2000 on a 1024 screen
		// gives [−976, 0]. A narrow tray is pinned to the centred position.
		if(canScroll){
			float calc = scrollContainer.transform.localPosition.x;
			if(containerWidth >= PMGameData.SCREEN_RESOLUTION.x){
				if(calc >= 0){
					calc = 0;
				}
				if(calc <= -containerWidth + PMGameData.SCREEN_RESOLUTION.x){
					calc = -containerWidth + PMGameData.SCREEN_RESOLUTION.x;
				}
			}else{
				calc = PMGameData.SCREEN_RESOLUTION.x * 0.5f - containerWidth * 0.5f + itemSpacing * 0.5f;
			}
			scrollContainer.transform.localPosition = new Vector3(calc, scrollContainer.transform.localPosition.y, scrollContainer.transform.localPosition.z);
		}
	}
}
