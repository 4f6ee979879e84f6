/*
 * Holds one seat at the table: initNewRound spawns the animal prefab named for this seat in the
 * round data, and reset destroys it again.
 */
using UnityEngine;

public class RestaurantChair : MonoBehaviour 
{
	public RestaurantData currentRestaurantData;
	
	public RestaurantAnimal currentAnimal;
	public RestaurantAnimal alligator;
	public RestaurantAnimal ape;
	public RestaurantAnimal bear;
	public RestaurantAnimal beeLeft;
	public RestaurantAnimal beeCenter;
	public RestaurantAnimal beeRight;
	public RestaurantAnimal bunny;
	public RestaurantAnimal butterfly;
	public RestaurantAnimal cat;
	public RestaurantAnimal dog;
	public RestaurantAnimal flyLeft;
	public RestaurantAnimal flyCenter;
	public RestaurantAnimal flyRight;
	public RestaurantAnimal goose;
	public RestaurantAnimal lion;
	public RestaurantAnimal mouse;
	public RestaurantAnimal octopus;
	public RestaurantAnimal parrot;
	public RestaurantAnimal pig;
	public RestaurantAnimal raccoon;
	public RestaurantAnimal snake;
	public RestaurantAnimal tiger;
	
	public int positionIndex = -1;
	
	private void Start()
	{
	}
	
	public void reset()
	{
		if(this.currentAnimal != null)
		{
			// Destroys the spawned copy so each round starts with an empty seat.
			GameObject.Destroy(this.currentAnimal.gameObject);
			this.currentAnimal = null;
		}
	}
	
	public void initNewRound(RestaurantData data)
	{		
		this.currentRestaurantData = data;
		
		string myName = this.currentRestaurantData.ROUND_ANIMALS[this.positionIndex];
		
		// A "none" entry leaves the seat empty, as in explore rounds where only index 1 has an
		// animal.
		if(myName != "none")
		{
			// Loaded from a Resources folder by name; after parenting, the prefab's own position
			// becomes the offset from the chair, and the animal reads ROUND_ANIMALS with the
			// positionIndex stored on the prefab, not the chair's.
			RestaurantAnimal temp = Resources.Load<RestaurantAnimal>("RestaurantPrefabs/Restaurant"+myName);
			this.currentAnimal = GameObject.Instantiate(temp) as RestaurantAnimal;
			this.currentAnimal.transform.parent = this.transform;
			this.currentAnimal.transform.localPosition = temp.transform.localPosition;
			this.currentAnimal.initNewRound(this.currentRestaurantData);
		}
	}
	
	private void Update()
	{
	
	}
}
