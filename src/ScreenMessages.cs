using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ScreenMessages : ScreenBase {
	
	public MessagesNavBar navBar;
	public MessagesScrollContainer messagesScrollContainer;
	public FullMessageItem fullMessageItem;
	
	void Awake () {
		// The lifecycle methods below only forward to ScreenBase.
		base.Awake();
	}
	
	void OnEnable () {
		base.OnEnable();
	}
	
	// Use this for initialization
	void Start () {
		base.Start();
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.SCREEN_MESSAGES;
		// Loads messages for scene index 2 with no type filter, before InitScene builds the list
		// items from them.
		PushNotificationManager.loadCurrentMessages(2, string.Empty);
		InitScene();
	}
	
	// called whenever the scene needs to be initialzed
	public override void InitScene () {
		base.InitScene();
		blackBox.currentScene = this.gameObject;
		navBar.SetTitleText("MESSAGES", "MENSAJES");
		navBar.sortBar.showBar(0, false, false);
		navBar.sortBar.updateSortingBtns();
		blackBox.hide();
	}
	
	// called when BlackBox is done hiding
	public override void BlackBoxHideComplete () {
		base.BlackBoxHideComplete();
		// Buttons only respond once the fade-in cover has fully hidden.
		AddListeners();
	}
	
	// called when BlackBox is done showing
	public override void BlackBoxShowComplete () {
		base.BlackBoxShowComplete();
		LoadNextScene();
	}
	
	// adds listeners to UIItems in a scene
	public override void AddListeners () {
		base.AddListeners();
		
		navBar.addListeners();
		messagesScrollContainer.addMessageItemListeners();
	}
	
	// removes listeners to UIItems in a scene
	public override void RemoveListeners () {
		base.RemoveListeners();
		
		navBar.removeListeners();
		messagesScrollContainer.removeMessageItemListeners();
	}
	
	// called in response to a UIItem click
	public override void HandleOnClickUIItem (tk2dUIItem obj) {
		base.HandleOnClickUIItem(obj);
		
		// handle click for BackBtn
		switch (obj.name) {
		case "BackBtn":
			HandleBackBtn();
			break;
		case "TrashBtn":
			// The delete-all prompt opens only when real messages exist; listeners stay off until
			// the popup answers.
			if (messagesScrollContainer.getNumMessages() > 0) {
				RemoveListeners();
				CreatePopUp("pop_up_type_delete_all_messages");
			}
			break;
		}
	}
	
	// triggers back action
	public override void HandleBackBtn () {
		// While a full message is open the list is parked off-screen with interaction off, so Back
		// returns to the list instead of leaving.
		if (messagesScrollContainer.ignoreInteraction) {
			showAllMessages();
			return;
		}
		
		RemoveListeners();
		PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_HOME;
		blackBox.show();
	}
	
	public void showFullMessageItem (MessageData md) {
		if (md.CONTENT_TYPE == "audio") {
			navBar.sortBar.showBar(0.5f, true, true);
		}
		else {
			navBar.sortBar.showBar(0.5f, true, false);
		}
		
		messagesScrollContainer.hideLeft();
		
		fullMessageItem.initFullMessageItem(md);
		fullMessageItem.gameObject.SetActive(true);
		fullMessageItem.showCenter();
	}
	
	public void showAllMessages () {
		navBar.sortBar.showBar(0.5f, false, false);
		// The list is rebuilt so any state changed while reading the full message shows up.
		messagesScrollContainer.destroyAllMessageItems();
		messagesScrollContainer.createItems();
		messagesScrollContainer.showCenter();
		fullMessageItem.hideRight();
	}
	
	public override void CreatePopUp (string popUpType) {
		base.CreatePopUp(popUpType);
	}
	
	// handles popUp btn callback
	public override void HandlePopUpBtn (string btnName) {
		switch (btnName) {
		case "YesBtn":
		messagesScrollContainer.trashAllNotifications();
			break;
		case "NoBtn":
			print ("DON'T DELETE ALL MESSAGES");
			break;
		}
		// Listeners are restored whatever the answer, undoing the removal made before the popup
		// opened.
		AddListeners();
		base.HandlePopUpBtn(btnName);
	}
	
	// destorys the popUp if one has been spawned
	public override void DestroyPopUp () {
		base.DestroyPopUp();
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
		base.OnDestroy();
	}
}
