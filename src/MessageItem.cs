/*
 * Shows one row of a message list: a title shrunk to a width that depends on difficulty and
 * language, plus the description, difficulty label, new icon and heart icon. A press on the
 * content arms swipe tracking. Update then uses MouseDirectionFinder to slide the content left,
 * revealing a trash button, or back to hide it. Clicks are ignored once a swipe direction has been
 * found. View marks the message read and opens it in the current scene. Trash marks it read and
 * trashed, saves it, slides the row off and hands it to the scene's scroll container to close the
 * gap.
 */
using UnityEngine;
using Holoville.HOTween;

public class MessageItem : MonoBehaviour {

	public int id = -1;
	public MessageData messageData;
	
	public bool trashed = false;
	public bool read = false;
	public bool favorited = false;
	
	/// <summary>
	/// Its foundMovementDirection tells a swipe from a tap, and its movementDirection picks the
	/// trash action.
	/// </summary>
	private MouseDirectionFinder mouseDirectionFinder;
	/// <summary>
	/// isSelectedItem is set when the content is pressed and cleared on release; handledDirection
	/// limits each press to one swipe action.
	/// </summary>
	private bool handledDirection;
	private bool isSelectedItem;
	
	public string contentType;
	public string url;
	
	public tk2dUIItem content;
	public tk2dUIItem bigTrashBtn;
	public tk2dUIItem viewBtn;
	public tk2dSprite newIcon;
	public tk2dSprite heartIcon;
	public tk2dTextMesh txtTitle;
	public tk2dTextMesh txtBody;
	public tk2dTextMesh txtDifficulty;
	public int itemDifficulty = 0;
	
	/// <summary>
	/// Content x position while the trash button is hidden; leftXPos is its position while the
	/// button is revealed.
	/// </summary>
	private float centerPos = 0;
	public bool isEmptyItem;
	
	/// <summary>
	/// Guards addBtnListeners so repeated init calls subscribe only once.
	/// </summary>
	private bool hasListeners;
	
	private EaseType currentEaseType = EaseType.EaseInOutCubic;
    private float leftXPos = -422;		

	void Start(){
		// Get Mouse direction finder
		mouseDirectionFinder = GetComponent<MouseDirectionFinder>();
		// Detection is on in all four directions, but only west and east trigger actions in
		// Update.
		mouseDirectionFinder.setFindDirections(true, true, true, true);
	}
	
	public void initEmptyMessageItem(){
		txtTitle.gameObject.SetActive(true);
		txtBody.gameObject.SetActive(true);
		
		// Only en and es set text; any other language leaves the meshes' existing text in place.
		if(PMGameData.CURRENT_LANGAUGE == "en"){
			txtTitle.text = "No messages at this time.";			
			txtBody.text = "Please check back at a later time.";			
		}
		if(PMGameData.CURRENT_LANGAUGE == "es"){
			txtTitle.text = "Ningún mensage por ahora.";			
			txtBody.text = "Por favor verifique más tarde.";			
		}
	}
	
