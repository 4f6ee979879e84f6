/*
 * Holds the blender's state and colors the smoothie. setCurrentKitchenData supplies the level
 * data, and blend marks the blender busy, picks the color and starts the content animation.
 * resetBlender turns the button back to position 1, drops its click listener and clears the
 * content and splatters. Items read isBlending to decide whether they may be grabbed again after
 * returning.
 */
using System;
using Holoville.HOTween;
using UnityEngine;

public class KitchenBlender : MonoBehaviour
{
	public KitchenData currentKitchenData = null;
	public KitchenBlenderBtn blenderBtn = null;
	public GameObject blenderItemsHolder;
	public BlenderContent blenderContent = null;
	public BlenderSplatters blenderSplatters = null;
	
	public PolygonCollider2D dropZone = null;
	public PolygonCollider2D tableZone = null;
	public PolygonCollider2D blendZone = null;
	
	public bool isBlending = false;
	public Color currentColor;
	public Color colorGreen;
	public Color colorRed;
	public Color colorOrange;
	public Color colorYellow;
	
	void Start()
	{
		
	}
	
	public void resetBlender()
	{
		isBlending = false;
		
		blenderBtn.resetBlenderBtn();
		
		resetSmoothie();
	}
	
	public void resetSmoothie()
	{
		blenderContent.reset();
		blenderSplatters.reset();
	}
	
	public void setCurrentKitchenData(KitchenData data)
	{
		currentKitchenData = data;
	}
	
	public void blend()
	{
		isBlending = true;
		
		setSmoothieColor();
		blenderContent.blend();
	}
	
	/// <summary>
	/// Maps SMOOTHIE_COLOR to one of the four inspector colors. An unrecognised string leaves
	/// currentColor as it was, and that color is still pushed to the content and splatters.
	/// </summary>
	public void setSmoothieColor()
	{
		
		switch (currentKitchenData.SMOOTHIE_COLOR)
		{
			case "green":
				currentColor = colorGreen;
				break;
			case "red":
				currentColor = colorRed;
				break;
			case "orange":
				currentColor = colorOrange;
				break;
			case "yellow":
				currentColor = colorYellow;
				break;
			case "random":
				// The integer overload excludes its upper bound, so this yields 1 to 4, one value
				// per color.
				int random = UnityEngine.Random.Range(1,5);
				switch (random)
				{
					case 1:
						currentColor = colorGreen;
						break;
					case 2:
						currentColor = colorRed;
						break;
					case 3:
						currentColor = colorOrange;
						break;
					case 4:
						currentColor = colorYellow;
						break;
				}
				break;
			default:
				break;
		}
		
		blenderContent.setColor(currentColor);
		blenderSplatters.setColor(currentColor);
	}
	
	
	public void initBlenderBtn()
	{
		blenderBtn.addListeners();
		blenderBtn.startGlow();
	}
	
	
	void Update()
	{
	
	}
}
