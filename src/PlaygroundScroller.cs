/*
 * Drives the horizontally scrolling playground strip and the twelve PlaygroundItem objects on it.
 * Start gathers the items into itemsArray, which reset, initNewRound, the listener methods and
 * isSomethingGoingOn all loop over, so Start must run first. initNewRound picks the answer item
 * from the round's ITEM_LOCATION and, in explore rounds, spreads animals over shuffled locations.
 * startScrolling and stopScrolling gate Update, which drags the strip with the mouse, lets it
 * coast after release and clamps its x position.
 */
using UnityEngine;
using Holoville.HOTween;

public class PlaygroundScroller : MonoBehaviour {
	public MouseDirectionFinder mouseDirectionFinder;
	public PlaygroundData currentPlaygroundData;
	public PlaygroundItem bushes;
	public PlaygroundItem bridge;
	public PlaygroundItem treeLeft;
	public PlaygroundItem slide;
	public PlaygroundItem rocks;
	public PlaygroundItem picnicBasket;
	public PlaygroundItem boat;
	public PlaygroundItem treeRightTop;
	public PlaygroundItem treeRightBottom;
	public PlaygroundItem playhouse;
	public PlaygroundItem sandbox;
	public PlaygroundItem bench;
	private PlaygroundItem[] itemsArray;
	public PlaygroundItem answerItem;
	/// <summary>
	/// Starts true, so Update does nothing until startScrolling runs.
	/// </summary>
	public bool scrollingIsPaused = true;
	public bool canScroll;
	private bool handledDirection = false;
	public bool stuckToMouse = false;
	public bool isScrolling = false;
	private Vector3 mouseDownPos;
	private float lastMouseXPos;
	private float currentVelocity;
	private float throwVelocity;
	public string[] playgroundAnimalNames = new string[] { "playground_frog", "playground_bird", "playground_penguin", "playground_rabbit" };
	/// <summary>
	/// Index into playgroundAnimalNames. reset leaves it alone, so the animal sequence carries on
	/// from one explore round into the next.
	/// </summary>
	public int playgroundAnimalCount = 0;
	
	private void Start () {
		itemsArray = new PlaygroundItem[] { bushes, bridge, treeLeft, slide, rocks, picnicBasket, boat, treeRightTop, treeRightBottom, playhouse, sandbox, bench };
		mouseDirectionFinder = GetComponent<MouseDirectionFinder>();
		mouseDirectionFinder.setFindDirections(true, true, true, true);
		// Passes the animal names through ZUtils.ShuffleString once per Start; explore rounds then
		// hand them out in that order.
		ZUtils.ShuffleString(playgroundAnimalNames);
	}
	
	public void reset () {
		scrollingIsPaused = true;
		removeListeners();
		answerItem = null;
		for (int i = 0; i < itemsArray.Length; i++) { 
			PlaygroundItem playgroundItem = itemsArray[i];
			playgroundItem.reset();
		}
	}
	
	
	/// <summary>
	/// Tweens the strip's localPosition to (itemPos, 0, 0) over 1.25 seconds with a cubic ease in
	/// and out. y and z are set to zero rather than kept, and the tween is removed once it
	/// finishes.
	/// </summary>
	public void tweenToLocationPosition (float itemPos) {
		TweenParms tweenPathsParms = new TweenParms();
		tweenPathsParms.AutoKill(true);
		tweenPathsParms.Ease(EaseType.EaseInOutCubic);
		tweenPathsParms.Prop("localPosition", new Vector3(itemPos, 0f, 0f));
		tweenPathsParms.OnComplete(tweenedToItemLocationComplete);
		HOTween.To( transform, 1.25f, tweenPathsParms);
	}
	
	
	private void tweenedToItemLocationComplete (TweenEvent e) {
	}
	
