/*
 * Controls the credits scene, which holds two panels inside screenContent: the credits scroller
 * (view 0) and the kids guide (view 1). Start records the scene index and fades in through the
 * BlackBox, and input is enabled once the hide completes. changeViewType slides screenContent
 * between the panels and deactivates the one left behind when the tween ends. The back key steps
 * from the guide to the credits, then out to the home screen through a BlackBox show that ends in
 * LoadNextScene.
 */
using UnityEngine;

public class ScreenCredits : ScreenBase {

	public CreditsNavBar navBar;
	public GameObject screenContent;
	public CreditsScrollContainer creditsScrollContainer;
	public KidsGuide kidsGuide;

	public int currentViewNum = 1;
	
	
    
	/** Unity Life Cycle Methods **/
    
	// Awake
	new void Awake () {
		base.Awake();	
	}
    
	// OnEnable
	new void OnEnable () {
		base.OnEnable();	
    }
    
	// Use this for initialization
	new void Start () {
		base.Start();
		
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.SCREEN_CREDITS;
		this.InitScene();
	}


	/**  Init Methods **/

    public override void InitScene(){
        base.InitScene();
		this.blackBox.currentScene = this.gameObject;
		this.blackBox.hide();
		// The credits panel is the starting view, overriding the field's initial value.
		currentViewNum = 0;
    }
	
	public override void BlackBoxHideComplete () {
        base.BlackBoxHideComplete();
       	this.AddListeners();   
	}
	
	public override void BlackBoxShowComplete () {
        base.BlackBoxShowComplete();
		this.LoadNextScene();  	
	}



	/** Event Handlers **/
	
    public override void AddListeners(){
    	base.AddListeners();
		navBar.addListeners();
		creditsScrollContainer.addListeners();
		kidsGuide.addListeners();
    }

    public override void RemoveListeners(){
		base.RemoveListeners();
		navBar.removeListeners();
        creditsScrollContainer.removeListeners();
		kidsGuide.removeListeners();
    }

	public void removeScrolling() {
		creditsScrollContainer.canScroll = false;
		kidsGuide.canScroll = false;
	}

    public override void HandleOnClickUIItem(tk2dUIItem obj){
        base.HandleOnClickUIItem(obj);
		
        switch(obj.name) { 
			case "BackBtn":
				this.HandleBackBtn();
				break;
		}
    }

    public override void HandleBackBtn(){
		switch(currentViewNum) {
			case 0:
				this.RemoveListeners();
				// Input and scrolling are turned off before the fade, so nothing reacts while the
				// scene is leaving.
				this.removeScrolling();
				PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_HOME;
				this.blackBox.show();
				break;
			case 1:
				this.changeViewType(0);
				break;
		}
    }


	public void changeViewType(int newViewNum) {
		float tweenTime = 0.5f;
		Vector3 toPos = new Vector3(0f, 0f, 0f);

		switch(newViewNum) {
			case 0:
				// The incoming panel is activated before the slide so it is visible while
				// screenContent moves; only one panel scrolls at a time.
				creditsScrollContainer.gameObject.SetActive(true);
				

				creditsScrollContainer.canScroll = true;
				kidsGuide.canScroll = false;
				toPos = new Vector3(0f, 0f, 0f);
				break;
			case 1:
				kidsGuide.gameObject.SetActive(true);
				

				creditsScrollContainer.canScroll = false;
				kidsGuide.canScroll = true;
				// View 1 is reached by sliding the container to x 2500; view 0 returns it to the
				// origin.
				toPos = new Vector3(2500f, 0f, 0f);
				break;
		}
		

		// Stored before the tween starts, so the completion handler and the back key both see the
		// new view.
		this.currentViewNum = newViewNum;

		Holoville.HOTween.TweenParms tp = new Holoville.HOTween.TweenParms();
		tp.AutoKill(true);
		tp.Ease(Holoville.HOTween.EaseType.EaseInOutCubic);					
		tp.Prop("localPosition", toPos);
		tp.OnComplete(handleChangeViewTweenComplete);
		
		Holoville.HOTween.HOTween.To(screenContent.transform, tweenTime, tp);
	}

	private void handleChangeViewTweenComplete(Holoville.HOTween.TweenEvent e) {
		// The panel that is not in the current view is deactivated, after the slide has finished.
		switch(currentViewNum) {
			case 0:
				kidsGuide.gameObject.SetActive(false);
				break;
			case 1:
				creditsScrollContainer.gameObject.SetActive(false);
				break;
		}
	}



	
	
    
    
	/** Pop Up Methods **/
    public override void CreatePopUp(string popUpType) {
		base.CreatePopUp(popUpType);
	}
    
    public override void HandlePopUpBtn(string btnName) {
        base.HandlePopUpBtn(btnName);
    }

    public override void DestroyPopUp() {
		base.DestroyPopUp();
    }
    
    



	/** MonoBehavior Methods **/
	
	// Update is called once per frame
	new void Update () {
		base.Update();
	}
    
	// LateUpdate is called once per frame
	new void LateUpdate () {
        base.LateUpdate();
	}
	
	//OnGUI
	new void OnGUI () {
        base.OnGUI();
	}
	
	//OnDisable
	new void OnDisable () {
		base.OnDisable();
	}
	
	//OnDestroy
	new void OnDestroy () {
		base.OnDestroy();
	}
	
	
	
	
	
	
}
