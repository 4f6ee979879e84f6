/*
 * Drives one crate button. initCrate lays out the count label and item icon for the round's
 * difficulty, picks the shown number from the GameObject's name, and subscribes to the tk2dUIItem
 * press. A press while canCreateItem is set asks the GameAtTheZoo in the scene to spawn a drag
 * item. resetCrate removes the subscription and hides both visuals, so it has to run before a
 * repeat initCrate or the handler is attached twice.
 */
using UnityEngine;

public class ZooCrate : MonoBehaviour {

	public ZooData currentZooData;
	public tk2dTextMesh txtNumItems;
	public tk2dSprite crateIcon;
	
	private tk2dUIItem uiItem;

	public bool canCreateItem = false;
	
	public int numItemsInCrate = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void resetCrate()
	{
		removeListeners();
		
		numItemsInCrate = 0;
		txtNumItems.text = string.Empty;
		
		txtNumItems.gameObject.SetActive(false);
		crateIcon.gameObject.SetActive(false);
	}
	
	public void initCrate(ZooData zooData, string newCrateName = "")
	{
		currentZooData = zooData;
		
		// 1 animal - show in middle 
		if(currentZooData.DIFFICULTY == 1)
		{
			txtNumItems.gameObject.SetActive(false);
			
			// icon
			crateIcon.transform.localScale = new Vector3(1.0f,1.0f,1);
			crateIcon.transform.localPosition = new Vector3(0,0,-1);
			crateIcon.gameObject.SetActive(true);
			
			// On difficulty 1 the label text and numItemsInCrate both start at NUM_ITEMS, for
			// example 6 for the easy monkey, even though the label stays hidden.
			numItemsInCrate = currentZooData.NUM_ITEMS;
			txtNumItems.text = numItemsInCrate.ToString();
		}
		
		// Only difficulty 2 renames the GameObject to newCrateName, so only there does the switch
		// below read a name chosen by the caller.
		if(currentZooData.DIFFICULTY == 2)
		{
			// num of items in crate
			txtNumItems.transform.localScale = new Vector3(0.8f,0.8f,1);
			txtNumItems.transform.localPosition = new Vector3(0,45,-1);
			txtNumItems.gameObject.SetActive(true);

			// icon
			crateIcon.transform.localScale = new Vector3(0.8f,0.8f,1);
			crateIcon.transform.localPosition = new Vector3(0,-85,-1);
			crateIcon.gameObject.SetActive(true);
			
			// name
			name = newCrateName;
		}
		
		if(currentZooData.DIFFICULTY == 3)
		{
			txtNumItems.transform.localScale = new Vector3(1.0f,1.0f,1);
			txtNumItems.transform.localPosition = new Vector3(0,-22,-1);
			txtNumItems.gameObject.SetActive(false);
			
			// icon
			crateIcon.transform.localScale = new Vector3(1.0f,1.0f,1);
			crateIcon.transform.localPosition = new Vector3(0,0,-1);
			crateIcon.gameObject.SetActive(true);
		}
		
		// ZooCrate2 to ZooCrate4 take CRATE_NUMBERS indices 0 to 2, and an empty array in those
		// cases would throw IndexOutOfRange. Any unmatched name leaves the sprite unchanged.
		switch(name)
		{
			case "ZooCrate1":
				crateIcon.SetSprite("zoo_" + currentZooData.ITEM_TYPE);
				break;
			case "ZooCrate2":
				txtNumItems.text = currentZooData.CRATE_NUMBERS[0].ToString();
				crateIcon.SetSprite("zoo_" + currentZooData.ITEM_TYPE);
				break;
			case "ZooCrate3":
				txtNumItems.text = currentZooData.CRATE_NUMBERS[1].ToString();
				crateIcon.SetSprite("zoo_" + currentZooData.ITEM_TYPE);
				break;
			case "ZooCrate4":
				txtNumItems.text = currentZooData.CRATE_NUMBERS[2].ToString();
				crateIcon.SetSprite("zoo_" + currentZooData.ITEM_TYPE);
				break;
		}
		
		// uiItem is fetched before addListeners, and removeListeners in resetCrate does nothing
		// until it is set.
		uiItem = GetComponent<tk2dUIItem>();		
		
		// listeners
		addListeners();
	}
	
	public void removeItemFromCrate()
	{
		numItemsInCrate--;
		txtNumItems.text = numItemsInCrate.ToString();
	}
	
	
	public void addListeners()
	{
		if(uiItem != null)
		{
			uiItem.OnDownUIItem += HandleOnDownUIItem;
		}
	}

	public void removeListeners()
	{
		if(uiItem != null)
		{
			uiItem.OnDownUIItem -= HandleOnDownUIItem;
		}
	}
	
	private void HandleOnDownUIItem(tk2dUIItem obj)
	{
		if(canCreateItem)
		{
			GameAtTheZoo gameAtTheZoo = FindObjectOfType(typeof(GameAtTheZoo)) as GameAtTheZoo;
			int letterCount = 0;
			
			// On difficulty 2 the label's number is passed on, for example 6 for the crate given
			// CRATE_NUMBERS[2] of {2,3,6}. Other difficulties pass 0.
			if(gameAtTheZoo.currentDifficulty == 2)
			{
				letterCount = int.Parse(txtNumItems.text);
			}
			
			gameAtTheZoo.spawnZooDragItem(letterCount);				
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
