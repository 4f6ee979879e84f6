/*
 * Moves one road line segment. Each frame its distance grows by the car speed, and the road's
 * curve value at that distance sets its height scale and how far it drops from a fixed start
 * point.
 */
using UnityEngine;

public class RoadLineMask : MonoBehaviour {
	
	private GameInTheCar gameInTheCar;
	private CarRoad roadObject;
	
	private float distance;
	private bool didSpawnNext;
	private Vector3 startPosition;
	
	public void Init() {
		gameInTheCar = FindObjectOfType(typeof(GameInTheCar)) as GameInTheCar;
		roadObject = FindObjectOfType(typeof(CarRoad)) as CarRoad;
		
		startPosition = new Vector3(-10, 892, -1);
		distance = 1;
		didSpawnNext = false;
	}
	
	// Use this for initialization
	public void Start() {
	
	}
	
	public void Move(float amount) {
		distance += amount;
		
		float ampVar = roadObject.CurveFromDistance(distance);
		// A curve value of 50 gives a height scale of 1.5 and a local y of 892 - 50 = 842.
		float heightMult = 1 + (ampVar/100);
		
		// Past distance 20 each mask spawns at most one successor, keeping the lines chained.
		// Below y 0 it destroys itself and sets preLinesDone.
		if (distance > 20 && didSpawnNext == false) {
			gameInTheCar.spawnLineMask();
			didSpawnNext = true;
		}
		
		transform.localScale = new Vector3(1, heightMult, 1);
		transform.localPosition = startPosition+new Vector3(0, 0-ampVar, 0);
		
		if (transform.localPosition.y < 0) {
			Destroy(gameObject);
			
			gameInTheCar.preLinesDone = true;
		}
	}
	
	public void Update() {
		Move(gameInTheCar.carSpeed*Time.deltaTime);
	}
}
