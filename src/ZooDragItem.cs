/*
 * A dragged food item. showItem turns on the sprite for the round's item type and sticks the item
 * to the mouse. The 2D triggers track the hovered animal that has no item and make it glow. On
 * mouse release, Update hands the item and that animal, possibly null, to
 * GameAtTheZoo.checkDragItem.
 */
using UnityEngine;

public class ZooDragItem : MonoBehaviour {
	
	public ZooData currentZooData;
	
	public tk2dSprite banana;
	public tk2dSprite carrot;
	public tk2dSprite fish;
	
	public ZooAnimal currentZooAnimal;

	public bool fromCorrectCrate = false;
	
	public bool stuckToMouse = false;
	private Vector3 mousePosOffset;
	
	// Use this for initialization
	void Start () {
		name = "ZooDragItem";
	}
	
	public void showItem(ZooData zooData, bool correctCrate)
	{
		fromCorrectCrate = correctCrate;
		currentZooData = zooData;
		
		switch(currentZooData.ITEM_TYPE)
		{
			case "banana":
				banana.gameObject.SetActive(true);
				break;
			case "carrot":
				carrot.gameObject.SetActive(true);
				break;
			case "fish":
				fish.gameObject.SetActive(true);
				break;
		}
		
		Vector3 pos = transform.localPosition;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Keeps the item's offset from the cursor, so it does not jump onto the pointer when the
		// drag starts.
		mousePosOffset = new Vector3(pos.x - mousePos.x, pos.y - mousePos.y, -2.0f);
		stuckToMouse = true;
	}
	
	
	/// <summary>
	/// Accepts a collider named after one of the six animals, or one whose grandparent has such a
	/// name, and returns the ZooAnimal on that object. Anything else returns null.
	/// </summary>
	private ZooAnimal GetZooAnimalFromCollider(Collider2D collider)
	{
		string name = collider.name;
		if(name == "Bat" || name == "Turtle" || name == "SeaLion" || name == "Monkey" || name == "Bear" || name == "PrairieDog")
		{
			ZooAnimal zooAnimalParent = collider.gameObject.GetComponent<ZooAnimal>();
			if(zooAnimalParent != null)
			{
				return zooAnimalParent;
			}
		}
		
		if(collider.transform.parent != null && collider.transform.parent.parent != null)
		{
			name = collider.transform.parent.parent.name;
			if(name == "Bat" || name == "Turtle" || name == "SeaLion" || name == "Monkey" || name == "Bear" || name == "PrairieDog")
			{
				ZooAnimal zooAnimalParentParent = collider.transform.parent.parent.gameObject.GetComponent<ZooAnimal>();
				if(zooAnimalParentParent != null)
				{
					return zooAnimalParentParent;
				}
			}
		}
		
		return null;
	}
	
	
	//---------------------------------------------
	// TRIGGERS
	//---------------------------------------------
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		// Clears the glow on the previously hovered animal first, so only one animal glows at a
		// time.
		if(currentZooAnimal != null)
		{
			currentZooAnimal.disableGlow();
			currentZooAnimal = null;
		}
		
		ZooAnimal zooAnimal = GetZooAnimalFromCollider(collider);
		if(zooAnimal != null)
		{
			if(!zooAnimal.hasItem)
			{
				currentZooAnimal = zooAnimal;
				currentZooAnimal.enableGlow();
			}
		}
	}
	
	
	/// <summary>
	/// Re-selects on every overlapping frame, so an animal still under the item becomes current
	/// again after another collider's exit cleared it.
	/// </summary>
	void OnTriggerStay2D(Collider2D collider)
	{
		ZooAnimal zooAnimal = GetZooAnimalFromCollider(collider);
		if(zooAnimal != null)
		{
			if(!zooAnimal.hasItem)
			{
				currentZooAnimal = zooAnimal;
				currentZooAnimal.enableGlow();
			}
		}
	}
	
	
	void OnTriggerExit2D(Collider2D collider)
	{
		ZooAnimal zooAnimal = GetZooAnimalFromCollider(collider);
		if(zooAnimal != null)
		{
			if(!zooAnimal.hasItem)
			{
				// Clears whichever animal is current, not only the one being left. Animals that
				// already hold an item are skipped.
				currentZooAnimal = zooAnimal;
				currentZooAnimal.disableGlow();
				currentZooAnimal = null;
			}
		}
	}
	
	//---------------------------------------------
	
	private void checkZooAnimal()
	{
		GameAtTheZoo gameAtTheZoo = FindObjectOfType(typeof(GameAtTheZoo)) as GameAtTheZoo;
		gameAtTheZoo.checkDragItem(this, currentZooAnimal);
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		
		if(stuckToMouse)
		{
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.localPosition = new Vector3(mousePos.x + mousePosOffset.x, mousePos.y + mousePosOffset.y, -45);
			
			// Release ends the drag once, and checkZooAnimal uses whatever currentZooAnimal is at
			// that moment.
			if(Input.GetMouseButtonUp(0))
			{
				stuckToMouse = false;
				checkZooAnimal();
			}
		}
	}
}
