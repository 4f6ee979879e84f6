/*
 * Each frame, destroys its object once its renderer, or a child Sign's renderer, lies wholly left
 * or right of the Ground renderer or reaches below Ground's bottom edge.
 */
using UnityEngine;

public class DestroyOnExit : MonoBehaviour {

	private GameObject background;
	
	// Use this for initialization
	void Start () {
		background = GameObject.Find("Ground");
	}
	
	// Update is called once per frame
	void Update () {
		
		Renderer tempRend = GetComponent<Renderer>();
		
		// Without a renderer of its own, the last child named Sign supplies the bounds.
		if (!tempRend) {
			foreach (Transform tempObj in transform) {
				if (tempObj.name == "Sign") {
					tempRend = tempObj.GetComponent<Renderer>();
				}
			}
		}
		
		if (tempRend) {
			if (tempRend.bounds.max.x < background.GetComponent<Renderer>().bounds.min.x || 
				tempRend.bounds.min.x > background.GetComponent<Renderer>().bounds.max.x || 
				tempRend.bounds.min.y < background.GetComponent<Renderer>().bounds.min.y) {
				
				Destroy(gameObject);
			}
		}
	}
}
