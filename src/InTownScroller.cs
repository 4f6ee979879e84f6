/*
 * Scrolls the town strip (this object's own transform) sideways with drag and fling, for presses
 * above world y −454, and only while canScroll is set. initNewRound resets every building and then
 * marks the ones in the round's building list. Buildings outside that list are removed from
 * gameInTown's explore sign list, and then every building is initialised.
 * allBuildingsHaveFixedSigns is the completion test InTownItem uses after each placement.
 */
using UnityEngine;

public class InTownScroller : MonoBehaviour {
	// =============================================================================================
	// Unityisms
	// =============================================================================================
	private GameInTown gameInTown;
	
	// =============================================================================================
	// Public Vars
	// =============================================================================================
	public InTownData currentInTownData;
	/// <summary>
	/// Every building in the town; the round setup and the completion test both walk all of them.
	/// </summary>
	public InTownBuilding[] buildingsArray;
	/// <summary>
	/// Switched by startScrolling and stopScrolling; when false, Update does nothing, not even
	/// clamping.
	/// </summary>
	public bool	canScroll;

	// =============================================================================================
	// Private Vars
	// =============================================================================================
	private Vector3 mouseDownPos;
	/// <summary>
	/// Fixed width of the town strip in world units, used for the left scroll limit.
	/// </summary>
	private float containerWidth = 15456;
	// Movement
	float lastMouseXPos;
	float currentVelocity;
	float throwVelocity;
	
	// Settings
	float velocityDamper = 0.9f;
	private bool isActiveScroller = false;

	// =============================================================================================
	// Init Functions
	// =============================================================================================
	// Use this for initialization
	void Start () {
		gameInTown = FindObjectOfType(typeof(GameInTown)) as GameInTown;
	}

	// =============================================================================================
	// Public Functions
	// =============================================================================================
	public void initNewRound(InTownData data){
		currentInTownData = data;
		// Resetting comes first so the flags set by the setup below start from each building's
		// reset state.
		resetAllBuildings();
		setUpBuildingsForNewRound();
	}
	public void resetAllBuildings(){
		for(int i = 0; i < buildingsArray.Length; i++){
			InTownBuilding building = buildingsArray[i];
			building.reset();
		}
	}
	/// <summary>
	/// Matches building names against the round's building list for its DIFFICULTY and sets
	/// isExploreBuilding on matches. All flags are set before any initBuilding call, so each
	/// building initialises with the final state.
	/// </summary>
	public void setUpBuildingsForNewRound(){
		gameInTown.resetExploreSignList();
		int[] indicesToRemove = new int[0];
		for(int i = 0; i < buildingsArray.Length; i++){
			InTownBuilding building = buildingsArray[i];
			building.currentInTownData = currentInTownData;
			if(currentInTownData.DIFFICULTY == 1){
				for(int k = 0; k < currentInTownData.EASY_BUILDINGS.Length; k++){
					string m = currentInTownData.EASY_BUILDINGS[k];
					if(building.name == m){
						building.isExploreBuilding = true;
					}
				}
			}
			if(currentInTownData.DIFFICULTY == 2){
				for(int k = 0; k < currentInTownData.HARD_BUILDINGS.Length; k++){
					string m = currentInTownData.HARD_BUILDINGS[k];
					if(building.name == m){
						building.isExploreBuilding = true;
					}
				}
			}
			if(currentInTownData.DIFFICULTY == 3){
				for(int k = 0; k < currentInTownData.EXPLORE_BUILDINGS.Length; k++){
					string m = currentInTownData.EXPLORE_BUILDINGS[k];
					if(building.name == m){
						building.isExploreBuilding = true;
					}
				}
			}
		}
		for(int j = 0; j < buildingsArray.Length; j++){
			if(!buildingsArray[j].isExploreBuilding){
				// Only unmarked buildings are removed from the sign list, which
				// resetExploreSignList refilled first.
				gameInTown.removeFromSignList(gameInTown.exploreSignList, buildingsArray[j].name);
			}
		}
		for(int i = 0; i < buildingsArray.Length; i++){
				buildingsArray[i].initBuilding();
		}
	}
	/// <summary>
	/// True only if every building has signFixed; an empty array also gives true.
	/// </summary>
	public bool allBuildingsHaveFixedSigns(){
		bool returnValue = true;
		for(int i = 0; i < buildingsArray.Length; i++){
			InTownBuilding building = buildingsArray[i];
			if(!building.signFixed){
				returnValue = false;
			}
		}
		return returnValue;
	}

	public void startScrolling(){
		canScroll = true;
	}

	public void stopScrolling(){
		canScroll = false;
	}

	// =============================================================================================
	// Update
	// =============================================================================================
	void Update () {
		
		if(canScroll){
			Vector3 mousePos	= Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(Input.GetMouseButtonDown(0)) {
				isActiveScroller = false;
				// The opposite test to InTownItemUI, so a press starts at most one of the two
				// scrollers.
				if(mousePos.y > -454){
					isActiveScroller = true;
					currentVelocity = 0;
					mouseDownPos = mousePos;
					lastMouseXPos = mousePos.x;
				}
			}
			
			// Releasing after a town drag turns the last drag delta into the fling speed.
			if(Input.GetMouseButtonUp(0) && isActiveScroller){
				currentVelocity = throwVelocity;
			}
			
			if(Input.GetMouseButton(0)) {
				if(isActiveScroller){
					currentVelocity = 0;
					throwVelocity = (mousePos.x - lastMouseXPos) * 1f;
					float calc = transform.localPosition.x - (lastMouseXPos - mousePos.x) * 1f;
					transform.localPosition = new Vector3(calc, transform.localPosition.y, transform.localPosition.z);
					lastMouseXPos = mousePos.x;
				}
				
			}else{
				float calc = transform.localPosition.x + currentVelocity;
				transform.localPosition = new Vector3(calc, transform.localPosition.y, transform.localPosition.z);
				// The fling shrinks by 0.9 each frame while the button is up.
				currentVelocity = currentVelocity * velocityDamper;
			}
			// The strip is clamped to [SCREEN.x − 15456, 0]; on a 1024-wide screen that is
			// [−14432, 0].
			float calc_2 = transform.localPosition.x;
			if(calc_2 >= 0){
				calc_2 = 0;
			}
			if(calc_2 <= -containerWidth + PMGameData.SCREEN_RESOLUTION.x){
				calc_2 = -containerWidth + PMGameData.SCREEN_RESOLUTION.x;
			}
			transform.localPosition = new Vector3(calc_2, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
