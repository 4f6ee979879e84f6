/*
 * Runs a hub screen with four views laid side by side inside gameHubContent: game content (1), a
 * scrolling item list (2), a full message (3) and parent tips (4). On start it sets title and
 * button text from the first line of a strings file. Unless the next scene index is the stickers
 * game, it then runs a two-step check, activities first and resources second, that may download
 * new messages. checkLatestIndexFile and handleDownloadedNewMessages call each other until both
 * updated flags are true. The hub then refreshes its new-item icons, removes the loading screen
 * and either starts tooltips or enables input. Clicks remove listeners, and changeView slides the
 * container with a tween whose completion hides the views not in use and adds the listeners back.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GameHub : ScreenBase {
	
	/// <summary>
	/// Found with FindObjectOfType in checkTooltips, which replaces any value set in the inspector;
	/// setTooltipFocusItem and handleTooltipHidden use it afterwards.
	/// </summary>
	public TooltipManager tooltipManager;
	
	public GameHubNavBar navBar;
	public GameObject gameHubContent;
	public ParentTips parentTips;
	public GameHubGameContent gameContent;
	public GameHubItemsScrollContainer itemsScrollContainer;
	public FullMessageItem fullMessageItem;
	public GameHubBG bg;
	
	/// <summary>
	/// Which of the four views is showing; changeView sets it before its slide starts, and
	/// HandleBackBtn and the tween completion switch on it.
	/// </summary>
	public int currentViewNum = 1;
	
	/// <summary>
	/// Progress flags for the message check: activities are handled while updatedActivities is
	/// false, resources after it, and the hub is ready once both are true.
	/// </summary>
	public bool updatedActivities;
	public bool updatedResources;
	
	void Awake () {
		base.Awake();
	}
	
	void OnEnable () {
		base.OnEnable();
	}
	
	// Use this for initialization
	void Start () {
		base.Start();
		PMGameData.AT_GAME_HUB_LOCATION = true;
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.SCREEN_GAME_HUB;
		InitScene();
	}
	
	// called whenever the scene needs to be initialzed
	public override void InitScene () {
		base.InitScene();
		
		findSetText();
		
		// check if it's the first time hub is loading
		if (PMGameData.NEXT_SCENE_INDEX == PMGameData.GAME_STICKERS) {
			updatedActivities = true;
			updatedResources = true;
			gameContent.activitiesBtn.gameObject.SetActive(false);
			gameContent.resourcesBtn.gameObject.SetActive(false);
			
			KillLoadingScreen();
			checkTooltips();
		}
		else {
			checkLatestIndexFile();
		}
		blackBox.currentScene = this.gameObject;
		blackBox.hide();
	}
	
	public void findSetText () {
		string fileName = ZUtils.getStringsFileName();
	    TextAsset file = Resources.Load("Strings/" + fileName) as TextAsset;
		// Splits on either a CRLF or an LF line ending; the first line holds the title pair and
		// four content strings separated by '|'.
		string[] lines = file.text.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None);
		
		for (int i=0; i<lines.Length; i++) {
			string[] parts = lines[i].Split("|"[0]);
			
			if (parts[0] == "END") break;
			
			if (i == 0) {
				navBar.SetTitleText(parts[0], parts[1]);
				gameContent.setText(parts[2], parts[3], parts[4], parts[5]);
			}
		}
	}
	
	// checks if last seen is the latest downloaded index.xml file
	// if not it will download messages
	private void checkLatestIndexFile () {
		string name = PushNotificationManager.getName(PMGameData.NEXT_SCENE_INDEX);
		IDData idFile = MMSManager.idDictionary[name];
		
		// if the ids.xml has finished downloading
		if (MMSManager.idDictionaryTemp == null) {
			handleDownloadedNewMessages();
			return;
		}
		
		IDData idFileTemp = MMSManager.idDictionaryTemp[name];
		
		// get latest last ids
		int latestLastActivityID = 0;
		int lastestLastActivityIDTemp = 0;
		
		int latestLastResourceID = 0;
		int latestLastResourceIDTemp = 0;
		
		
		// Only "en" and "es" fill the four ids; any other language leaves them all at 0, so no
		// comparison passes and both steps fall through without downloading.
		if (PMGameData.CURRENT_LANGAUGE == "en") {
			latestLastActivityID = idFileTemp.LAST_ACTIVITY_ID_EN;
			lastestLastActivityIDTemp = idFile.LAST_ACTIVITY_ID_EN;
			
			latestLastResourceID = idFileTemp.LAST_RESOURCE_ID_EN;
			latestLastResourceIDTemp = idFile.LAST_RESOURCE_ID_EN;
		}
		
		if (PMGameData.CURRENT_LANGAUGE == "es") {
			latestLastActivityID = idFileTemp.LAST_ACTIVITY_ID_ES;
			lastestLastActivityIDTemp = idFile.LAST_ACTIVITY_ID_ES;
			
			latestLastResourceID = idFileTemp.LAST_RESOURCE_ID_ES;
			latestLastResourceIDTemp = idFile.LAST_RESOURCE_ID_ES;
		}
		
		// The activity step always runs before the resource step, so the loading screen it creates
		// already exists when the resource branch sets its flags.
		if (!updatedActivities) {
			CreateLoadingScreen();
			loadingScreen.ignoreLoadingComplete = true;
			// check activities
			if (latestLastActivityID > lastestLastActivityIDTemp) {
				PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = "activity";
				PushNotificationManager.loadCurrentMessages(PMGameData.NEXT_SCENE_INDEX, "activity");
				PushNotificationManager.downloadNewMessages(PMGameData.NEXT_SCENE_INDEX, "activity");
			}
			else {
				handleDownloadedNewMessages();
			}
		}
		else if (!updatedResources) {
			// check resources
			if (latestLastResourceID > latestLastResourceIDTemp) {
				// Clears the completion flags on the loading screen created in the activity step
				// before the resource download starts.
				loadingScreen.loadingComplete = false;
				loadingScreen.ignoreLoadingComplete = false;
				PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = "resource";
				PushNotificationManager.loadCurrentMessages(PMGameData.NEXT_SCENE_INDEX, "resource");
				PushNotificationManager.downloadNewMessages(PMGameData.NEXT_SCENE_INDEX, "resource");
			}
			else {
				handleDownloadedNewMessages();
			}
		}
	
		else {
			// Both steps are done, so the view type is cleared and handleDownloadedNewMessages
			// takes its final branch.
			PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = string.Empty;
			handleDownloadedNewMessages();
		}
	}
	
	/// <summary>
	/// Each call marks one step done and re-enters the check. Trace with nothing to download: the
	/// first call sets updatedActivities and the check runs the resource step. The second call sets
	/// updatedResources and the check reaches its last branch. The third call finishes loading.
	/// </summary>
	public void handleDownloadedNewMessages () {
		if (!updatedActivities) {
			updatedActivities = true;
			checkLatestIndexFile();
		}
		else if (!updatedResources) {
			updatedResources = true;
			checkLatestIndexFile();
		}
		else {
			gameContent.updateNewIcons();
			KillLoadingScreen();
			checkTooltips();
		}
	}
	
	// called when BlackBox is done hiding
	public override void BlackBoxHideComplete () {
		base.BlackBoxHideComplete();
	}
	
	public void checkTooltips () {
		// Listeners are only enabled here when tooltips are finished or skipped; otherwise the
		// tooltip sequence starts at index 4.
		if (PMGameData.GAME_HUB_TOOLTIPS_COMPLETE || PMGameData.NEXT_SCENE_INDEX == PMGameData.GAME_STICKERS) {
			AddListeners();
		}
		else {
			tooltipManager = (TooltipManager)FindObjectOfType(typeof(TooltipManager));
			tooltipManager.currentIndex = 4;
			setTooltipFocusItem();
			tooltipManager.createTooltip();
		}
	}
	
	/// <summary>
	/// Maps tooltip index 4, 5 and 6 to the parent tips, activities and resources buttons; any
	/// other index leaves focusedItem unchanged.
	/// </summary>
	public void setTooltipFocusItem () {
		if (tooltipManager.currentIndex == 4) {
			tooltipManager.focusedItem = gameContent.parentTipsBtn.gameObject;
		}
		if (tooltipManager.currentIndex == 5) {
			tooltipManager.focusedItem = gameContent.activitiesBtn.gameObject;
		}
		if (tooltipManager.currentIndex == 6) {
			tooltipManager.focusedItem = gameContent.resourcesBtn.gameObject;
		}
	}
	
	/// <summary>
	/// Points focus at the button for the tooltip manager's current index, then creates the next
	/// tooltip.
	/// </summary>
	public void handleTooltipHidden () {
		setTooltipFocusItem();
		tooltipManager.createTooltip();
	}
	
	// called when BlackBox is done showing
	public override void BlackBoxShowComplete () {
		base.BlackBoxShowComplete();
		// The next scene loads only after the black box has finished showing.
		LoadNextScene();
	}
	
	// adds listeners to UIItems in a scene
	public override void AddListeners () {
		base.AddListeners();
		
		navBar.addListeners();
		gameContent.addListeners();
	}
	
	// removes listeners to UIItems in a scene
	public override void RemoveListeners () {
		base.RemoveListeners();
		
		navBar.removeListeners();
		gameContent.removeListeners();
	}
	
	// called in response to a UIItem click
	public override void HandleOnClickUIItem (tk2dUIItem obj) {
		
		// Input stays off during a transition; handleChangeViewTweenComplete adds listeners back
		// after a view change, while PlayBtn and leaving to home change scene instead.
		RemoveListeners();
		
		PMGoogleAnalytics analytics = (PMGoogleAnalytics)FindObjectOfType(typeof(PMGoogleAnalytics));
		base.HandleOnClickUIItem(obj);
		
		// handle click 
		switch (obj.name) {
		case "BackBtn":
			HandleBackBtn();
			break;
		case "PlayBtn":
			analytics.trackEvent(2, PMGameData.NEXT_SCENE_INDEX, "Game", 0);
			SoundManager.PlayVoiceOver("play_" + PMGameData.CURRENT_LANGAUGE, "Shared", 0f, false, false);
			blackBox.show();
			break;
		case "ParentTipsBtn":
			analytics.trackEvent(2, PMGameData.NEXT_SCENE_INDEX, "Parent Tips", 0);
			PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = "parent_tips";
			changeView(4, "parent_tips");
			break;
		case "ActivitiesBtn":
			analytics.trackEvent(2, PMGameData.NEXT_SCENE_INDEX, "Activities", 0);
			PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = "activity";
			// Both list buttons load messages with an empty type; typeOfItems tells the scroll
			// container which list to show.
			PushNotificationManager.loadCurrentMessages(PMGameData.NEXT_SCENE_INDEX, string.Empty);
			itemsScrollContainer.typeOfItems = "activities";
			changeView(2, "activity");
			break;
		case "ResourcesBtn":
			analytics.trackEvent(2, PMGameData.NEXT_SCENE_INDEX, "Resources", 0);
			PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = "resource";
			PushNotificationManager.loadCurrentMessages(PMGameData.NEXT_SCENE_INDEX, string.Empty);
			itemsScrollContainer.typeOfItems = "resources";
			changeView(2, "resource");
			break;
		}
		
		
		
	}
	
	// triggers back action
	public override void HandleBackBtn () {
		RemoveListeners();
		// Views 2 and 4 go back to view 1, and view 3 goes back to the list of the current view
		// type. View 1 sets the next scene to home and shows the black box.
		switch (currentViewNum) {
		case 1:
			PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_HOME;
			blackBox.show();
			break;
		case 2:
			changeView(1);
			break;
		case 3:
			changeView(2, PMGameData.CURRENT_GAME_HUB_VIEW_TYPE);
			break;
		case 4:
			changeView(1);
			break;
		}
		
	}
	
	/// <summary>
	/// md defaults to an empty MessageData and is only read for view 3.
	/// </summary>
	public void changeView (int newViewNum, string newViewType = "", MessageData md = new MessageData()) {
		float anmTime = 0.5f;
		Vector3 newPos = new Vector3(0,0,0);
		
		// Must be read before currentViewNum is overwritten, so the item list can tell that it is
		// being returned to from a full message.
		bool fromFullItemView = false;
		if (currentViewNum == 3) {
			fromFullItemView = true;
		}
		
		currentViewNum = newViewNum;
		
		// The target view is turned on before the slide so it is visible while moving, and newPos
		// is the container offset that brings it on screen: 0, -2500, -5000 or 2500 for views 1 to
		// 4.
		switch (newViewNum) {
		case 1:
			navBar.sortBar.hideBar(anmTime);
			gameContent.updateNewIcons();
			gameContent.gameObject.SetActive(true);
			
			changeBGColor("blue", anmTime);
			
			newPos = new Vector3(0,0,0);
			break;
		case 2:
			navBar.sortBar.showBar(anmTime, false, false);
			itemsScrollContainer.fromFullItem = fromFullItemView;
			itemsScrollContainer.gameObject.SetActive(true);
			
			changeBGColor("blue", anmTime);
			
			newPos = new Vector3(-2500,0,0);
			break;
		case 3:
			// Audio messages show the sort bar with its third flag set; all other content types
			// leave it false.
			if (md.CONTENT_TYPE == "audio") {
				navBar.sortBar.showBar(anmTime, true, true);
			}
			else {
				navBar.sortBar.showBar(anmTime, true, false);
			}
			
			fullMessageItem.initFullMessageItem(md);
			fullMessageItem.gameObject.SetActive(true);
			
			changeBGColor("blue", anmTime);
			
			newPos = new Vector3(-5000,0,0);
			break;
		case 4:
			navBar.sortBar.hideBar(anmTime);
			parentTips.gameObject.SetActive(true);
			
			changeBGColor("blue", anmTime);
			
			newPos = new Vector3(2500,0,0);
			break;
		}
		
		// A linear 0.5 s slide of the container's localPosition that is freed when done; its
		// completion handler deactivates the other views.
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.LinearInOut);
		parms.Prop("localPosition", newPos);
		parms.OnComplete(handleChangeViewTweenComplete);
		HOTween.To(gameHubContent.transform, anmTime, parms);
	}
	
	/// <summary>
	/// Tweens the colour of the hub background, the nav bar background and the sort bar background
	/// together over the same time.
	/// </summary>
	public void changeBGColor (string colorString, float tweenTime) {
		bg.changeColor(colorString, tweenTime);
		navBar.bg.changeColor(colorString, tweenTime);
		navBar.sortBar.bg.changeColor(colorString, tweenTime);
	}
	
	/// <summary>
	/// Turns off the three views other than currentViewNum, leaving only the view that slid in
	/// active, then re-enables input.
	/// </summary>
	private void handleChangeViewTweenComplete (TweenEvent e) {
		switch (currentViewNum) {
		case 1:
			itemsScrollContainer.gameObject.SetActive(false);
			fullMessageItem.gameObject.SetActive(false);
			parentTips.gameObject.SetActive(false);
			break;
		case 2:
			gameContent.gameObject.SetActive(false);
			fullMessageItem.gameObject.SetActive(false);
			parentTips.gameObject.SetActive(false);
			break;
		case 3:
			gameContent.gameObject.SetActive(false);
			itemsScrollContainer.gameObject.SetActive(false);
			parentTips.gameObject.SetActive(false);
			break;
		case 4:
			gameContent.gameObject.SetActive(false);
			itemsScrollContainer.gameObject.SetActive(false);
			fullMessageItem.gameObject.SetActive(false);
			break;
		}
		
		AddListeners();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}
	
	void LateUpdate () {
		base.LateUpdate();
	}
	
	void OnGUI () {
		base.OnGUI();
	}
	
	void OnDisable () {
		base.OnDisable();
	}
	
	void OnDestroy () {
		// Clears the hub's static flags so scenes loaded after this one do not read the hub's view
		// type or location.
		PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = string.Empty;
		PMGameData.AT_GAME_HUB_LOCATION = false;
		base.OnDestroy();
	}
}
