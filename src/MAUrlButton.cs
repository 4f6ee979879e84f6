/*
 * Opens the url field when clicked, with a fixed default address.
 */
using UnityEngine;

public class MAUrlButton : MonoBehaviour 
{
	public string url="http://apps.example/";
	
	void OnClick()
	{
		Application.OpenURL(url);
	}
}
