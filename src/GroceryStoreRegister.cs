/*
 * Shows the register's value on registerTxt. Each frame, Update writes either currentCount or
 * currentLetter, chosen by isNumberCounter, and assigns the text only when it differs.
 */
using UnityEngine;

public class GroceryStoreRegister : MonoBehaviour {
	
	public GroceryStoreData currentGroceryStoreData;
	public GameGroceryStore gameGroceryStore;
	public GroceryStoreGroceryBag groceryBag;
	public GroceryStoreBelt belt;
	
	public tk2dTextMesh registerTxt;
	
	public int currentCount;
	public bool isNumberCounter = true;
	public string currentLetter = string.Empty;

	// Use this for initialization
	void Start () {
		gameGroceryStore = FindObjectOfType(typeof(GameGroceryStore)) as GameGroceryStore;
	}
	
	/// <summary>
	/// Clears both values; the display follows on the next Update.
	/// </summary>
	public void reset(){
		currentCount = 0;
		currentLetter = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isNumberCounter)
		{
			if(registerTxt.text != currentCount.ToString())
			{
				registerTxt.text = currentCount.ToString();
			}			
		}
		else
		{
			if(registerTxt.text != currentLetter)
			{
				registerTxt.text = currentLetter;
			}			
		}
	}
}
