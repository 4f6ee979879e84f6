/*
 * Serves as the base for scene controllers: on Start it loads voice-over for the current scene
 * index, finds the BlackBox, turns off multi-touch and disables the back key. Subclasses override
 * the virtual hooks; AddListeners and RemoveListeners toggle PMGameData.CAN_USE_BACK_BTN, which
 * Update checks before routing Escape to HandleBackBtn. LoadNextScene turns
 * PMGameData.NEXT_SCENE_INDEX into a scene load, and OnDisable and OnDestroy tear down listeners
 * and voice-over.
 */
using UnityEngine;



public class ScreenBase : MonoBehaviour {
    
    public BlackBox blackBox;
    public LoadingScreen loadingScreen;
	public PopUp popUp;
	
	
	
    
    
	/** Unity Life Cycle Methods **/
    
    // Awake
    protected void Awake() {
       
    }
    
    // OnEnable
    protected void OnEnable() {
        
    }
    
    // Use this for initialization
    protected void Start()
    {
        this.LoadScreenVO();
        // The BlackBox found in the scene replaces whatever was assigned to the field.
        this.blackBox = FindObjectOfType(typeof(BlackBox)) as BlackBox;
		tk2dUIManager uim = transform.GetComponent<tk2dUIManager>();
        uim.UseMultiTouch = false;
        // The back key stays disabled until a subclass calls AddListeners.
        PMGameData.CAN_USE_BACK_BTN = false;
    }
    
	/** Init Methods **/
	
    public virtual void InitScene(){}
    
    
    public virtual void CreateLoadingScreen() {
        // Existing loading screens are destroyed first so a new one does not stack on top of older
        // ones.
        this.DestroyAllLoadingScreens();
		
        this.loadingScreen = Instantiate(Resources.Load("Loading Screen/LoadingScreen", typeof(LoadingScreen))) as LoadingScreen;
        this.loadingScreen.initLoadingScreen();
    }
    
    public virtual void KillLoadingScreen() {
        // A destroyed Unity object tests false as well as a null one, so a second call does
        // nothing.
        if(this.loadingScreen) {
            this.loadingScreen.killLoadingScreen();
            Destroy(this.loadingScreen.gameObject);
            this.loadingScreen = null;
        }
    }
    
    public virtual void DestroyAllLoadingScreens() {
        // FindObjectsOfType returns only active loaded objects, so inactive loading screens are
        // not removed here.
        LoadingScreen[] loadingScreens = FindObjectsOfType(typeof(LoadingScreen)) as LoadingScreen[];
		
        foreach (LoadingScreen screen in loadingScreens){
            Destroy(screen.gameObject);
        }
		
        // Destroy takes effect at the end of the frame; the reference is cleared now so
        // KillLoadingScreen will not act on it.
        this.loadingScreen = null;
    }
    
    
    public virtual void CreatePopUp(string popUpType) {
		this.popUp = Instantiate(Resources.Load("Pop Up/PopUp", typeof(PopUp))) as PopUp;
		this.popUp.initPopUp(popUpType);
	}
    
    public virtual void DestroyPopUp() {
		this.popUp.destroyPopUp();
        Destroy(this.popUp.gameObject);
    }
    
    
    public virtual void HandlePopUpBtn(string btnName) {
		// The pop-up is removed before the button is handled, so overrides run with it already
		// torn down.
		this.DestroyPopUp();
        
        switch(btnName){
            case "YesBtn":
                break;
            case "NoBtn":
                break;
        }
    }
    
    
    
    public virtual void BlackBoxHideComplete () {
	}
	
	public virtual void BlackBoxShowComplete () {
	}
	

	/** Event Handlers **/
	
    public virtual void AddListeners() {
        // Opening input also enables the back key through the flag that Update reads.
        PMGameData.CAN_USE_BACK_BTN = true;
	}

