/*
 * A draggable food item for a plate-matching round. Each round it takes a food name from the round
 * data and uses it to set a sprite, a copied hit outline and an offset for where it sits on a
 * plate. While the item is being dragged, trigger events with plates record which free plate it is
 * over. On release, the food name is checked against the answer list for the current language. A
 * match tweens the item onto that plate; a miss or a drop away from any plate tweens it back to
 * its start. GameRestaurant holds the shared state: the single grabbed item, the table and its
 * plates, and the round-end flow.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class RestaurantFood : MonoBehaviour 
{
	/// <summary>
	/// Set only by initNewRound through FindObjectOfType; the grab, release and tween handlers all
	/// read it, so a round must be set up before any of them run.
	/// </summary>
	private GameRestaurant gameRestaurant;	
	public RestaurantData currentRestaurantData;
	
	private tk2dSprite sprite;
	
	/// <summary>
	/// Fetched again in addListeners and set to null by reset; Update reads its Touch position
	/// while dragging.
	/// </summary>
	public tk2dUIItem uiItem;
	/// <summary>
	/// The trigger collider added to this object in each round, copied from the chosen template;
	/// reset destroys it so a later round does not stack a second one.
	/// </summary>
	public PolygonCollider2D poly;
	
	public TapAudioBtn tapAudioBtn;

	/// <summary>
	/// The template picked by food name in initNewRound; its PolygonCollider2D is copied and its
	/// local y shifts the start position.
	/// </summary>
	private GameObject currentColliderObject;

	/// <summary>
	/// Template objects, one per food name; only their PolygonCollider2D and their localPosition.y
	/// are read.
	/// </summary>
	public GameObject colliderApple;
	public GameObject colliderBanana;
	public GameObject colliderCake;
	public GameObject colliderChiliPeppers;
	public GameObject colliderChips;
	public GameObject colliderCookies;
	public GameObject colliderDonut;
	public GameObject colliderFrenchFries;
	public GameObject colliderGrapes;
	public GameObject colliderHotDog;
	public GameObject colliderHotSauce;
	public GameObject colliderIceCreamCone;
	public GameObject colliderPopsicle;
	public GameObject colliderJuice;
	public GameObject colliderLemon;
	public GameObject colliderLemonade;
	public GameObject colliderNoodles;
	public GameObject colliderOrange;
	public GameObject colliderPear;
	public GameObject colliderPeas;
	public GameObject colliderPickle;
	public GameObject colliderPieLarge;
	public GameObject colliderPieMedium;
	public GameObject colliderPieSmall;
	public GameObject colliderPineapple;
	public GameObject colliderPopcorn;
	public GameObject colliderRaspberries;
	public GameObject colliderSalad;
	public GameObject colliderSoup;
	public GameObject colliderTea;
	public GameObject colliderTomatoes;
	public GameObject colliderWatermelon;

	/// <summary>
	/// Index into ROUND_FOODS; initNewRound and checkCurrentPlate read it directly, so it must be
	/// set to a valid slot before a round starts.
	/// </summary>
	public int positionIndex = -1;
	
	/// <summary>
	/// Start positions for the three slots; getStartingPos picks one by the GameObject's name.
	/// </summary>
	private Vector3 posStartLeft = new Vector3(-545, 225, -2);
	private Vector3 posStartCenter = new Vector3(0, 225, -2);
	private Vector3 posStartRight = new Vector3(545, 225, -2);
	private Vector3 currentPosOffset = new Vector3(0, 0, 0);
	private Vector3 posOffsetLeft = new Vector3(0, 0, 0);
	private Vector3 posOffsetCenter = new Vector3(0, 0, 0);
	private Vector3 posOffsetRight = new Vector3(0, 0, 0);
	
	/// <summary>
	/// Targets for the placement tween. The item is parented to the plate first, so these are
	/// relative to the plate's transform.
	/// </summary>
	private Vector3 platePosApple = new Vector3(0, 94, -1);
	private Vector3 platePosBanana = new Vector3(0, 54, -1);
	private Vector3 platePosCake = new Vector3(0, 127, -1);
	private Vector3 platePosChiliPeppers = new Vector3(0, 50, -1);
	private Vector3 platePosChips = new Vector3(0, 62, -1);
	private Vector3 platePosCookies = new Vector3(0, 36, -1);
	private Vector3 platePosDonut = new Vector3(0, 82, -1);
	private Vector3 platePosFrenchFries = new Vector3(0, 100, -1);
	private Vector3 platePosGrapes = new Vector3(0, 105, -1);
	private Vector3 platePosHotDog = new Vector3(0, 45, -1);
	private Vector3 platePosHotSauce = new Vector3(0, 175, -1);
	private Vector3 platePosIceCreamCone = new Vector3(0, 150, -1);
	private Vector3 platePosPopsicle = new Vector3(0, 40, -1);
	private Vector3 platePosJuice = new Vector3(-38, 187, -1);
	private Vector3 platePosLemon = new Vector3(0, 52, -1);
	private Vector3 platePosLemonade = new Vector3(-42, 175, -1);
	private Vector3 platePosNoodles = new Vector3(0, 12, -1);
	private Vector3 platePosOrange = new Vector3(0, 75, -1);
	private Vector3 platePosPear = new Vector3(0, 108, -1);
	private Vector3 platePosPeas = new Vector3(0, 135, -1);
	private Vector3 platePosPickle = new Vector3(0, 52, -1);
	private Vector3 platePosPieSmall = new Vector3(0, 68, -1);
	private Vector3 platePosPieMedium = new Vector3(-18, 103, -1);
	private Vector3 platePosPieLarge = new Vector3(-58, 227, -1);
	private Vector3 platePosPineapple = new Vector3(0, 235, -1);
	private Vector3 platePosPopcorn = new Vector3(10, 122, -1);
	private Vector3 platePosRaspberries = new Vector3(6, 52, -1);
	private Vector3 platePosSalad = new Vector3(0, 116, -1);
	private Vector3 platePosSoup = new Vector3(22, 112, -1);
	private Vector3 platePosTea = new Vector3(36, 160, -1);
	private Vector3 platePosTomato = new Vector3(0, 64, -1);
	private Vector3 platePosWatermelon = new Vector3(0, 65, -1);

	/// <summary>
	/// Copied from one of the platePos fields in initNewRound and used as the placement tween
	/// target.
	/// </summary>
	public Vector3 currentPlatePos;
	/// <summary>
	/// True from touch-down until mouse release; it gates the following in Update and all three
	/// trigger handlers.
	/// </summary>
	public bool stuckToMouse = false;

	/// <summary>
	/// Gap between the item and the touch point at grab time, so the item keeps its grip point
	/// instead of jumping under the finger.
	/// </summary>
	private Vector3 mousePosOffset;
	
	/// <summary>
	/// The empty, non-busy plate the dragged item overlaps; when it is null, release sends the item
	/// home.
	/// </summary>
	public RestaurantPlate currentPlate = null;

	private static Dictionary<string,int> ex,ey;

	// Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// Any name other than the three slot names gives (0,0,0) before the collider offset is added.
	/// Example: FoodCenter with a template at local y 30 gives (0, 255, -2).
	/// </summary>
	public Vector3 getStartingPos() {

		Vector3 posReturn = new Vector3(0, 0, 0);
		switch (gameObject.name) 
		{
			case "FoodLeft":
				posReturn = posStartLeft;
				break;
			
			case "FoodCenter":
				posReturn = posStartCenter;
				break;
			
			case "FoodRight":
				posReturn = posStartRight;
			break;
		}

		// Account for the food item's collider localPosition.y offset.
		if (currentColliderObject) {
			posReturn = new Vector3(posReturn.x, posReturn.y + currentColliderObject.gameObject.transform.localPosition.y, posReturn.z);
		}
		return posReturn;
	}
	
	
	/// <summary>
	/// Fetches uiItem again because reset clears it. Calling this twice without removeListeners
	/// would subscribe the handler twice.
	/// </summary>
	public void addListeners() {		
		uiItem = GetComponent<tk2dUIItem>();		
		uiItem.OnDownUIItem += HandleOnDownUIItem;
	}

	public void removeListeners() {
		// Lets reset and checkCurrentPlate run even if no listener was ever added.
		if (uiItem != null) {
			uiItem.OnDownUIItem -= HandleOnDownUIItem;
		}
	}
	
	/// <summary>
	/// Only the first item touched takes the grab lock; a touch on another item while one is held
	/// returns early. The stale plate is cleared so an earlier drag's target can't be reused.
	/// </summary>
	private void HandleOnDownUIItem (tk2dUIItem obj) {
		if (gameRestaurant.currentlyGrabbedItem == null) {
			gameRestaurant.currentlyGrabbedItem = this;
		} else {
			return;
		}
		gameRestaurant.ResetInactiveTimer();
		
		Vector3 posCurrentItem =  transform.localPosition;
		Vector3 posCenter = Camera.main.ScreenToWorldPoint(obj.Touch.position);
		
		// Only x and y are used later; Update keeps the transform's own z.
		mousePosOffset = new Vector3(posCurrentItem.x - posCenter.x, posCurrentItem.y - posCenter.y, -2);
		
		stuckToMouse = true;
		
		currentPlate = null;
	}

	/// <summary>
	/// Order matters here. currentColliderObject is cleared before getStartingPos runs, so the
	/// start position comes back without the collider's y offset.
	/// </summary>
	public void reset() {
		removeListeners();

		if (poly != null) {
			Destroy(poly);
		}

		gameObject.SetActive(false);
		
		currentPlate = null;
		currentPosOffset = new Vector3(0, 0, 0);
		currentColliderObject = null;

		transform.localPosition = getStartingPos();

		uiItem = null;
	}

	/// <summary>
	/// A food name of "none" hides this slot and skips everything else, including listeners.
	/// Otherwise the sprite is "restaurant_food_" plus the name, and the tap VO defaults to the
	/// name.
	/// </summary>
	public void initNewRound(RestaurantData data) {
		currentRestaurantData = data;
		gameRestaurant = FindObjectOfType(typeof(GameRestaurant)) as GameRestaurant;

		// Set the sprite for the food item.
		string foodSpriteName = currentRestaurantData.ROUND_FOODS[positionIndex];
		
		
		if(foodSpriteName == "none")
		{
			gameObject.SetActive(false);
		}
		else
		{
		
		sprite = GetComponent<tk2dSprite>();
		sprite.SetSprite("restaurant_food_" + foodSpriteName);

		// Set it active.
		gameObject.SetActive(true);		
		tapAudioBtn.VOString = foodSpriteName;


		// Each case pairs a name with its template and plate offset. Pies override the VO to "pie"
		// and tomatoes to "tomato". The collider copy below relies on one case having matched.
		switch (foodSpriteName) {
			case "apple":
					currentColliderObject = colliderApple;

				currentPlatePos = platePosApple;
				
				break;
			
			case "banana":
					currentColliderObject = colliderBanana;
				
				currentPlatePos = platePosBanana;

				break;

			case "cake":
					currentColliderObject = colliderCake;
				
				currentPlatePos = platePosCake;

				break;

			case "chili_peppers":
					currentColliderObject = colliderChiliPeppers;
				
				currentPlatePos = platePosChiliPeppers;

				break;

			case "chips":
					currentColliderObject = colliderChips;
				
				currentPlatePos = platePosChips;

				break;

			case "cookies":
					currentColliderObject = colliderCookies;
				
				currentPlatePos = platePosCookies;

				break;

			case "donut":
					currentColliderObject = colliderDonut;
				
				currentPlatePos = platePosDonut;

				break;

			case "french_fries":
					currentColliderObject = colliderFrenchFries;
				
				currentPlatePos = platePosFrenchFries;

				break;

			case "grapes":
					currentColliderObject = colliderGrapes;
				
				currentPlatePos = platePosGrapes;

				break;

			case "hot_dog":
					currentColliderObject = colliderHotDog;
				
				currentPlatePos = platePosHotDog;

				break;

			case "hot_sauce":
					currentColliderObject = colliderHotSauce;
				
				currentPlatePos = platePosHotSauce;

				break;

			case "ice_cream_cone":
					currentColliderObject = colliderIceCreamCone;
				
				currentPlatePos = platePosIceCreamCone;

				break;

			case "popsicle":
					currentColliderObject = colliderPopsicle;
				
				currentPlatePos = platePosPopsicle;

				break;

			case "juice":
					currentColliderObject = colliderJuice;
				
				currentPlatePos = platePosJuice;

				break;

			case "lemon":
					currentColliderObject = colliderLemon;
				
				currentPlatePos = platePosLemon;

				break;

			case "lemonade":
					currentColliderObject = colliderLemonade;
				
				currentPlatePos = platePosLemonade;

				break;

			case "noodles":
					currentColliderObject = colliderNoodles;
				
				currentPlatePos = platePosNoodles;

				break;

			case "orange":
					currentColliderObject = colliderOrange;
				
				currentPlatePos = platePosOrange;

				break;

			case "pear":
					currentColliderObject = colliderPear;
				
				currentPlatePos = platePosPear;

				break;

			case "peas":
					currentColliderObject = colliderPeas;
				
				currentPlatePos = platePosPeas;

				break;

			case "pickle":
					currentColliderObject = colliderPickle;
				
				currentPlatePos = platePosPickle;

				break;

			case "pie_large":
					currentColliderObject = colliderPieLarge;
				
				currentPlatePos = platePosPieLarge;
				tapAudioBtn.VOString = "pie";

				break;

			case "pie_medium":
					currentColliderObject = colliderPieMedium;
				
				currentPlatePos = platePosPieMedium;
				tapAudioBtn.VOString = "pie";

				break;

			case "pie_small":
					currentColliderObject = colliderPieSmall;
				
				currentPlatePos = platePosPieSmall;
				tapAudioBtn.VOString = "pie";
				break;

			case "pineapple":
					currentColliderObject = colliderPineapple;
				
				currentPlatePos = platePosPineapple;

				break;

			case "popcorn":
					currentColliderObject = colliderPopcorn;
				
				currentPlatePos = platePosPopcorn;

				break;

			case "raspberries":
					currentColliderObject = colliderRaspberries;
				
				currentPlatePos = platePosRaspberries;

				break;

			case "salad":
					currentColliderObject = colliderSalad;
				
				currentPlatePos = platePosSalad;

				break;

			case "soup":
					currentColliderObject = colliderSoup;
				
				currentPlatePos = platePosSoup;

				break;

			case "tea":
					currentColliderObject = colliderTea;
				
				currentPlatePos = platePosTea;

				break;

			case "tomatoes":
					currentColliderObject = colliderTomatoes;
				
				currentPlatePos = platePosTomato;
				tapAudioBtn.VOString = "tomato";

				break;

			case "watermelon":
					currentColliderObject = colliderWatermelon;
				
				currentPlatePos = platePosWatermelon;

				break;



			
		}

			// Copies the template outline onto a new trigger collider, so plate overlaps raise
			// trigger events as the item is dragged.
			PolygonCollider2D polyReference = currentColliderObject.GetComponent<PolygonCollider2D>();
			poly = gameObject.AddComponent<PolygonCollider2D>();
			poly.isTrigger = true;
			poly.pathCount = polyReference.pathCount;
			poly.points = polyReference.points;
		
		
		
		// Set the food item to its starting position.
		if (currentColliderObject) {
			transform.localPosition = getStartingPos();
		}

				
		// Listeners go on last, once the item is visible and has its collider.
		addListeners();
		}
	}

	/// <summary>
	/// Only objects named like the three plates count, and only while dragging. A plate that
	/// already has food or is receiving food is not taken.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if(!stuckToMouse) return;
		
		switch (collider.name) {
			case "PlateLeft":
			case "PlateCenter":
			case "PlateRight":

				RestaurantPlate pl = collider.gameObject.GetComponent<RestaurantPlate>();

				if (!pl.hasFood && !pl.isPlacingFood) {
					currentPlate = pl;
				}

			break;
		}
	}
	
	
	/// <summary>
	/// Repeats Enter's check on each physics step, so a plate that frees up while overlapped is
	/// picked up. If two plates overlap, whichever reports last wins.
	/// </summary>
	private void OnTriggerStay2D(Collider2D collider)
	{
		if(!stuckToMouse) return;

		switch (collider.name) {
			case "PlateLeft":
			case "PlateCenter":
			case "PlateRight":

				RestaurantPlate pl = collider.gameObject.GetComponent<RestaurantPlate>();

				if (!pl.hasFood && !pl.isPlacingFood) {
					currentPlate = pl;
				}
			break;
		}
	}
	
	/// <summary>
	/// Clears the target only when leaving the plate that is held, so leaving a second overlapped
	/// plate keeps the first.
	/// </summary>
	private void OnTriggerExit2D(Collider2D collider)
	{
		if(!stuckToMouse) return;
		
		switch (collider.name) {
			case "PlateLeft":
			case "PlateCenter":
			case "PlateRight":

				RestaurantPlate pl = collider.gameObject.GetComponent<RestaurantPlate>();
					if (currentPlate == pl) {
						currentPlate = null;
					}
			break;
		}
	}
	
	/// <summary>
	/// The item has no listeners during the 0.5 s return. They come back only when the tween lands,
	/// and only if the table is not complete.
	/// </summary>
	private void returnToStartPos() {
		
		currentPlate = null;
		
		TweenParms tween = new TweenParms();	
		tween.AutoKill(true);
		tween.Ease(EaseType.EaseInOutCubic);
		
		tween.Prop("localPosition", (object)getStartingPos());	
		tween.OnComplete(handleReturnedItem, 27);
		
		HOTween.To(gameObject.transform, .5f, tween);
	}
	
	private void handleReturnedItem(TweenEvent e) {
		
		if (!gameRestaurant.table.areAllPlatesComplete()) {
			addListeners();	
		}
		
	}
	
	
	/// <summary>
	/// Parenting before tweening makes currentPlatePos plate-relative. isPlacingFood is set at once
	/// so other items' triggers skip this plate during the move.
	/// </summary>
	private void placeItemOnPlate() {
		currentPlate.isPlacingFood = true;
		transform.parent = currentPlate.transform;
	
		TweenParms tween = new TweenParms();	
		tween.AutoKill(true);
		tween.Ease(EaseType.EaseInOutCubic);
		
		
		tween.Prop("localPosition", (object)currentPlatePos);	
		tween.OnComplete(handleItemPlacedOnPlate, 27);
		
		HOTween.To(gameObject.transform, .5f, tween);
	}
	
	/// <summary>
	/// Listeners are not re-added, so placed food can't be grabbed again. When this fills the last
	/// plate, tap VO is turned off, table listeners are removed, and the celebration and round-end
	/// VO start.
	/// </summary>
	private void handleItemPlacedOnPlate(TweenEvent e) {
		currentPlate.hasFood = true;
		currentPlate.isPlacingFood = false;
		
		if (gameRestaurant.table.areAllPlatesComplete()) {	
			PMGameData.CAN_PLAY_TAP_VO = false;
			gameRestaurant.table.removeAllListeners();
			gameRestaurant.table.celebrate();
			gameRestaurant.PlayRoundEndVO(currentRestaurantData.ROUND_END_VO, 1.25f);
		}
	}
	
	/// <summary>
	/// Removes listeners on every drop; only the return path adds them back.
	/// </summary>
	private void checkCurrentPlate() {
		
		removeListeners();
		gameRestaurant.ignoreIntroStartVO = true;
		
		if (currentPlate != null) {
			// dropped on a plate
			bool hasFood = false;
			string foodFound = string.Empty;
			
			// A language other than "en" or "es" leaves this empty, so every drop counts as wrong.
			string[] answerArray = new string[0];
			
			if (PMGameData.CURRENT_LANGAUGE == "en") {
				answerArray = currentRestaurantData.ANSWER_FOOD_EN;
			}
			
			if (PMGameData.CURRENT_LANGAUGE == "es") {
				answerArray = currentRestaurantData.ANSWER_FOOD_ES;
			}
			
			
			int cnt = answerArray.Length;
			
			// Correctness depends only on this item's own name being in the answer list; which
			// plate it landed on doesn't matter.
			string tableFoodVO = currentRestaurantData.ROUND_FOODS[positionIndex];
			
			for (int i = 0; i < cnt; i++) {
				
				foodFound = answerArray[i];
				
				if (tableFoodVO == foodFound) {
					hasFood = true;
					break;
				}
			}
			
			if (hasFood) {
			// Play the remaining item VO.
				RestaurantPlate plateLeft = gameRestaurant.table.plateLeft;
				RestaurantPlate plateCenter = gameRestaurant.table.plateCenter;
				RestaurantPlate plateRight = gameRestaurant.table.plateRight;
				
				// The count is taken before placeItemOnPlate marks the current plate, so it
				// excludes this drop. Example: one plate already full gives 1, which plays
				// "number_2_" plus the language.
				if (plateLeft.gameObject.activeInHierarchy
				    && plateCenter.gameObject.activeInHierarchy
				    && plateRight.gameObject.activeInHierarchy)
				{
					int cntFoodPlaced = 0;
					
					if (plateLeft.isPlacingFood || plateLeft.hasFood) {
						cntFoodPlaced += 1;
					}
					
					if (plateCenter.isPlacingFood || plateCenter.hasFood) {
						cntFoodPlaced += 1;
					}

					if (plateRight.isPlacingFood || plateRight.hasFood) {
						cntFoodPlaced += 1;
					}
					
					switch (cntFoodPlaced) {
						
						case 0:
						SoundManager.PlayVoiceOver("number_1_" + PMGameData.CURRENT_LANGAUGE, "Shared", 0f, false, false);
						break;
						
						case 1:
						SoundManager.PlayVoiceOver("number_2_" + PMGameData.CURRENT_LANGAUGE, "Shared", 0f, false, false);
						break;
						
						case 2:
						SoundManager.PlayVoiceOver("number_3_" + PMGameData.CURRENT_LANGAUGE, "Shared", 0f, false, false);
						break;
					}
				}
			
				
				// Play food VO on the hard level.
				if (gameRestaurant.currentDifficulty == 3) {
					string vo = foodFound + "_" + PMGameData.CURRENT_LANGAUGE;
					SoundManager.PlayVoiceOver(vo, "Restaurant", 0f, false, false);
					
				}
				
				
				placeItemOnPlate();
			} else {
				// wrong food!
				gameRestaurant.PlayNegativeVO();
				returnToStartPos();
				gameRestaurant.userAnsweredWrong = true;
			}
		} else {
			// Dropped away from any plate: the item goes home with no negative VO and no
			// wrong-answer flag.
			returnToStartPos();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Follows the touch each frame. Release is read from mouse button 0, not from uiItem. The
		// grab lock is freed before checkCurrentPlate runs.
		if (stuckToMouse) 
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint((Vector3)uiItem.Touch.position);
			
			transform.localPosition = new Vector3(pos.x + mousePosOffset.x, pos.y + mousePosOffset.y, transform.localPosition.z);
			
			if (Input.GetMouseButtonUp(0)) {
				
				stuckToMouse = false;
				gameRestaurant.currentlyGrabbedItem = null;
				checkCurrentPlate();
				gameRestaurant.ResetInactiveTimer();
			}
		}
	}
}
