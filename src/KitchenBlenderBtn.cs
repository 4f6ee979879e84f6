/*
 * Runs the blender's rotary button. A click counts only when no item is still tweening; the button
 * then drops its listener, stops glowing, asks GameKitchen to blend and rotates through position 2
 * to 3. The glow is a ping-pong of two tweens on highlightAlpha that keep chaining while isGlowing
 * is true, and Update copies that alpha onto the highlight each frame. resetBlenderBtn removes the
 * listener, so addListeners must run again before a click is heard.
 */
using Holoville.HOTween;
using UnityEngine;

public class KitchenBlenderBtn : MonoBehaviour
{
	public tk2dUIItem uiItem = null;
	public tk2dSprite highlight = null;
	public float highlightAlpha;
	public bool isGlowing;
	/// <summary>
	/// Set only when a rotation tween finishes, so during a move it still holds the previous
	/// position.
	/// </summary>
	public int currentBtnPosition = 1;
	public float btnAngle1 = 38;
	public float btnAngle2 = 0;
	public float btnAngle3 = -38;
	
	void Start()
	{
		uiItem = GetComponent<tk2dUIItem>();
	}
	
	public void resetBlenderBtn()
	{
		updateBtnPosition(1);
		removeListeners();
	}
	
	public void addListeners()
	{
		uiItem.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeListeners()
	{
		uiItem.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	void HandleOnClickUIItem (tk2dUIItem obj)
	{	
		// A click is ignored while any item is still in its move-above-blender or shrink tweens.
		GameKitchen gameKitchen = FindObjectOfType(typeof(GameKitchen)) as GameKitchen;
		if (!gameKitchen.kitchenItemsContainer.areThereAnyItemsOutOfPosition())
		{
			removeListeners();
			
			updateBtnPosition(2);
			
			stopGlow();
			
			blendItems();
		}
	}
	
	public void updateBtnPosition(int targetBtnPosition)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.Linear);
		parms.Delay(0);
		
		switch (targetBtnPosition)
		{
			case 1:
				parms.Prop("localRotation", Quaternion.Euler(new Vector3(0,0,btnAngle1)));
				parms.OnComplete(handleBtnPositionChangeComplete,1);
				break;
			case 2:
				parms.Prop("localRotation", Quaternion.Euler(new Vector3(0,0,btnAngle2)));
				parms.OnComplete(handleBtnPositionChangeComplete,2);
				break;
			case 3:
				parms.Prop("localRotation", Quaternion.Euler(new Vector3(0,0,btnAngle3)));
				parms.OnComplete(handleBtnPositionChangeComplete,3);
				break;
			
		}
		HOTween.To(transform, 0.5f, parms);
	}
	
	void handleBtnPositionChangeComplete(TweenEvent e)
	{
		// The target passed to OnComplete comes back as the first parameter. Reaching 2 at once
		// chains a turn to 3, so a click rotates 38 to 0 to -38 degrees over two half-second
		// tweens.
		currentBtnPosition = (int)e.parms[0];
		
		if (currentBtnPosition == 2)
		{
			updateBtnPosition(3);
		}
	}
	
	void blendItems()
	{
		GameKitchen gameKitchen = FindObjectOfType(typeof(GameKitchen)) as GameKitchen;
		gameKitchen.blendItems();
	}
	
	public void startGlow()
	{
		highlightAlpha = 0;
		highlight.gameObject.SetActive(true);
		isGlowing = true;
		showGlow();
	}
	
	public void stopGlow()
	{
		isGlowing = false;
		highlightAlpha = 0;
		highlight.gameObject.SetActive(false);
	}
	
	void showGlow()
	{
		if (isGlowing)
		{
			TweenParms parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.Linear);
			parms.Prop("highlightAlpha", 0.9f);
			parms.Delay(0.4f);
			parms.OnComplete(hideGlow);
			HOTween.To(this, 0.2f, parms);
		}
	}
	
	void hideGlow()
	{
		if (isGlowing)
		{
			TweenParms parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.Linear);
			parms.Prop("highlightAlpha", 0);
			parms.Delay(0);
			parms.OnComplete(showGlow);
			HOTween.To(this, 0.2f, parms);
		}
	}
	
	void Update()
	{
		if (highlight.gameObject.activeInHierarchy)
		{
			highlight.color = new Color(1f, 1f, 1f, highlightAlpha);
		}
	}
}
