using UnityEngine;
using System.Collections.Generic;

public class ScreenMoreApps : ScreenBase 
{
	static Dictionary<string, int> gi;
	
	void Awake () 
	{
		base.Awake();
	}
	
	// This function is called when the object becomes enabled and active.
	void OnEnable () 
	{
		base.OnEnable();
	}
	
	// Use this for initialization
	void Start () 
	{
		base.Start();
		//=============================================================================
		PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_MORE_APPS;
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.SCREEN_MORE_APPS;
		//LETS DO THIS
		InitScene();

		MAAppManager.instance.LoadApp(null);
		// Closing the promotion runs the same exit path as the back button.
		MAAppManager.instance.eventMAClosed+=instance_eventMAClosed;
	}
	
	// overwrite this function in inherited classes to call a specific init function
	public override void InitScene()
	{
		//OVERIDE THIS FUNCTION IN EXTENDED CLASSES.
		base.InitScene();
		blackBox.currentScene = this.gameObject;
		blackBox.hide();
	}
	
  public override void BlackBoxHideComplete()
  {
	base.BlackBoxHideComplete();
	
	// Listeners are attached only after the fade-in finishes, so taps during the fade are ignored.
	AddListeners();
  }
	
  public override void BlackBoxShowComplete()
  {	
	base.BlackBoxShowComplete();
	// Leaves for NEXT_SCENE_INDEX once the cover is fully shown.
	LoadNextScene();
  }

	public override void AddListeners()
	{
	  base.AddListeners();
	}
	
	public override void RemoveListeners()
	{
	  base.RemoveListeners();
	}
	
	private void HandleOnClickUIItem(tk2dUIItem obj)
	{
		switch(obj.name)
		{
			default : break;
		}
	}
	
	public override void HandleBackBtn()
	{
		RemoveListeners();
		MAAppManager.instance.eventMAClosed-=instance_eventMAClosed;
		// The index is set before show(), because the scene loads when show completes.
		PMGameData.NEXT_SCENE_INDEX=PMGameData.SCREEN_HOME;
		blackBox.show();
	}
	
	void instance_eventMAClosed ()
	{
		HandleBackBtn();
	}
	
	// Update is called once per frame
	void Update () 
	{
		base.Update();
	}
	
	void LateUpdate()
	{
		base.LateUpdate();
	}
	
	void OnGUI()
	{
		base.OnGUI();
	}
	
	void OnDisable()
    {
		base.OnDisable();
    }
    
    void OnDestroy()
    {
		if (MAAppManager.instance != null)
			MAAppManager.instance.eventMAClosed-=instance_eventMAClosed;
		base.OnDestroy();
    }
}
