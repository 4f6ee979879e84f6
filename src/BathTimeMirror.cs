/*
 * Groups the mirror's drawer and letters; initDrawing only makes the drawer start listening for
 * strokes.
 */
using UnityEngine;

public class BathTimeMirror : MonoBehaviour 
{
	public BathTimeDrawer bathTimeDrawer;
	public BathTimeLetters bathTimeLetters;
	public BathTimeData currentBathTimeData;
	
	void Start () 
	{
	}
	
	public void initDrawing()
	{
		bathTimeDrawer.startDrawing();
	}

	void Update () 
	{

	}
}
