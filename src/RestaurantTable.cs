/*
 * Runs one three-seat table for a round. initNewRound resets everything, then passes the same
 * RestaurantData to three chairs, plates and food items, and shows an extra popcorn sprite beside
 * any popcorn food. areAllPlatesComplete reports whether every shown plate holds food. celebrate
 * animates the seated animals and plays the center animal's sound.
 */
using UnityEngine;

public class RestaurantTable : MonoBehaviour {

	public RestaurantData currentRestaurantData;

	public RestaurantChair chairLeft;
	public RestaurantChair chairCenter;
	public RestaurantChair chairRight;

	public RestaurantPlate plateLeft;
	public RestaurantPlate plateCenter;
	public RestaurantPlate plateRight;

	public RestaurantFood foodLeft;
	public RestaurantFood foodCenter;
	public RestaurantFood foodRight;

	public tk2dSprite popcornOnTable;

	/// <summary>
	/// Offset from a popcorn food's local position to the extra sprite. x and y are added to the
	/// food's position, while z is used as it stands.
	/// </summary>
	private Vector3 posPOTOffset = new Vector3(150,-98,-1);

	void Start () {
	}

	public void reset(){

		chairLeft.reset();
		chairCenter.reset();
		chairRight.reset();

		plateLeft.reset();
		plateCenter.reset();
		plateRight.reset();

		// Each food is put back under the table before its own reset, so a food moved under
		// another parent during a round returns here.
		foodLeft.transform.parent = transform;
		foodCenter.transform.parent = transform;
		foodRight.transform.parent = transform;

		foodLeft.reset();
		foodCenter.reset();
		foodRight.reset();

		popcornOnTable.gameObject.SetActive(false);
	}


	public void initNewRound(RestaurantData data){
		// reset runs first, which hides all plates and the popcorn sprite. The calls below then
		// show only what this round marks.
		reset();
		currentRestaurantData = data;

		chairLeft.initNewRound(currentRestaurantData);
		chairCenter.initNewRound(currentRestaurantData);
		chairRight.initNewRound(currentRestaurantData);

		plateLeft.initNewRound(currentRestaurantData);
		plateCenter.initNewRound(currentRestaurantData);
		plateRight.initNewRound(currentRestaurantData);
		
		foodLeft.initNewRound(currentRestaurantData);
		foodCenter.initNewRound(currentRestaurantData);
		foodRight.initNewRound(currentRestaurantData);

		// These checks come after the foods get the round, because checkForPopcorn reads each
		// food's own currentRestaurantData and positionIndex.
		checkForPopcorn(foodLeft);
		checkForPopcorn(foodCenter);
		checkForPopcorn(foodRight);
	}


	/// <summary>
	/// There is one popcorn sprite, so if several foods are popcorn, the last one checked sets its
	/// position. For example, a food at local (-200, 40, 0) puts the sprite at (-50, -58, -1).
	/// </summary>
	private void checkForPopcorn(RestaurantFood foodItem){
		Vector3 foodItemPos = foodItem.transform.localPosition;
		if(foodItem.currentRestaurantData.ROUND_FOODS[foodItem.positionIndex]=="popcorn"){
			popcornOnTable.transform.localPosition = new Vector3(foodItemPos.x+posPOTOffset.x,foodItemPos.y+posPOTOffset.y,posPOTOffset.z);
			popcornOnTable.gameObject.SetActive(true);
		}
	}



	public void removeAllListeners(){
		foodLeft.removeListeners();
		foodCenter.removeListeners();
		foodRight.removeListeners();
	}


	/// <summary>
	/// A hidden plate counts as complete, and a shown plate counts only when hasFood is set. With
	/// ROUND_PLATES {false,true,false}, only the center plate decides the result. activeInHierarchy
	/// is also false when the table itself is inactive, and then the method returns true.
	/// </summary>
	public bool areAllPlatesComplete(){
		bool leftIsComplete = false;
		bool centerIsComplete = false;
		bool rightIsComplete = false;
		if(plateLeft.gameObject.activeInHierarchy){
			if(plateLeft.hasFood){
				leftIsComplete = true;
				}else{
					leftIsComplete = false;
				}
			}else{
			leftIsComplete = true;
		}
		if(plateCenter.gameObject.activeInHierarchy){
			if(plateCenter.hasFood){ 
				centerIsComplete = true;
				}else{
					centerIsComplete = false;
				}
			}else{
			centerIsComplete = true;
		}
		if(plateRight.gameObject.activeInHierarchy){
			if(plateRight.hasFood){
				rightIsComplete = true;
				}else{
					rightIsComplete = false;
				}
			}else{
			rightIsComplete = true;
		}
		if(leftIsComplete && centerIsComplete && rightIsComplete)return true;
		return false;
	}

	public void celebrate(){
		if(chairLeft.currentAnimal!=null)chairLeft.currentAnimal.celebrate();
		if(chairRight.currentAnimal!=null)chairRight.currentAnimal.celebrate();
		if(chairCenter.currentAnimal!=null){
			chairCenter.currentAnimal.celebrate();
			// The sound name is the center entry of ROUND_ANIMALS, with Tiger played as Lion and
			// FlyCenter as BeeCenter. Side animals celebrate without a sound, and no sound plays
			// when the center chair has no animal.
			string animalVO = currentRestaurantData.ROUND_ANIMALS[1];
			print (animalVO);
			if(animalVO=="Tiger")animalVO="Lion";
			if(animalVO=="FlyCenter")animalVO="BeeCenter";
			SoundManager.PlaySceneSound(animalVO,"Restaurant",true,false,0);
		}
	}

	void Update () {
	}
}
