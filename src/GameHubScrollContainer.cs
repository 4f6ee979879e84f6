using UnityEngine;

/// <summary>
/// Drag scroller with momentum for a container of fixed height.
/// </summary>
public class GameHubScrollContainer : MonoBehaviour
{
	//this is not used yet
	public bool ignoreInteraction;
	
	private Vector3 lastMousePos;
	private float currentVelocity;
	private float throwVelocity;
	
	//this is how far we can scroll down, only if we actually need it because there are lots of items
	private float containerHeight = 1540 + 1270 + 500; //temporary number for now because we need to have the container height not be the same as what's currently visible
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void initScrollContainer()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		//scroll
		if(containerHeight > PMGameData.SCREEN_RESOLUTION.y)
		{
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
				currentVelocity = throwVelocity;
			}
			
			if(Input.GetMouseButton(0))
			{
				
				// The last frame's delta becomes the release speed.
				throwVelocity = (tempPos.y - lastMousePos.y) * 1.0f;
				float tempYPos = transform.localPosition.y - (lastMousePos.y - tempPos.y) * 1.0f;
				transform.localPosition = new Vector3(transform.localPosition.x, tempYPos, transform.localPosition.z);
				
				lastMousePos = tempPos;
			}
			else
			{
				float tempYPos = transform.localPosition.y + currentVelocity;
				transform.localPosition = new Vector3(transform.localPosition.x, tempYPos, transform.localPosition.z);
				// Momentum shrinks by the shared damper each frame while released.
				currentVelocity = currentVelocity * PMGameData.THROW_VELOCITY_DAMPER;
			}
			
			//clamp to bounds
			float yPos = transform.localPosition.y;
			if(yPos <= 0.0f)
			{
				yPos = 0.0f;
			}
			// The bottom limit is 200 past the content height minus the screen height; the top
			// limit is 0.
			if(yPos >= containerHeight + 200 - PMGameData.SCREEN_RESOLUTION.y)
			{
				yPos = containerHeight + 200 - PMGameData.SCREEN_RESOLUTION.y;
			}
			transform.localPosition = new Vector3(transform.localPosition.x, yPos, transform.localPosition.z);
		}
		
	}
}
