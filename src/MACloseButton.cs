/*
 * Closes the catalog on a click, or on the Escape key, which it turns into the same OnClick
 * message.
 */
using UnityEngine;

public class MACloseButton : MonoBehaviour {
	
    private void Update()
    {
	    if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            Debug.Log("Close shortcut pressed");
            this.gameObject.SendMessage("OnClick");
        }
	}
    void OnClick () 
    {
        MAAppManager.instance.OnAppClosed();
    }
}
