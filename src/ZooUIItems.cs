/*
 * Lays out the collected-item icons. reset destroys the previous icons and restarts the layout.
 * Each addItem call clones the UIItem prefab, gives it the current round's zoo_ui_ item sprite,
 * and places it in a two-row grid.
 */
using UnityEngine;

public class ZooUIItems : MonoBehaviour {
	
	public GameObject UIItem;
	
	private GameAtTheZoo gameAtTheZoo;
	
	private float currentXPos = -425.0f;
	private float currentYPos = -20.0f;
	private float xSpacing = 100.0f;
	private int totalItems = 0;
	
	public GameObject[] UIItems;
	
	// Use this for initialization
	void Start () {
		gameAtTheZoo = FindObjectOfType(typeof(GameAtTheZoo)) as GameAtTheZoo;
	}
	
	public void reset()
	{
		currentXPos = -425.0f;
		currentYPos = -20.0f;
		totalItems = 0;
		
		if(UIItems != null)
		{
			for(int i=0; i<UIItems.Length; i++)
			{
				Destroy(UIItems[i]);
			}
		}
		
		UIItems = new GameObject[20];
	}
	
	public void addItem()
	{
		GameObject itemGO = Instantiate(UIItem) as GameObject;
		tk2dSprite itemSprite = itemGO.GetComponent<tk2dSprite>();
		itemSprite.SetSprite("zoo_ui_" + gameAtTheZoo.currentZooData.ITEM_TYPE);
		
		// UIItems is allocated with 20 slots in reset, so reset has to run before the first
		// addItem.
		UIItems[totalItems] = itemGO;
		
		itemGO.transform.parent = transform;
		itemGO.transform.localPosition = new Vector3(currentXPos, currentYPos, 0);
		currentXPos -= xSpacing;
		totalItems++;
		
		// Each icon sits 100 units left of the one before, so the tenth lands at x -1325. The
		// eleventh starts a second row at (-425, -165).
		if(totalItems == 10)
		{
			currentXPos = -425.0f;
			currentYPos = -165.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
