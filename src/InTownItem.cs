/*
 * Makes one answer tile that the player drags from the bottom tray onto a building in the town.
 * InTownItemUI clones the tile, calls updateItem, and calls setBankPos and startDragging once a
 * drag turns upward. While the tile follows the mouse, the trigger callbacks keep currentBuilding
 * pointed at the building under it. On release, checkCollision either sends the tile back to the
 * tray with a negative voice-over, or parents it to the matching building and tweens it into the
 * answer spot. The completion handlers clear the shared itemUI.currentTownItem and canScroll
 * state, and play the round-end voice-over once every building is fixed.
 */
using UnityEngine;
using Holoville.HOTween;

public class InTownItem : MonoBehaviour {

	// =============================================================================================
	// Unityisms
	// =============================================================================================
	private GameInTown gameInTown;
	
	// =============================================================================================
	// Public Vars
	// =============================================================================================
	public InTownData currentInTownData;
	/// <summary>
	/// Set by updateItem from the components on the same GameObject.
	/// </summary>
	public tk2dUIItem uiItem;
	public tk2dSprite sprite;
	public BoxCollider2D boxCollider;
	/// <summary>
	/// Local position inside the scroll container, taken when a drag starts, so a wrong drop can
	/// tween back to the same slot.
	/// </summary>
	public Vector3 bankPos;
	/// <summary>
	/// While true, Update moves the tile with the cursor each frame.
	/// </summary>
	public bool stuckToMouse;
	/// <summary>
	/// Offset from the cursor to the tile, kept so the grab point stays under the pointer; only x
	/// and y are used by Update.
	/// </summary>
	private Vector3 mousePosOffset;
	/// <summary>
	/// Building whose trigger the tile overlaps, or null; it decides the outcome of a drop.
	/// </summary>
	public InTownBuilding currentBuilding;
	public Color currentColor;
	public Color letterUIColor;

	// Use this for initialization
	void Start () {

	}
	
	// =============================================================================================
	// Public Functions
	// =============================================================================================
	public void updateItem(string spriteName){
		// The lookup happens here and not in Start, because InTownItemUI calls updateItem right
		// after Instantiate, before Start would run.
		gameInTown = FindObjectOfType(typeof(GameInTown)) as GameInTown;
		
		// The GameObject name becomes the sprite name, which checkCollision compares with the
		// building's sign and letter names and getExploreEndVOName switches on.
		name = spriteName;
		uiItem = GetComponent<tk2dUIItem>();
		sprite = GetComponent<tk2dSprite>();
		sprite.SetSprite(spriteName);
		boxCollider = GetComponent<BoxCollider2D>();
		// The collider is sized to the rendered bounds so the trigger area matches whichever
		// sprite was set.
		boxCollider.size = sprite.GetComponent<Renderer>().bounds.size;
		
		// Hard rounds (DIFFICULTY 2) tint the tile with letterUIColor.
		if(currentInTownData.DIFFICULTY == 2){
			sprite.color = letterUIColor;
		}
	}

	public void setBankPos(){
		bankPos = transform.localPosition;
	}

	public void startDragging(){
		Vector3 currentPos = transform.localPosition;
		Vector3 mousePos	= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Example: tile at x 300 and cursor at x 280 give offset 20, so the tile stays 20 units
		// right of the cursor while dragged.
		mousePosOffset = new Vector3(currentPos.x - mousePos.x, currentPos.y - mousePos.y, -2);

		stuckToMouse = true;
	}

	/// <summary>
	/// The tile is still a child of the scroll container here, so bankPos is in the right space;
	/// the tween takes 0.25 s.
	/// </summary>
	public void returnToBankPos(){
		gameInTown.ResetInactiveTimer();
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition",bankPos);
		parms.OnComplete(handleItemReturnedToBank);
		
		HOTween.To(transform,0.25f,parms);
	}
	/// <summary>
	/// Re-enables tray scrolling, which InTownItemUI turned off when the drag began, and forgets
	/// the building.
	/// </summary>
	private void handleItemReturnedToBank(TweenEvent e){
		gameInTown.itemUI.canScroll = true;
		gameInTown.itemUI.currentTownItem = null;
		currentBuilding = null;
	}

