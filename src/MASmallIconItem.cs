/*
 * Shows one small app tile and opens its URL when clicked.
 */
using UnityEngine;

public class MASmallIconItem : MonoBehaviour 
{
	public UILabel title;
	public UITexture pic;
	public string url{get;set;}
	
	void OnClick()
	{
		Application.OpenURL(url);
	}
}
