/*
 * Builds and scrolls the parent tips page. Start loads the tips through ParentTipsManager, creates
 * one ParentTipsText per entry and stacks them downward in bodyTextContainer by measuring each
 * one's rendered height. It then sizes the white backing box and the scrollable height from the
 * total. OnEnable puts the scroll container back at the top and sets the nav bar title. Update
 * lets the user drag the container vertically with a fling that slows down, clamped between the
 * top and the bottom of the content.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParentTips : MonoBehaviour
{
	public GameHub gameHub;
	public GameObject scrollContainer;
	public GameObject bodyTextContainer;
	public tk2dSlicedSprite whiteBox;
	public ParentTipsText parentTipsText;
	public Vector2 currentBodyTextPos = new Vector2(0.0f, 0.0f);
	
	private Vector3 lastMousePos;
	private float currentVelocity;
	private float throwVelocity;
	
	//this is how far we can scroll down, only if we actually need it because there are lots of items
	private float containerHeight;
	
	public tk2dFontData subheadRegular40;
	public tk2dFontData subheadBold40;
	
	// Use this for initialization
	void Start ()
	{
		//init vars
		currentBodyTextPos = new Vector2(0.0f, 0.0f);
		
		name = "ParentTips";
		
		ParentTipsManager.loadTips();
		
		List<string> keysList = new List<string>(ParentTipsManager.parentTipsDictionary.Keys);
		
		for(int i = 0; i < ParentTipsManager.parentTipsDictionary.Count; i++)
		{
			ParentTipsData parentTipsData = ParentTipsManager.parentTipsDictionary[keysList[i]];
			ParentTipsText g = (ParentTipsText)Instantiate(parentTipsText);
			g.name = "ParentTipsText" + i.ToString();
			
			if(parentTipsData.FONT_NAME == "velvatix_kids_subhead_regular_40")
			{
				// The regular font goes on both meshes, but the bold font is set only on txt1750,
				// so a bullet entry keeps txt1700's current font.
				g.txt1750.font = subheadRegular40;
				g.txt1700.font = subheadRegular40;
			}
			
			if(parentTipsData.FONT_NAME == "velvatix_kids_subhead_bold_40")
			{
				g.txt1750.font = subheadBold40;
			}
			
			if(parentTipsData.IS_BULLET)
				g.txt1700.Commit();
			else
				g.txt1750.Commit();
			
			g.transform.parent = bodyTextContainer.transform;
			
			//set the current pos
			g.transform.localPosition = new Vector3(currentBodyTextPos.x, currentBodyTextPos.y);
			
			//update body pos variable and get estimated bounds
			string formattedString = string.Empty;
			float boundsY = 0.0f;
			
			if(parentTipsData.IS_BULLET)
			{
				// Measurement uses the mesh's word wrap width as it stands at this point, because
				// updateText, which sets the 1700 or 1750 width, runs only afterwards.
				formattedString = (g.txt1700.FormatText(parentTipsData.COPY));
				boundsY = g.txt1700.GetEstimatedMeshBoundsForString(formattedString).extents.y * 2.0f;
			}
			else
			{
				formattedString = (g.txt1750.FormatText(parentTipsData.COPY));
				boundsY = g.txt1750.GetEstimatedMeshBoundsForString(formattedString).extents.y * 2.0f;
			}

			// Example: starting at y 0, a tip 120 high with padding 30 puts the next tip at y
			// -150.
			currentBodyTextPos = new Vector2(currentBodyTextPos.x, currentBodyTextPos.y - boundsY - parentTipsData.TEXT_PADDING);
			
			
			g.updateText(parentTipsData.IS_BULLET, parentTipsData.COPY);
		}
		
		//get the new height and update the white box
		Vector2 dimensions = new Vector2(1960, -currentBodyTextPos.y + 200);
		whiteBox.dimensions = dimensions;
		
		containerHeight = -whiteBox.transform.localPosition.y + whiteBox.dimensions.y + 200;
	}
	
	void OnEnable()
	{
		scrollContainer.transform.localPosition = new Vector3(0, 0, 0);
		
		//set title text
		gameHub.navBar.SetTitleText("PARENT TIPS", "PADRES CONSEJOS");
	}


	public void initParentTips()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		//scroll
		if(containerHeight > PMGameData.SCREEN_RESOLUTION.y)
		{
			// Scrolling only runs once content is taller than the screen, and containerHeight
			// stays 0 until Start has run. The pointer is taken in world space, and each frame's
			// change in its y is added to the container's y.
			Vector3 tempPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	
			//reset while touching
			if(Input.GetMouseButtonDown(0))
			{
				currentVelocity = 0.0f;
				throwVelocity = 0.0f;
				lastMousePos = tempPos;
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				// On release, the last drag step becomes the fling speed. GetMouseButton is
				// already false on that frame, so the coasting branch below applies the fling at
				// once and damps it by THROW_VELOCITY_DAMPER each frame.
				currentVelocity = throwVelocity;
			}
			
			if(Input.GetMouseButton(0))
			{
				
				throwVelocity = (tempPos.y - lastMousePos.y) * 1.0f;
				float tempYPos = scrollContainer.transform.localPosition.y - (lastMousePos.y - tempPos.y) * 1.0f;
				scrollContainer.transform.localPosition = new Vector3(scrollContainer.transform.localPosition.x, tempYPos, scrollContainer.transform.localPosition.z);
				
				lastMousePos = tempPos;
			}
			else
			{
				float tempYPos = scrollContainer.transform.localPosition.y + currentVelocity;
				scrollContainer.transform.localPosition = new Vector3(scrollContainer.transform.localPosition.x, tempYPos, scrollContainer.transform.localPosition.z);
				currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
			}
			
			//clamp to bounds
			float yPos = scrollContainer.transform.localPosition.y;
			if(yPos <= 0.0f)
			{
				yPos = 0.0f;
			}
			// The lower limit is containerHeight minus the screen height, for example 3100 - 1536
			// = 1564 on a 1536-high screen. The position is clamped after every move, including
			// flings.
			if(yPos >= containerHeight - PMGameData.SCREEN_RESOLUTION.y)
			{
				yPos = containerHeight - PMGameData.SCREEN_RESOLUTION.y;
			}
			scrollContainer.transform.localPosition = new Vector3(scrollContainer.transform.localPosition.x, yPos, scrollContainer.transform.localPosition.z);
		}
	}
}