	public void moveToAnswerPos(){
		gameInTown.ResetInactiveTimer();
		// signFixed is set before the tween so later drops on this building count as wrong even
		// mid-animation.
		currentBuilding.signFixed = true;
		// Reparenting makes the target positions below building-local, and takes the tile out of
		// organizeUI's layout, which only lays out children of "ScrollContainer".
		transform.parent = currentBuilding.transform;

		TweenParms parms = new TweenParms();
		// Difficulty 1 slides onto the sign. Difficulty 2 matches the letter's position, scale and
		// colour, and only the colour tween carries the completion handler. Difficulty 3 hides the
		// building's sign and takes its place.
		switch(gameInTown.currentDifficulty){
		case 1:
			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutCubic);
			parms.Prop("localPosition",currentBuilding.sign.transform.localPosition);
			parms.OnComplete(handleItemMovedToAnswerPos);
			
			HOTween.To(transform,0.25f,parms);
			break;
		case 2:			
			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutCubic);
			parms.Prop("localPosition",currentBuilding.letter.transform.localPosition);
			parms.Prop("localScale",currentBuilding.letter.transform.localScale);
			
			HOTween.To(transform,0.25f,parms);

			tk2dSprite currentLetterSprite = currentBuilding.letter.GetComponent<tk2dSprite>();
			Color colorA = currentLetterSprite.color;

			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutCubic);
			parms.Prop("color",colorA);
			parms.OnComplete(handleItemMovedToAnswerPos);
			
			HOTween.To(sprite,0.25f,parms);
			break;
		case 3:			
			currentBuilding.sign.gameObject.SetActive(false);

			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutCubic);
			parms.Prop("localPosition",currentBuilding.sign.transform.localPosition);
			parms.OnComplete(handleItemMovedToAnswerPos);

			HOTween.To(transform,0.25f,parms);
			break;
		}
		// Closes the gap left in the tray while the tile flies to the building.
		gameInTown.itemUI.organizeUI();
	}
	/// <summary>
	/// When every building is fixed, round-end audio goes through gameInTown after 0.1 s. Otherwise
	/// a voice-over is played with the current language code appended, and tray scrolling is turned
	/// back on.
	/// </summary>
	private void handleItemMovedToAnswerPos(TweenEvent e){
		gameInTown.itemUI.currentTownItem = null;
		if(gameInTown.townScroller.allBuildingsHaveFixedSigns()){
			if(gameInTown.currentDifficulty == 1 || gameInTown.currentDifficulty == 2){
				gameInTown.PlayRoundEndVO(currentBuilding.roundEndVo, 0.1f);
			}
			if(gameInTown.currentDifficulty == 3){
				gameInTown.PlayRoundEndVO(getExploreEndVOName(), 0.1f);
			}
		}else{
			if(gameInTown.currentDifficulty == 1 || gameInTown.currentDifficulty == 2){
				SoundManager.PlayVoiceOver(currentBuilding.roundEndVo + PMGameData.CURRENT_LANGAUGE, gameInTown.GetCurrentSoundManagerID(), 0.0f, false, false);
			}
			if(gameInTown.currentDifficulty == 3){
				SoundManager.PlayVoiceOver(getExploreEndVOName() + PMGameData.CURRENT_LANGAUGE, gameInTown.GetCurrentSoundManagerID(), 0.0f, false, false);
			}
			
			gameInTown.itemUI.canScroll = true;
		}
	}
	/// <summary>
	/// Maps the tile's sprite name to a voice-over name prefix for explore rounds; the caller
	/// appends the language code.
	/// </summary>
	private string getExploreEndVOName(){
		string returnValue = string.Empty;
		
		switch(name){
		case "in_town_sign_groceries":
			returnValue = "in_town_386_";
			break;
		case "in_town_sign_post_office":
			returnValue = "in_town_387_";
			break;
		case "in_town_sign_hospital":
			returnValue = "in_town_388_";
			break;
		case "in_town_sign_bank":
			returnValue = "in_town_407_";
			break;
		case "in_town_sign_library":
			returnValue = "in_town_390_";
			break;
		case "in_town_sign_toy_store":
			returnValue = "in_town_391_";
			break;
		case "in_town_sign_bus_stop":
			returnValue = "in_town_403_";
			break;
		case "in_town_sign_fire_station":
			returnValue = "in_town_406_";
			break;
		case "in_town_sign_gas_station":
			returnValue = "in_town_402_";
			break;
		case "in_town_sign_ice_cream":
			returnValue = "in_town_404_";
			break;
		case "in_town_sign_laundromat":
			returnValue = "in_town_408_";
			break;
		case "in_town_sign_school":
			returnValue = "in_town_405_";
			break;
		}
		return returnValue;
	}

	// =============================================================================================
	// Private Functions
	// =============================================================================================
	void OnTriggerStay2D (Collider2D collider) {
		// Runs every physics step while overlapping, so only the twelve listed building colliders
		// are recorded; any other collider leaves currentBuilding unchanged.
		string colliderName = collider.name;
		if(
			(
				colliderName == "GroceryStore" ||
				colliderName == "Library" ||
				colliderName == "ToyStore" ||
				colliderName == "Hospital" ||
				colliderName == "BusStop" ||
				colliderName == "IceCreamTruck" ||
				colliderName == "PostOffice" ||
				colliderName == "Bank" ||
				colliderName == "Laundromat" ||
				colliderName == "FireStation" ||
				colliderName == "School" ||
				colliderName == "GasStation"
			)
		){
			currentBuilding = collider.GetComponent<InTownBuilding>();
		}
	}
	/// <summary>
	/// Clears the building only when the collider being left is that same building, so leaving an
	/// unrelated collider keeps the target.
	/// </summary>
	private void OnTriggerExit2D (Collider2D collider) {
		string colliderName = collider.name;
		if(currentBuilding != null){
			if(colliderName == currentBuilding.name){
				currentBuilding = null;
			}
		}
	}
	
	/// <summary>
	/// Called once on mouse release. A name matching the building's sign or letter on an unfixed
	/// building is correct. A matching name on a fixed building, or a different name, is wrong. No
	/// building at all just returns the tile without a penalty.
	/// </summary>
	private void checkCollision(){
		if(currentBuilding != null){
			print("checkCollision: " + name);
			if(name == currentBuilding.originalSignName || name == currentBuilding.originalSignLetter){
				if(!currentBuilding.signFixed){
					// The placed tile stops listening for presses so it cannot be picked up again
					// from the building.
					gameInTown.itemUI.removeListenersFromItem(this);
					if(gameInTown.townScroller.allBuildingsHaveFixedSigns()){
						gameInTown.itemUI.removeListeners();
					}
					moveToAnswerPos();
				}else{
					returnToBankPos();
					gameInTown.PlayNegativeVO();
					gameInTown.userAnsweredWrong = true;
				}
			}else{
				returnToBankPos();
				gameInTown.PlayNegativeVO();
				gameInTown.userAnsweredWrong = true;
			}
		}else{
			returnToBankPos();
		}
	}
	
	// =============================================================================================
	// Update
	// =============================================================================================
	void Update () {
		// Keeps the tile's own z while following the cursor; releasing the left button ends the
		// drag and resolves the drop.
		if(stuckToMouse){
			Vector3 mousePos;
			mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.localPosition = new Vector3(mousePos.x + mousePosOffset.x, mousePos.y + mousePosOffset.y, transform.localPosition.z);	
			if(Input.GetMouseButtonUp(0)){
				stuckToMouse = false;
				checkCollision();
			}
		}
	}
}
