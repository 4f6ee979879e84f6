/*
 * Quits the application when this object is clicked.
 */
using UnityEngine;

public class appQuit : MonoBehaviour 
{
	void OnClick()
	{
		Application.Quit();
	}
}
