/*
 * Coordinates the four crates for a round. initCrates resets all of them, shows crate 1 alone on
 * difficulties 1 and 3 or crates 2 to 4 on difficulty 2, and then enables drag-item creation on
 * every crate through canCreateDragItem.
 */
using UnityEngine;

public class ZooCrates : MonoBehaviour {
	
	public ZooData currentZooData;

	public ZooCrate zooCrate1;
	public ZooCrate zooCrate2;
	public ZooCrate zooCrate3;
	public ZooCrate zooCrate4;

	public bool canCreateDragItems = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void initCrates(ZooData zooData)
	{
		hideAllCrates();
		
		currentZooData = zooData;
		
		if(currentZooData.DIFFICULTY == 1 || currentZooData.DIFFICULTY == 3)
		{
			zooCrate1.gameObject.SetActive(true);
			zooCrate1.initCrate(currentZooData);
			
			// Puts back the names that a difficulty 2 round may have rotated through initCrate.
			zooCrate2.name = "ZooCrate2";
			zooCrate3.name = "ZooCrate3";
			zooCrate4.name = "ZooCrate4";
		}
		
		if(currentZooData.DIFFICULTY == 2)
		{
			zooCrate2.gameObject.SetActive(true);
			zooCrate3.gameObject.SetActive(true);
			zooCrate4.gameObject.SetActive(true);
			
			// The integer Random.Range excludes its upper bound, so rnd is 1, 2 or 3, one per
			// rotation. With rnd 2, crates 2, 3 and 4 show CRATE_NUMBERS[1], [2] and [0].
			int rnd = Random.Range(1,4);
			
			switch(rnd)
			{
				case 1:
					zooCrate2.initCrate(currentZooData, "ZooCrate2");
					zooCrate3.initCrate(currentZooData, "ZooCrate3");
					zooCrate4.initCrate(currentZooData, "ZooCrate4");
					break;
				case 2:
					zooCrate2.initCrate(currentZooData, "ZooCrate3");
					zooCrate3.initCrate(currentZooData, "ZooCrate4");
					zooCrate4.initCrate(currentZooData, "ZooCrate2");
					break;
				case 3:
					zooCrate2.initCrate(currentZooData, "ZooCrate4");
					zooCrate3.initCrate(currentZooData, "ZooCrate2");
					zooCrate4.initCrate(currentZooData, "ZooCrate3");
					break;
			}
		}
		
		canCreateDragItem(true);
	}
	
	public void hideAllCrates()
	{
		zooCrate1.gameObject.SetActive(false);
		zooCrate2.gameObject.SetActive(false);
		zooCrate3.gameObject.SetActive(false);
		zooCrate4.gameObject.SetActive(false);
		
		zooCrate1.resetCrate();
		zooCrate2.resetCrate();
		zooCrate3.resetCrate();
		zooCrate4.resetCrate();
	}
	
	public void canCreateDragItem(bool value)
	{
		canCreateDragItems = value;
		
		zooCrate1.canCreateItem = value;
		zooCrate2.canCreateItem = value;
		zooCrate3.canCreateItem = value;
		zooCrate4.canCreateItem = value;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
