/*
 * Scrolls a sprite sideways each frame and, once it has fully left the screen, moves it to the
 * opposite edge so it drifts past endlessly. The wrap bounds come from the shared screen
 * resolution and the sprite's rendered width.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
    public enum movementDirection
    {
        Left,
        Right
    }
    public tk2dSprite sprite;
    public movementDirection direction;
    public float movementSpeed = 1f;

	// Use this for initialization
	void Start () {
        sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {

        Vector3 startPos = transform.localPosition;
        Vector3 newPos = startPos;
        
        if (direction == movementDirection.Left) {
            // Half the screen width plus half the sprite width puts the sprite fully off screen.
            // For example, with a 1024-wide screen and a 200-wide sprite, passing x = -612 snaps
            // it to 612.
            if (startPos.x < -(PMGameData.SCREEN_RESOLUTION.x / 2f) - (sprite.GetComponent<Renderer>().bounds.size.x / 2f)) {
                startPos = new Vector3((PMGameData.SCREEN_RESOLUTION.x / 2f) + (sprite.GetComponent<Renderer>().bounds.size.x / 2f), startPos.y, startPos.z);
            }

            // Moves movementSpeed units per frame, not per second.
            newPos = new Vector3(startPos.x - movementSpeed, startPos.y, startPos.z);
        } 
        if (direction == movementDirection.Right) {
            // Mirror of the left case: passing the right bound snaps the sprite to the left bound.
            if (startPos.x > ((PMGameData.SCREEN_RESOLUTION.x / 2f) + (sprite.GetComponent<Renderer>().bounds.size.x / 2f))) {
                startPos = new Vector3(-(PMGameData.SCREEN_RESOLUTION.x / 2f) - (sprite.GetComponent<Renderer>().bounds.size.x / 2f), startPos.y, startPos.z);
            }
            
            newPos = new Vector3(startPos.x + movementSpeed, startPos.y, startPos.z);
        }
        
        transform.localPosition = newPos;
	}
}
