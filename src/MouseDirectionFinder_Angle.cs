/*
 * Turns a left-button drag into a compass word. The press point is stored in world space, and on
 * each later frame while the button is held the drag's angle and length from that point are
 * measured. Once the drag is long enough and its angle falls in a sector enabled by
 * setFindDirections, movementDirection and foundMovementDirection are set, and checking stops
 * until the next press. All four sectors are off until setFindDirections is called.
 */
using UnityEngine;

public class MouseDirectionFinder_Angle : MonoBehaviour {
	
	public string movementDirection = string.Empty;
	public bool foundMovementDirection;
	private Vector3 mouseDownPos;
	
	private bool findNorth;
	private bool findEast;
	private bool findSouth;
	private bool findWest;
	
	void Start () {
		
	}
	
	private float AngleFromVectors(Vector3 vec1, Vector3 vec2){
		Vector2 v1 = new Vector2(vec1.x, vec1.y);
		Vector2 v2 = new Vector2(vec2.x, vec2.y);
		Vector2 v3 = v2 - v1;
        // Atan2(x, y) rather than (y, x) measures clockwise from straight up: a drag up is 0,
        // right 90, down 180 and left 270. A drag of (-1, 0) gives -90, which is shifted to 270.
        float angleInRadians = Mathf.Atan2(v3.x, v3.y);
        float angleInDegrees = angleInRadians * (180 / Mathf.PI);
        if(angleInDegrees < 0)
            angleInDegrees += 360;
		return angleInDegrees;
	}
	
	private float DistanceFromVectors(Vector3 vec1, Vector3 vec2){
		float dx = vec1.x - vec2.x;
	    float dy = vec1.y - vec2.y;
	    return Mathf.Sqrt(dx * dx + dy * dy);
	}
	
	public void setFindDirections(bool north = true,bool east = true,bool south = true,bool west = true){
		findNorth = north;
		findEast = east;
		findSouth = south;
		findWest = west;
	}
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0)) {
			foundMovementDirection = false;
			movementDirection = string.Empty;
			mouseDownPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
		}
		if(Input.GetMouseButton(0) && !foundMovementDirection) {
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float angle = AngleFromVectors(mouseDownPos,mousePosition);
			float dist = DistanceFromVectors(mouseDownPos,mousePosition);
			// With 80, north covers above 280 or below 80, east 80–100, south 100–260 and west
			// 260–280. An angle exactly on a boundary matches no sector, so the drag keeps being
			// checked.
			float bufferAngle = 80;
			
			if(dist < PMGameData.MOVEMENT_BUFFER_DISTANCE) {
				return;
			}
			
			if(findNorth){
				if(angle > (360-bufferAngle) || angle < (0+bufferAngle)){
					movementDirection = "north";
					foundMovementDirection = true;
				}	
			}
			if(findEast){
				if(angle > (0+bufferAngle) && angle < (180 - bufferAngle)){
					movementDirection = "east";
					foundMovementDirection = true;
				}	
			}
			if(findSouth){
				if(angle > (180 - bufferAngle) && angle < (180 + bufferAngle)){
					movementDirection = "south";
					foundMovementDirection = true;		
				}
			}
			if(findWest){
				if(angle > (180 + bufferAngle) && angle < (360 - bufferAngle)){
					movementDirection = "west";
					foundMovementDirection = true;
				}
			}
			
		}
		
	}
	
	
}
