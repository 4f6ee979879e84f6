/*
 * Classifies a mouse or touch drag as north, east, south or west once it passes a buffer distance,
 * and records how far it went. Callers enable directions with setFindDirections, optionally set a
 * timer window with setDistanceTimer, then read the public fields. Each press clears the previous
 * result.
 */
using UnityEngine;

public class MouseDirectionFinder : MonoBehaviour
{
	public bool foundMovementDirection = false;
	private Vector3 mouseDownPos = Vector3.zero;
	
	public bool useDistanceTimer = false;
	private float defaultDistanceTimer = 0;
	public float distanceTimer = 0;
	
	public string movementDirection = string.Empty;
	public float movementDistance;
	
	/// <summary>
	/// All false until setFindDirections runs, so no direction is found before that call.
	/// </summary>
	private bool findNorth = false;
	private bool findEast = false;
	private bool findSouth = false;
	private bool findWest = false;
	
	private void Start()
	{
	}
	
	public void setFindDirections(bool north = true, bool east = true, bool south = true, bool west = true) 
	{
		findNorth = north;
		findEast = east;
		findSouth = south;
		findWest = west;
	}
	
	/// <summary>
	/// Stores the window limit only; distanceTimer itself restarts at 0 on each press.
	/// </summary>
	public void setDistanceTimer(bool useTimer, float time) 
	{
		useDistanceTimer = useTimer;
		defaultDistanceTimer = time;
	}
	
	private void Update()
	{
		if(Input.GetMouseButtonDown(0)) 
		{
			foundMovementDirection = false;
			movementDistance = 0.0f;
			movementDirection = string.Empty;
			mouseDownPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			distanceTimer = 0.0f;
		}
		
		if(Input.GetMouseButton(0)) 
		{
			Vector3 mouseCurrentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			// NORTH
			if(findNorth) 
			{
				// Checks run in the order north, east, south, west. If a drag passes the buffer on
				// both axes in the same frame, the earlier check wins. Example: with buffer 0.5, a
				// press at y 0 held at y 0.6 gives north, since 0 < 0.6 - 0.5.
				if(mouseDownPos.y < mouseCurrentPos.y - PMGameData.MOVEMENT_BUFFER_DISTANCE && !foundMovementDirection) 
				{
					movementDirection = "north";
					foundMovementDirection = true;
					
					// Without the timer, the distance is fixed at the frame of detection and not
					// updated afterwards.
					if(!useDistanceTimer) 
					{
						// Get the distance traveled
						movementDistance = Mathf.Abs(mouseDownPos.y - mouseCurrentPos.y);
					}
				}
			}
			
			// EAST
			if(findEast) 
			{
				if(mouseDownPos.x < mouseCurrentPos.x - PMGameData.MOVEMENT_BUFFER_DISTANCE && !foundMovementDirection) 
				{
					movementDirection = "east";
					foundMovementDirection = true;
					
					if(!useDistanceTimer) 
					{
						// Get the distance traveled
						movementDistance = Mathf.Abs(mouseDownPos.x - mouseCurrentPos.x);
					}
				}
			}
			
			// SOUTH
			if(findSouth) 
			{
				if(mouseDownPos.y > mouseCurrentPos.y + PMGameData.MOVEMENT_BUFFER_DISTANCE && !foundMovementDirection) 
				{
					movementDirection = "south";
					foundMovementDirection = true;
						
					if(!useDistanceTimer) 
					{
						// Get the distance traveled
						movementDistance = Mathf.Abs(mouseDownPos.y - mouseCurrentPos.y);
					}
				}
			}
			
			// WEST
			if(findWest) 
			{
				if(mouseDownPos.x > mouseCurrentPos.x + PMGameData.MOVEMENT_BUFFER_DISTANCE && !foundMovementDirection) 
				{
					movementDirection = "west";
					foundMovementDirection = true;
					
					if(!useDistanceTimer) 
					{
						// Get the distance traveled
						movementDistance = Mathf.Abs(mouseDownPos.x - mouseCurrentPos.x);
					}
				}
			}
			
			// With the timer, the distance keeps updating along the found axis until distanceTimer
			// passes the limit, then freezes. The timer counts from the first held frame, whether
			// or not a direction has been found yet.
			if(useDistanceTimer) 
			{
				distanceTimer += Time.deltaTime;
				
				if(foundMovementDirection && distanceTimer <= defaultDistanceTimer) 
				{
					if(movementDirection == "north" || movementDirection == "south") 
					{
						movementDistance = movementDistance = Mathf.Abs(mouseDownPos.y - mouseCurrentPos.y);
					}
					
					if(movementDirection == "east" || movementDirection == "west") 
					{
						movementDistance = Mathf.Abs(mouseDownPos.x - mouseCurrentPos.x);
					}
				}
			}
		}
	}
	
}
