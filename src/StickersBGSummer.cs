using UnityEngine;

/// <summary>
/// Summer background; enable and disable have no effect.
/// </summary>
public class StickersBGSummer : MonoBehaviour {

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
