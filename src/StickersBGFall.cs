using UnityEngine;

/// <summary>
/// Fall background; tree animations run only while this object is enabled.
/// </summary>
public class StickersBGFall : MonoBehaviour {

	public StickerFallTree treeLeft;
	public StickerFallTree treeRight;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void OnEnable()
	{
		treeLeft.enableAnimation();
		treeRight.enableAnimation();
	}
	
	void OnDisable()
	{
		treeLeft.disableAnimation();
		treeRight.disableAnimation();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
