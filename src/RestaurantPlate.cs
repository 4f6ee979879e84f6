/*
 * Tracks one seat's plate. initNewRound shows the plate only when ROUND_PLATES is true at
 * positionIndex, which must be 0 to 2 by then, and reset hides it.
 */
using UnityEngine;

public class RestaurantPlate : MonoBehaviour {
	
	public RestaurantData currentRestaurantData;
	public int positionIndex = -1;
	
	public bool hasFood;
	public bool isPlacingFood;


	void Start () {

	}
	
	public void reset(){
		isPlacingFood = false;
		hasFood = false;
		gameObject.SetActive(false);
	}
	
	public void initNewRound(RestaurantData data){
		currentRestaurantData = data;
		gameObject.SetActive(currentRestaurantData.ROUND_PLATES[positionIndex]);
		hasFood = false;
	}
	
	void Update () {
	
	}


}
