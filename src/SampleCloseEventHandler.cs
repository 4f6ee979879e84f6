/*
 * Reactivates this object when the app manager raises its closed event, and unsubscribes on
 * destroy.
 */
using UnityEngine;

public class SampleCloseEventHandler : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// MAAppManager.instance must already exist when Start runs.
		MAAppManager.instance.eventMAClosed+=instance_eventMAClosed;
	}

	void instance_eventMAClosed ()
	{
		this.gameObject.SetActive(true);
	}

	void OnDestroy ()
	{
		if (MAAppManager.instance != null)
			MAAppManager.instance.eventMAClosed-=instance_eventMAClosed;
	}
}