	public bool isSomethingGoingOn () {
		bool result = false;
		for (int i = 0; i < itemsArray.Length; i++) {
			PlaygroundItem playgroundItem = itemsArray[i];
			// Checks every item without stopping at the first busy one. The animal field is read
			// with no null check, so every item needs an animal assigned.
			if (playgroundItem.currentCharacter != null && playgroundItem.currentCharacter.isDoingSomething == true) {
				result = true;
			}
			if (playgroundItem.animal.isDoingSomething == true) {
				result = true;
			}
		}
		return result;
	}
	
	
	public void initNewRound (PlaygroundData data) {
		currentPlaygroundData = data ;
		switch (currentPlaygroundData.ITEM_LOCATION) {
			case "bushes":
				answerItem = bushes;
				break;
			case "bridge":
				answerItem = bridge;
				break;
			case "tree_left":
				answerItem = treeLeft;
				break;
			case "slide":
				answerItem = slide;
				break;
			case "rocks":
				answerItem = rocks;
				break;
			case "picnic_basket":
				answerItem = picnicBasket;
				break;
			case "boat":
				answerItem = boat;
				break;
			case "tree_right_top":
				answerItem = treeRightTop;
				break;
			case "tree_right_bottom":
				answerItem = treeRightBottom;
				break;
			case "playhouse":
				answerItem = playhouse;
				break;
			case "sandbox":
				answerItem = sandbox;
				break;
			case "bench":
				answerItem = bench;
				break;
		}
		
		scrollingIsPaused = true;
		
		// explore mode
		if (currentPlaygroundData.DIFFICULTY == 3) {
			GamePlayground gameScript = (GamePlayground)FindObjectOfType(typeof(GamePlayground));
			string[] animalLocArray = new string[] { "bushes", "bridge", "tree_left", "slide", "rocks", "picnic_basket", "boat", "tree_right_top", "tree_right_bottom", "playhouse", "sandbox", "bench" };
			ZUtils.ShuffleString(animalLocArray);
			
			for (int i = 0; i < itemsArray.Length; i++) { 
				PlaygroundItem playgroundItem = itemsArray[i];
				playgroundItem.initNewRound(currentPlaygroundData);
				
				
				// Matches on the item's GameObject name, so the item names must equal these
				// location strings. The first six of the twelve shuffled locations get an animal.
				if (playgroundItem.name == animalLocArray[0] || playgroundItem.name == animalLocArray[1] || playgroundItem.name == animalLocArray[2] || playgroundItem.name == animalLocArray[3] || playgroundItem.name == animalLocArray[4] || playgroundItem.name == animalLocArray[5]) {
					playgroundItem.hasAnimal = true;
				}
				
				if (playgroundItem.hasAnimal) { 
					// Sprites cycle through the four names: with the counter at 0 and six animals,
					// the items get indices 0, 1, 2, 3, 0, 1 and the counter ends at 2.
					playgroundItem.animal.currentAnimalSprite = playgroundAnimalNames[playgroundAnimalCount];
					playgroundAnimalCount++;
					if (playgroundAnimalCount >= playgroundAnimalNames.Length) {
						playgroundAnimalCount = 0;
					}
				}
			}
		}
		
		// Runs in every mode: the answer item loses any animal and is initialised last, so in
		// explore rounds it is initialised twice and may already have used up a sprite index. If
		// ITEM_LOCATION matched no case, answerItem keeps its previous value, which is null after
		// reset, and this line throws NullReferenceException.
		answerItem.hasAnimal = false;
		answerItem.initNewRound(currentPlaygroundData);
	}

	public void addListeners () {
		for (int i = 0; i < itemsArray.Length; i++) { 
			itemsArray[i].addListeners();
		}
	}
	
	public void removeListeners () {
		for (int i = 0; i < itemsArray.Length; i++) {
			itemsArray[i].removeListeners();
		}
	}
		
	public void startScrolling () {
		scrollingIsPaused = false;
		canScroll = true;
	}
	
	public void stopScrolling () {
		scrollingIsPaused = true;
		canScroll = false;
	}
	
	private void resetSelectedItems () {
		for (int i = 0; i < itemsArray.Length; i++) {
			itemsArray[i].isSelectedItem = false;
		}
	}
	
	private void Update () {
		if (scrollingIsPaused) {
			return;
		}
		
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		// A new press clears the item selection and zeroes both velocities, so a fresh drag never
		// inherits the previous throw.
		if (Input.GetMouseButtonDown(0)) {
			resetSelectedItems();
			
			handledDirection = false;
			currentVelocity = 0f;
			throwVelocity = 0f;
			lastMouseXPos = mousePos.x;
		}
		
		// On release, the last frame's drag delta becomes the coasting speed.
		if (Input.GetMouseButtonUp(0)) {
			currentVelocity = throwVelocity;
		}
		
		// Until a direction is found, the anchor follows the mouse every frame, so motion made
		// before the drag is recognised is not applied later as a jump.
		if (!handledDirection) {
			lastMouseXPos = mousePos.x;
		}
		
		// canScroll is recomputed every frame from foundMovementDirection, which overrides the
		// value set by startScrolling or stopScrolling. Coasting continues only on frames where it
		// stays true.
		if (mouseDirectionFinder.foundMovementDirection) {
			handledDirection = true;
			canScroll = true;
		
		} else {
			canScroll = false;
		}
		
		if (canScroll) {
			if (Input.GetMouseButtonUp(0)) {
				
				currentVelocity = throwVelocity;
			}
			
			if (Input.GetMouseButton(0)) {
				// Dragging moves the strip by the frame's x delta. With the last x at 100 and the
				// mouse at 130, the strip moves +30 and throwVelocity becomes 30.
				throwVelocity = (mousePos.x - lastMouseXPos) * 1f;
				float newPosX = transform.localPosition.x  - (lastMouseXPos - mousePos.x) * 1f;
				transform.localPosition = new Vector3(newPosX, transform.localPosition.y, transform.localPosition.z);
				lastMouseXPos = mousePos.x;	
			
			} else {
				float newPosX = transform.localPosition.x  + currentVelocity;
				transform.localPosition = new Vector3(newPosX, transform.localPosition.y, transform.localPosition.z);
				// After each coasting step, the velocity is multiplied by
				// PMGameData.THROW_VELOCITY_DAMPER.
				currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
			}
			
			float newPosX2 = transform.localPosition.x;
			
			// left
			if (newPosX2 >= 0) {
				newPosX2 = 0;
			}
			
			// right
			if (newPosX2 <= -11030 + PMGameData.SCREEN_RESOLUTION.x) {
				newPosX2 = -11030 + PMGameData.SCREEN_RESOLUTION.x;
			}
			
			// Writes the clamped x back and forces y and z to zero.
			transform.localPosition = new Vector3(newPosX2, 0f, 0f);
		}
	}
}
