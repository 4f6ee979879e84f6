using UnityEngine;

public class CreditsTextLink : MonoBehaviour 
{
	public string URL;
	tk2dUIItem uiItem;
	// Use this for initialization
	void Start () 
	{
		uiItem = GetComponent<tk2dUIItem>();
		// A tk2dUIItem is required on this object; clicks open URL.
		uiItem.OnClickUIItem += HandleOnClickUIItem;
	}
	
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
		 Application.OpenURL(URL);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