    public virtual void RemoveListeners() {
        // Closing input disables the back key, so Escape is ignored from here until AddListeners
        // runs again.
        PMGameData.CAN_USE_BACK_BTN = false;
	}
    
    public virtual void HandleOnClickUIItem(tk2dUIItem obj) {
        SoundManager.PlaySceneSound("click", "Shared");
    }
	
    public virtual void HandleBackBtn(){
    }






	/** Load Level Methods **/
	
	public virtual void LoadNextScene(){

		// Menu screens load directly; each game index loads its game scene only when
		// AT_GAME_HUB_LOCATION is true and loads GameHub otherwise. An index with no case loads
		// nothing.
		switch(PMGameData.NEXT_SCENE_INDEX){
			case PMGameData.SCREEN_INIT :
				Application.LoadLevel("ScreenInit");
				break;
			case PMGameData.SCREEN_HOME :
				Application.LoadLevel("ScreenHome");
				break;
			case PMGameData.SCREEN_MESSAGES :
				Application.LoadLevel("ScreenMessages");
				break;
			case PMGameData.GAME_BATH_TIME :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameBathTime");
				}
				else{
					Application.LoadLevel("GameHub");
				}				
				break;
			case PMGameData.GAME_AT_THE_ZOO :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameAtTheZoo");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_PLAYGROUND :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GamePlayground");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_AT_A_PARTY :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameAtAParty");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_PLAY_TIME :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GamePlayTime");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_GROCERY_STORE :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameGroceryStore");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_LIBRARY :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameLibrary");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_IN_THE_GARDEN :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameInTheGarden");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_ON_A_BUS_OR_TRAIN :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameOnABusOrTrain");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_KITCHEN :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameKitchen");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_IN_THE_CAR :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameInTheCar");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_IN_TOWN :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameInTown");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_RESTAURANT :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameRestaurant");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.GAME_STICKERS :
				if(PMGameData.AT_GAME_HUB_LOCATION){
					Application.LoadLevel("GameStickers");
				}
				else{
					Application.LoadLevel("GameHub");
				}
				break;
			case PMGameData.SCREEN_MORE_APPS :
				Application.LoadLevel("ScreenMoreApps");
				break;
            case PMGameData.SCREEN_CREDITS :
                Application.LoadLevel("ScreenCredits");
                break;
		}	
	}

	public virtual void LoadScreenVO(){	
		// Only the home screen has voice-over; any other index does nothing.
		switch(PMGameData.CURRENT_SCENE_INDEX){		
			case PMGameData.SCREEN_HOME:			
				SoundManager.LoadVoiceOver("Home");
				break;
		}
	}
		
	public virtual void UnloadScreenVO(){
		switch(PMGameData.CURRENT_SCENE_INDEX){		
			case PMGameData.SCREEN_HOME:			
				SoundManager.UnloadVoiceOver("Home");
				break;	
		}
	}
	
	
	
	/** MonoBehavior Methods **/
	
	// Update is called once per frame
	protected void Update () {
        // Unity reports the Android back button as Escape, so the hardware back key and the Escape
        // key both reach HandleBackBtn, and only while input is open.
        if (Input.GetKeyDown(KeyCode.Escape) && PMGameData.CAN_USE_BACK_BTN) {
            this.HandleBackBtn();
        }
	}
    
	// LateUpdate is called once per frame
	protected void LateUpdate () {
       
	}
	
	//OnGUI
	protected void OnGUI () {
       
	}
	
	//OnDisable
	protected void OnDisable () {
		// RemoveListeners runs on both disable and destroy; removing a handler that is not
		// subscribed does nothing for a C# event, so the second call does no harm to
		// subscriptions.
		this.RemoveListeners();
	}
	
	//OnDestroy
	protected void OnDestroy () {
		this.RemoveListeners();
		// Unloads voice-over by the same scene-index switch that loaded it.
		this.UnloadScreenVO();
    }

}
