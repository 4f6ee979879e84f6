/*
 * Drag-scrolls the credits text vertically and lets it keep gliding after release. Start chooses
 * the English or Spanish content and its height, and Update moves this transform and clamps it.
 * The view button asks the credits screen to switch view.
 */
using UnityEngine;

public class CreditsScrollContainer : MonoBehaviour 
{
	public ScreenCredits screenCredits;
	public GameObject contentEN;
	public GameObject contentES;
	public GameObject currentContent;
	public GameObject kidsGuideBox;
	public tk2dUIItem kidsGuideViewBtn;
	public GameObject bg;

    private Vector3 lastMousePos;
    private float currentVelocity = 0;
    private float throwVelocity = 0;
    int posStartingY = -410;
	int contentBufferY = 870;
    float containerHeight;
    public bool canScroll = true;

	// Use this for initialization
	void Start () 
	{
		// For any language code other than "en" or "es", neither branch runs. containerHeight then
		// stays 0 and both content objects keep their scene state.
		if(PMGameData.CURRENT_LANGAUGE == "en")
		{
			contentEN.gameObject.SetActive(true);
			contentES.gameObject.SetActive(false);
			currentContent = contentEN;
			containerHeight = 2240;
		}
		
		if(PMGameData.CURRENT_LANGAUGE == "es")
		{
			contentEN.gameObject.SetActive (false);
			contentES.gameObject.SetActive(true);
			currentContent = contentES;
			containerHeight = 2575;
		}
	}
	
	public void addListeners()
	{
		kidsGuideViewBtn.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeListeners()
	{
		kidsGuideViewBtn.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
		SoundManager.PlaySceneSound("click", "Shared", true, false, 0f);
		// Only an item named "ViewBtn" switches the view, but the click sound plays for every
		// item.
		if(obj.name == "ViewBtn")
		{
			screenCredits.changeViewType(1);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!canScroll)
		  return;
		
        // Working in world space means drag deltas are measured in the same units as
        // localPosition, as long as the parent is unscaled.
        Vector3 dragPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);        
        
		//grabbing the founds
        if(Input.GetMouseButtonDown(0))
        {
            // A new press cancels any glide. Setting lastMousePos here makes the first drag delta
            // zero, so the content does not jump.
            currentVelocity = 0.0f;
            throwVelocity = 0.0f;
            lastMousePos = dragPos;
        }
        
        if(Input.GetMouseButtonUp(0))
        {
            // This check runs before the GetMouseButton branch, so the else branch starts the
            // glide on the same frame as the release.
            currentVelocity = throwVelocity;
        }
		
        if(Input.GetMouseButton(0))
        {
            //change y to move it up/down
            throwVelocity = (dragPos.y - lastMousePos .y)*1.0f;
            float posY = transform.localPosition.y - ((lastMousePos.y - dragPos.y) * 1.0f);
			transform.localPosition = new Vector3(transform.localPosition.x, posY ,transform.localPosition.z);
            lastMousePos = dragPos;
        }
        else
        {
           //change y to move it up/down
            float throwVel = transform.localPosition.y + currentVelocity;
   		    transform.localPosition = new Vector3(transform.localPosition.x,throwVel,transform.localPosition.z);
            // Each frame the speed is multiplied by the damper. A damper below 1 makes the glide
            // fade out.
            currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
        }
		
		//--Check Limits
        float pos_y = transform.localPosition.y;
        if(pos_y <= posStartingY)
        {
            pos_y = posStartingY;
        }

        // The upper limit lets the bottom of the content scroll into view. For English with a
        // screen height of 768, it is 870 + 2240 - 768 + 100 = 2442.
        if(pos_y >= contentBufferY + containerHeight - PMGameData.SCREEN_RESOLUTION.y + 100)
        {
            pos_y = contentBufferY + containerHeight - PMGameData.SCREEN_RESOLUTION.y + 100;
        }

        transform.localPosition = new Vector3(transform.localPosition.x, pos_y ,transform.localPosition.z);
	}
}
