/*
 * When clicked, loads the app manager with null and hides the target object.
 */
using UnityEngine;

public class testButton : MonoBehaviour 
{
	public int btype;
	public GameObject objectToDisable;
	
	void OnClick()
	{
		MAAppManager.instance.LoadApp(null);
		objectToDisable.SetActive(false);
	}
}