	public void initMessageItem(MessageData md){
		messageData = md;
		id = messageData.ID;
		
		viewBtn.gameObject.SetActive(true);
		
		// checkDifficulty must run first because it sets itemDifficulty, which picks the title
		// width. For en at difficulty 2, a title 1800 wide gets 1260/1800, a scale of 0.7. If no
		// case matches, maxWidth stays 0 and the scale becomes 0.
		checkDifficulty();
		float maxWidth = 0;
		switch(itemDifficulty){
		case 0: //none
			maxWidth = 1620;
			break;
		case 1: //low
			if(PMGameData.CURRENT_LANGAUGE == "en"){
				maxWidth = 1390;
			}
			if(PMGameData.CURRENT_LANGAUGE == "es"){
				maxWidth = 1395;
			}
			break;
		case 2: //med
			if(PMGameData.CURRENT_LANGAUGE == "en"){
				maxWidth = 1260;
			}
			if(PMGameData.CURRENT_LANGAUGE == "es"){
				maxWidth = 1018;
			}
			break;
		case 3: //high
			if(PMGameData.CURRENT_LANGAUGE == "en"){
				maxWidth = 1080;
			}
			if(PMGameData.CURRENT_LANGAUGE == "es"){
				maxWidth = 1011;
			}
			break;
		}
		
		txtTitle.text = messageData.TITLE;
		txtTitle.gameObject.SetActive(true);
		
		float estimatedWidth = txtTitle.GetEstimatedMeshBoundsForString(txtTitle.text).extents.x * 2;
		float scaleRatio = maxWidth / estimatedWidth;
	
		if(scaleRatio >= 1){
			scaleRatio = 1;
		}
		
		txtTitle.transform.localScale = new Vector3(scaleRatio,scaleRatio, 1);
		
		txtBody.text = messageData.DESCRIPTION;
		txtBody.gameObject.SetActive(true);
		
		contentType = messageData.CONTENT_TYPE;
		
		checkRead();
		checkFavorited();
		
		addBtnListeners();
	}
	
	public void checkDifficulty(){
		itemDifficulty = messageData.DIFFICULTY;
		// Values outside 0 to 3 leave the label as it was.
		switch(itemDifficulty){
		case 0: //none
			txtDifficulty.gameObject.SetActive(false);
			break;
		case 1: //low
		case 2: //med
		case 3: //high
			txtDifficulty.text = ZUtils.getDifficultyString(itemDifficulty);
			txtDifficulty.gameObject.SetActive(true);
			break;
		}
	}
	
	public void checkRead(){
		read = messageData.READ;
		if(read){
			newIcon.gameObject.SetActive(false);
		} else {
			newIcon.gameObject.SetActive(true);
		}
	}
	
	public void checkFavorited(){
		favorited = messageData.FAVORITED;
		if(favorited){
			heartIcon.gameObject.SetActive(true);
		} else {
			heartIcon.gameObject.SetActive(false);
		}
	}
	
	public void addBtnListeners(){
		if(hasListeners){ return;}
		hasListeners = true;
		content.OnDownUIItem += HandleOnDownUIItem;
		
		viewBtn.OnClickUIItem += HandleOnClickUIItem;
		bigTrashBtn.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeBtnListeners(){
		hasListeners = false;
		content.OnDownUIItem -= HandleOnDownUIItem;
		
		viewBtn.OnClickUIItem -= HandleOnClickUIItem;
		bigTrashBtn.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	private void HandleOnDownUIItem(tk2dUIItem obj){
		switch(obj.name){
		case "Content":
			isSelectedItem = true;
			handledDirection = false;
			break;
		}
		
	}
	
	private void HandleOnClickUIItem(tk2dUIItem obj){
		// Once a drag direction has been detected, clicks are ignored, so a swipe does not also
		// count as a tap.
		if(mouseDirectionFinder.foundMovementDirection == false){
			SoundManager.PlaySceneSound("click", PMGameData.SCENE_SHARED, true);
			switch(obj.name){
			case "ViewBtn":
				// Marks the message read, saves it and hides the new icon before opening the full
				// message.
				messageData.READ = true;
                PushNotificationManager.messagesDictionary[messageData.ID.ToString()] = messageData;
                PushNotificationManager.saveMessages();
				checkRead();
				if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES){
					ScreenMessages _sm = (ScreenMessages)FindObjectOfType(typeof(ScreenMessages));
					_sm.showFullMessageItem(messageData);
				}
				if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_GAME_HUB){
					GameHub _gameHub = (GameHub)FindObjectOfType(typeof(GameHub));
					_gameHub.RemoveListeners();
					_gameHub.changeView(3, 
					                    PMGameData.CURRENT_GAME_HUB_VIEW_TYPE, 
					                    messageData);	
				} 
				break;
			case "Content":
				break;
			case "BigTrashBtn":
				// Trashing also marks the message read; the row then slides away.
				messageData.READ = true;
				messageData.TRASHED = true;
                PushNotificationManager.messagesDictionary[messageData.ID.ToString()] = messageData;
                PushNotificationManager.saveMessages();
				slideOffAndDelete();
				break;
			}
		}
	}
	
