using UnityEngine;

/// <summary>
/// Marks the line template found by name in Sidewalk. It has no behaviour of its own.
/// </summary>
public class SidewalkLine : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
