/*
 * Drag-scrolls the kids guide with the same press, drag, glide and clamp behaviour as the credits
 * container. The scroll range comes from the content that the guide scroller builds.
 */
using UnityEngine;

public class KidsGuide : MonoBehaviour 
{
	public KidsGuideScroller kidsGuideScroller;
	Vector3 lastMousePos;
    float currentVelocity = 0;
    float throwVelocity = 0;
    int posStartingY = -455;
    float containerHeight;
    public bool canScroll = true;

	// Use this for initialization
	void Start () 
	{
		// createContent must run first, because scrollerHeight is read right after it.
		kidsGuideScroller.createContent();
		containerHeight = kidsGuideScroller.scrollerHeight;
	}
	
	public void addListeners()
	{
		
	}
	
	public void removeListeners()
	{
		
	}
	
	
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!canScroll)
		  return;
		
        Vector3 dragPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);        
        
		//grabbing the founds
        if(Input.GetMouseButtonDown(0))
        {
            // Pressing stops any glide and anchors the drag at the current point, so the first
            // delta is zero.
            currentVelocity = 0.0f;
            throwVelocity = 0.0f;
            lastMousePos = dragPos;
        }
        
        if(Input.GetMouseButtonUp(0))
        {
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
            // Speed shrinks by the damper factor each frame while the button is up.
            currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
        }
		
		//--Check Limits
        float pos_y = transform.localPosition.y;
        // The lower limit of -455 is the resting position at the top of the guide.
        if(pos_y <= posStartingY)
        {
            pos_y = posStartingY;
        }

        // Unlike the credits container, the upper limit has no extra buffer. For example, with a
        // height of 1500 and a screen height of 768, it is 1500 - 768 + 100 = 832.
        if(pos_y >= containerHeight - PMGameData.SCREEN_RESOLUTION.y + 100)
        {
            pos_y = containerHeight - PMGameData.SCREEN_RESOLUTION.y + 100;
        }

        transform.localPosition = new Vector3(transform.localPosition.x, pos_y ,transform.localPosition.z);
	}
}
