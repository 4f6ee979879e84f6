using UnityEngine;

/// <summary>
/// Winter background; enable and disable have no effect.
/// </summary>
public class StickersBGWinter : MonoBehaviour {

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
