/*
 * Drives one clickable, coloured text item. Start caches its components, the scene's
 * GameGroceryStore and its starting local position. Clicks go to the belt's current item while
 * listeners are attached, Update keeps the sprite at currentColor, and shakeItem plays a short
 * vertical shake.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class GroceryStoreTextItem : MonoBehaviour {
	
	private GameGroceryStore gameGroceryStore;
	
	private tk2dUIItem uiItem;
	
	private tk2dSprite sprite;
	
	public bool hasBeenSelected;
	
	public Color currentColor;
	public Color textColorBase;
	public Color textColorActive;
	
	public Vector3 startingPos;
	
	// Use this for initialization
	void Start () 
	{
		uiItem = GetComponent<tk2dUIItem>();
		
		sprite = GetComponent<tk2dSprite>();
		
		gameGroceryStore = FindObjectOfType(typeof(GameGroceryStore)) as GameGroceryStore;
		
		startingPos = transform.localPosition;
	}
	
	/// <summary>
	/// currentColor and textColorBase both take colorB, while textColorActive is only stored here.
	/// </summary>
	public void setColors(Color colorB, Color colorA)
	{
		currentColor = colorB;
		textColorBase = colorB;
		textColorActive = colorA;
	}
	
	public void enableItem(){
		
		addListeners();
	}
	
	public void disableItem(){
		removeListeners();		
	}
	
	/// <summary>
	/// Each call adds one more subscription, so two calls with no removeListeners between them make
	/// one click run the handler twice.
	/// </summary>
	public void addListeners(){
		
		uiItem.OnClickUIItem += HandleOnClickUIItem;
		
	}
	
	public void removeListeners(){
		uiItem.OnClickUIItem -= HandleOnClickUIItem;		
	}
	
	/// <summary>
	/// Resets the game's inactive timer, then hands this item to belt.currentItem, which has to be
	/// set when a click arrives or the call throws NullReferenceException.
	/// </summary>
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
		gameGroceryStore.ResetInactiveTimer();
		
		gameGroceryStore.belt.currentItem.handleTextSelected(this);
	}
	
	/// <summary>
	/// Five tweens are chained by their delays, at 0, 0.1, 0.2, 0.25 and 0.3 seconds, so the whole
	/// shake lasts about 0.325 seconds. The y targets come from localPosition.y at the moment of
	/// the call, so starting at y = 0 gives 20, -20, 10, -10 and then startingPos. The x and z
	/// values stay at startingPos.
	/// </summary>
	public void shakeItem()
	{
		TweenParms parms1 = new TweenParms();
		parms1.AutoKill(true);
		parms1.Ease(EaseType.EaseInOutCubic);
		parms1.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y + 20f, startingPos.z));
		parms1.Delay(0f);
		HOTween.To(transform, (0.1f), parms1);
		
		TweenParms parms2 = new TweenParms();
		parms2.AutoKill(true);
		parms2.Ease(EaseType.EaseInOutCubic);
		parms2.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y - 20f, startingPos.z));
		parms2.Delay(0.1f);
		HOTween.To(transform, 0.1f, parms2);
		
		TweenParms parms3 = new TweenParms();
		parms3.AutoKill(true);
		parms3.Ease(EaseType.EaseInOutCubic);
		parms3.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y + 10f, startingPos.z));
		parms3.Delay(0.2f);
		HOTween.To(transform, 0.05f, parms3);
		
		TweenParms parms4 = new TweenParms();
		parms4.AutoKill(true);
		parms4.Ease(EaseType.EaseInOutCubic);
		parms4.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y - 10f, startingPos.z));
		parms4.Delay(0.25f);
		HOTween.To(transform, 0.05f, parms4);		
		
		TweenParms parms5 = new TweenParms();
		parms5.AutoKill(true);
		parms5.Ease(EaseType.EaseInOutCubic);
		parms5.Prop("localPosition", startingPos);
		parms5.Delay(0.3f);
		
		HOTween.To(transform, 0.025f, parms5);
		
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		if(sprite.color != currentColor)
			sprite.color = currentColor;
	}
}
