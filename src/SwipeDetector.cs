/*
 * While swiping is enabled, reads the direction finder on left-button release. An east or west
 * movement of at least 700 units sends "right" or "left" to gameStickers.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour {
	
	public GameStickers gameStickers;
	
	public bool canDetectSwipe;
	
	public Vector2 mouseDownPos;
	
	public MouseDirectionFinder MDF;
	
	void Start()
	{
		MDF.setDistanceTimer(true, 0.5f);
	}
	
	public void enableSwiping(){
		canDetectSwipe = true;
	}
	
	public void disableSwiping(){
		canDetectSwipe = false;
	}
	
	void Update()
	{
		if(!canDetectSwipe){
			return;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			
			if(MDF.foundMovementDirection){
				if(MDF.movementDirection == "east" && MDF.movementDistance >= 700f) {
					gameStickers.handleSwipe("right");
				}
				if(MDF.movementDirection == "west" && MDF.movementDistance >= 700f) {
					gameStickers.handleSwipe("left");
				}
			}
		}
  	}
}
