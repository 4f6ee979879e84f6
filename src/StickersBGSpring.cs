using UnityEngine;

/// <summary>
/// Spring background; enable and disable have no effect.
/// </summary>
public class StickersBGSpring : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
