/*
 * Owns the single vehicle animation for the current round. initNewRound maps the entry's VEHICLE
 * id to a prefab name, loads that prefab from Resources and parents the copy here, and reset
 * destroys it.
 */
using UnityEngine;

public class OnABusOrTrainAnimationLayouts : MonoBehaviour 

{
	public OnABusOrTrainData currentOnABusOrTrainData;
	
	public OnABusOrTrainAnimationItem currentAnim;
	
	public OnABusOrTrainAnimationLayouts()

	{
	}
	
	private void Start()
	
	{
	}
	
	public void reset()

	{
		// The null check lets reset run before any round or twice in a row without effect.
		if (currentAnim != null)
		
		{
			Destroy(currentAnim.gameObject);
			currentAnim = null;
		}
	}
	
	public void initNewRound()

	{
		string vehicleName = string.Empty;
		
		// An unmatched VEHICLE leaves vehicleName empty, so the load path is just
		// BusTrainPrefabs/BusTrainAnim.
		switch (currentOnABusOrTrainData.VEHICLE)
		
		{
			case "bicycle": vehicleName = "Bicycle"; break;
			
			case "sailboat": vehicleName = "Sailboat"; break;
			
			case "race_car": vehicleName = "RaceCar"; break;
			
			case "train": vehicleName = "Train"; break;
			
			case "school_bus": vehicleName = "SchoolBus"; break;
			
			case "helicopter": vehicleName = "Helicopter"; break;
			
			case "rocket": vehicleName = "Rocket"; break;
			
			case "dump_truck": vehicleName = "DumpTruck"; break;
			
			case "submarine": vehicleName = "Submarine"; break;
			
			case "police_car": vehicleName = "PoliceCar"; break;
			
			case "fire_engine": vehicleName = "FireEngine"; break;
			
			case "bulldozer": vehicleName = "Bulldozer"; break;
		}
		
		OnABusOrTrainAnimationItem anim = Resources.Load<OnABusOrTrainAnimationItem>("BusTrainPrefabs/BusTrainAnim" + vehicleName);
		
		currentAnim = Instantiate(anim) as OnABusOrTrainAnimationItem;
		// Setting parent keeps the world position, so the prefab's local offset is reapplied
		// afterwards.
		currentAnim.transform.parent = transform;
		currentAnim.transform.localPosition = anim.transform.localPosition;
	}
	
	private void Update()

	{
	}
}
