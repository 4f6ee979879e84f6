using UnityEngine;

/// <summary>
/// Placed on a letter line's arrow object, which BathTimeLetterLine shows and hides.
/// </summary>
public class BathTimeArrow : MonoBehaviour 
{

	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