	/// <summary>
	/// Retracts the trash button, then slides the row to x -2330 over 0.25 s. The completion
	/// handler passes the row to the current scene's scroll container.
	/// </summary>
	public void slideOffAndDelete(){
		hideTrashBtn();
		Vector3 newPos = new Vector3(-2330, transform.localPosition.y, transform.localPosition.z);
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(currentEaseType);
		parms.Prop("localPosition", newPos);
		parms.OnComplete(handleSlideOffAndDeleteTween);
		HOTween.To(transform, 0.25f, parms);
	}
	
	public void handleSlideOffAndDeleteTween(TweenEvent e){
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES){
			ScreenMessages _sm = (ScreenMessages)FindObjectOfType(typeof(ScreenMessages));
			_sm.messagesScrollContainer.slideItemsUp(this);
		}
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_GAME_HUB){
			GameHub _gameHub = (GameHub)FindObjectOfType(typeof(GameHub));
			_gameHub.itemsScrollContainer.slideItemsUp(this);
		}
	}
	
	public void slideUp(float newYPos){
		Vector3 newPos = new Vector3(transform.localPosition.x, newYPos, transform.localPosition.z);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		
		parms.Ease(currentEaseType);
		parms.Prop("localPosition", newPos);
		HOTween.To(transform, 0.25f, parms);
	}
	
	/// <summary>
	/// Activates the button before the content slides to leftXPos, so the button is visible as the
	/// content uncovers it.
	/// </summary>
	public void showTrashBtn(){
		bigTrashBtn.gameObject.SetActive(true);
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(currentEaseType);
		parms.Prop("localPosition", new Vector3(leftXPos, 0, 0));
		parms.OnComplete(handleShowTrashBtn);
		HOTween.To(content.transform, 0.25f, parms);
	}
	
	private void handleShowTrashBtn(TweenEvent e){
		// offet the trashbtn in front of the content only after showing it.
		bigTrashBtn.transform.localPosition = new Vector3(bigTrashBtn.transform.localPosition.x, bigTrashBtn.transform.localPosition.y, -2);
	}
	
	public void hideTrashBtn(){
		// Pushes the button back to z 2 at once, then slides the content home and deactivates the
		// button when that finishes.
		bigTrashBtn.transform.localPosition = new Vector3(bigTrashBtn.transform.localPosition.x, bigTrashBtn.transform.localPosition.y, 2);
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(currentEaseType);
		parms.Prop("localPosition", new Vector3(centerPos, 0, 0));
		parms.OnComplete(unactivateBigTrashBtn);
		HOTween.To(content.transform, 0.25f, parms);
	}
	
	private void unactivateBigTrashBtn(TweenEvent e){
		bigTrashBtn.gameObject.SetActive(false);
	}
	
	private void Update(){
		if(newIcon != null){
			// Resets the new icon's sprite every frame from the current language, for example
			// "messages_new_icon_es".
			newIcon.SetSprite("messages_new_icon_" + PMGameData.CURRENT_LANGAUGE);
		}
		if(isSelectedItem){
			// Acts once per press on the first direction found: west reveals the trash button and
			// east hides it.
			if(mouseDirectionFinder.foundMovementDirection && !handledDirection){
				handledDirection = true;
				string movementDirection = mouseDirectionFinder.movementDirection;
				if(movementDirection == "west"){
					showTrashBtn();
				}
				if(movementDirection == "east"){
					hideTrashBtn();
				}
			}
			// Releasing the mouse ends the press, so the next press can swipe again.
			if (Input.GetMouseButton(0) == false){
				handledDirection = false;
				isSelectedItem = false;
			}
		}
	}	
}
