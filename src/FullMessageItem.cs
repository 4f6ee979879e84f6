/*
 * Shows one message on a full screen. initFullMessageItem copies the message's text into the
 * title, subtitle and body meshes, then shows the URL button, image box or audio player according
 * to CONTENT_TYPE, and stacks the visible parts downward, sizing the white background and trash
 * button to fit. Image and audio messages raise the scene's loading screen, and
 * contentDownloadComplete takes it down and lays the content out again. When the stack is taller
 * than the screen, Update gives drag scrolling with decaying momentum. Favoriting and trashing
 * write the changed MessageData back through PushNotificationManager and save it.
 */
using UnityEngine;
using Holoville.HOTween;

public class FullMessageItem : MonoBehaviour {

	/// <summary>
	/// Stays -1 until initFullMessageItem copies the message's ID.
	/// </summary>
	public int id = -1;
	public MessageData messageData;
	public bool trashed = false;
	
	/// <summary>
	/// Share of scroll momentum kept each frame after release. A flick of 40 units moves the panel
	/// 40, then 36, then 32.4, fading toward zero.
	/// </summary>
	private float velocityDamper = 0.9f;
	
	public tk2dSlicedSprite whiteBG;
	public FullMessageAudioPlayer audioPlayer;
	public FullMessageImageBox imageBox;
	
	public tk2dTextMesh txtTitle;
	public tk2dTextMesh txtSubtitle;
	public tk2dTextMesh txtBody;
	public tk2dTextMesh txtURL;
	public tk2dUIItem urlBtn;
	
	public bool favorited = false;
	public tk2dSprite heartIcon;
	
	public tk2dUIItem trashBtn;
	
	private Vector3 lastMousePos;
	private float currentVelocity;
	/// <summary>
	/// While the button is down, throwVelocity holds the last frame's drag delta. On release it
	/// becomes currentVelocity, which Update then decays.
	/// </summary>
	private float throwVelocity;
	
	/// <summary>
	/// Total scrollable height, set by updateContentPositions and read by Update.
	/// </summary>
	private float containerHeight;
	
	void Start(){	
	}
	
	/// <summary>
	/// Parks the panel offscreen to the right each time it is enabled, at a distance that depends
	/// on the scene; showCenter tweens it in later.
	/// </summary>
	void OnEnable(){
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_FEEDS){
			transform.localPosition = new Vector3(2500, 0, 0);
		}
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_GAME_HUB){
			transform.localPosition = new Vector3(5000,0,0);			
		}
	}
	
	/// <summary>
	/// messageData is set first because checkFavorited and checkContentType both read it. Layout
	/// runs after all the text is assigned because it measures that text.
	/// </summary>
	public void initFullMessageItem(MessageData md){
		messageData = md;
		id = messageData.ID;
		
		checkFavorited();
		
		txtTitle.text = messageData.TITLE;
		float maxWidth = 1800;
		// Width is twice the extents. A title 3600 wide gives a ratio of 0.5. One 1200 wide gives
		// 1.5, which is clamped to 1, so titles only ever shrink. An empty title measures 0, which
		// gives infinity, and that also clamps to 1.
		float estimatedWidth = txtTitle.GetEstimatedMeshBoundsForString(txtTitle.text).extents.x * 2;
		float scaleRatio = maxWidth / estimatedWidth;
	
		if(scaleRatio >= 1){
			scaleRatio = 1;
		}
		txtTitle.transform.localScale = new Vector3(scaleRatio,scaleRatio, 1);
		txtTitle.gameObject.SetActive(true);
		
		txtSubtitle.text = messageData.SUBTITLE;
		// An empty subtitle stays hidden, and updateContentPositions skips its space as well.
		if(messageData.SUBTITLE != string.Empty){
			txtSubtitle.gameObject.SetActive(true);
		}
		
		txtBody.text = messageData.BODY;
		txtBody.gameObject.SetActive(true);		
		
		checkContentType();
		
		trashBtn.gameObject.SetActive(true);

		updateContentPositions();
		addListeners();
	}
	
	public void checkFavorited(){
		// Reset the favorites icon to the right location.
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_FEEDS){
			heartIcon.transform.localPosition = new Vector3(825,-660,-1);
		}
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_GAME_HUB){
			heartIcon.transform.localPosition = new Vector3(825,-670,-1);
		}
		
		// The heart's visibility mirrors the stored FAVORITED flag; handleFavoriteBtnClicked calls
		// this again after toggling it.
		favorited = messageData.FAVORITED;
		if(favorited){
			heartIcon.gameObject.SetActive(true);
		} else {
			heartIcon.gameObject.SetActive(false);
		}
	}
	
	public void checkContentType(){
		txtURL.text = messageData.URL;
		
		// Any other content type shows nothing extra and leaves btnBumper at 0 in the layout.
		switch(messageData.CONTENT_TYPE){
		case "text": 
			// Do nothing, text auto appears.
			break;
		case "url":
			urlBtn.gameObject.SetActive(true);
			break;
		case "image":
			// Image and audio paths are appended to the uploads base URL, while a url message
			// opens messageData.URL as it is.
			imageBox.fileURL = PMGameData.MMS_URL_UPLOADS + messageData.URL;
			imageBox.gameObject.SetActive(true);
			// Both media types raise the scene's loading screen; contentDownloadComplete is the
			// matching call that removes it.
			initContentDownload();
			break;
		case "audio":
			audioPlayer.fileURL = PMGameData.MMS_URL_UPLOADS + messageData.URL;
			audioPlayer.gameObject.SetActive(true);
			initContentDownload();
			break;
		}	
	}
	
	private void initContentDownload(){
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_FEEDS){
			// FindObjectOfType returns the first loaded object of that type, so one ScreenMessages
			// or GameHub per scene is assumed.
			ScreenMessages _screenMessages = (ScreenMessages)FindObjectOfType(typeof(ScreenMessages));
			_screenMessages.CreateLoadingScreen();
		}
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_GAME_HUB){
			GameHub _gameHub = (GameHub)FindObjectOfType(typeof(GameHub));
			_gameHub.CreateLoadingScreen();	
		}
	}
	
	public void contentDownloadComplete(){
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_FEEDS){
			ScreenMessages _screenMessages = (ScreenMessages)FindObjectOfType(typeof(ScreenMessages));
			_screenMessages.KillLoadingScreen();
		}
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_GAME_HUB){
			GameHub _gameHub = (GameHub)FindObjectOfType(typeof(GameHub));
			_gameHub.KillLoadingScreen();
		}
		// Layout runs again because the image branch measures whichever of the image box's
		// children is active at that moment.
		updateContentPositions();
	}
	
	/// <summary>
	/// Slides to x 0 over half a second and keeps y, so any scroll offset stays. AutoKill discards
	/// the tween once it finishes.
	/// </summary>
	public void showCenter(){
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", new Vector3(0, transform.localPosition.y, transform.localPosition.z));
		HOTween.To(transform, 0.5f, parms);
	}
	
	/// <summary>
	/// Slides back to x 2500 and deactivates on completion, which triggers OnDisable's cleanup.
	/// </summary>
	public void hideRight(){
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", new Vector3(2500, transform.localPosition.y, transform.localPosition.z));
		parms.OnComplete(handleHideRightTween);
		HOTween.To(transform, 0.5f, parms);
	}
	
	private void handleHideRightTween(TweenEvent e){
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Each call adds one subscription per button; OnDisable's removeListeners undoes the one added
	/// by initFullMessageItem.
	/// </summary>
	public void addListeners(){
		trashBtn.OnClickUIItem += HandleOnClickUIItem;
		urlBtn.OnClickUIItem += HandleOnClickUIItem;
	
	}	
	
	public void removeListeners(){
		trashBtn.OnClickUIItem -= HandleOnClickUIItem;
		urlBtn.OnClickUIItem -= HandleOnClickUIItem;
		
	}
	
	/// <summary>
	/// Toggles the favorite and logs it. It then writes the flag into PushNotificationManager's
	/// dictionary, keyed by the ID as a string, and saves.
	/// </summary>
	public void handleFavoriteBtnClicked(){
		SoundManager.PlaySceneSound("click", PMGameData.SCENE_SHARED, true);
		
		PMGoogleAnalytics _analytics = (PMGoogleAnalytics)FindObjectOfType(typeof(PMGoogleAnalytics));
		string category = string.Empty;
		
		if(favorited){
			favorited = false;
			category = "Unfavorited";
		} else {
			favorited = true;
			category = "Favorited";
		}
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES){
			_analytics.trackEvent(2, PMGameData.CURRENT_SCENE_INDEX, category, messageData.ID);
		}
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB){
			string gameHubType = string.Empty;
			if(PMGameData.CURRENT_GAME_HUB_VIEW_TYPE == "activity"){ 
				gameHubType = "Activity";
			} 
			if(PMGameData.CURRENT_GAME_HUB_VIEW_TYPE == "resource"){
				gameHubType = "Resource";
			}
			// Game hub events are labelled with the view type, for example "Activity|Favorited"; a
			// view type other than activity or resource gives "|Favorited".
			_analytics.trackEvent(2, PMGameData.NEXT_SCENE_INDEX, gameHubType + "|" + category, messageData.ID);
		}
		
		messageData.FAVORITED = favorited;
        PushNotificationManager.messagesDictionary[messageData.ID.ToString()] = messageData;
        PushNotificationManager.saveMessages();
		checkFavorited();
	}
	
	/// <summary>
	/// Logs a share event the same way favoriting does, then hands the message to
	/// PMFBManager.PostMessage.
	/// </summary>
	public void handleFacebookBtnClicked(){
		SoundManager.PlaySceneSound("click", PMGameData.SCENE_SHARED, true);
		PMGoogleAnalytics _analytics = (PMGoogleAnalytics)FindObjectOfType(typeof(PMGoogleAnalytics));
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES){
			_analytics.trackEvent(2, PMGameData.CURRENT_SCENE_INDEX, "Facebook", messageData.ID);
		}
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB){
			string gameHubType = string.Empty;
			if(PMGameData.CURRENT_GAME_HUB_VIEW_TYPE == "activity"){ 
				gameHubType = "Activity";
			} 
			if(PMGameData.CURRENT_GAME_HUB_VIEW_TYPE == "resource"){
				gameHubType = "Resource";
			}
			_analytics.trackEvent(2, PMGameData.NEXT_SCENE_INDEX, gameHubType + "|" + "Facebook", messageData.ID);
		}
		
		PMFBManager.PostMessage(messageData);
	}
	
	private void HandleOnClickUIItem(tk2dUIItem obj){
		SoundManager.PlaySceneSound("click", PMGameData.SCENE_SHARED, true);
		// Buttons are told apart by GameObject name, so renaming "TrashBtn" or "TXT_URL" in the
		// scene stops them being handled here.
		switch(obj.name){
		case "TrashBtn":
			// The trashed flag is saved before the list is redrawn or the hub view changes.
			messageData.TRASHED = true;
            PushNotificationManager.messagesDictionary[messageData.ID.ToString()] = messageData;
            PushNotificationManager.saveMessages();
			if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_FEEDS){
				ScreenMessages _sm = (ScreenMessages)FindObjectOfType(typeof(ScreenMessages));
				_sm.showAllMessages();
			}
			
			if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCENE_GAME_HUB){
				GameHub _gameHub = (GameHub)FindObjectOfType(typeof(GameHub));
				_gameHub.RemoveListeners();
				// The hub leaves this message for the feeds view and passes an empty MessageData.
				_gameHub.changeView(PMGameData.SCENE_FEEDS, PMGameData.CURRENT_GAME_HUB_VIEW_TYPE, new MessageData());
			} 
			break;
		case "TXT_URL":
			Debug.Log("messageData.URL: " + messageData.URL);
			Application.OpenURL(messageData.URL);
			break;
		}
	}
	
	/// <summary>
	/// Places each visible part at the current contentY, starting at -630, then lowers contentY by
	/// that part's height plus a 50 gap. Example: a text message with a title 100 high and a body
	/// 400 high puts the title at -630 and the body at -780. contentY ends at -1230 and the
	/// background gets height 710. With the background at y 0, the trash button lands at -890 and
	/// containerHeight becomes 1070.
	/// </summary>
	private void updateContentPositions(){
		float contentY = -630;
		
		// Heights are measured on the text as FormatText lays it out, so each wrapped line counts.
		string trimmedTitleText = txtTitle.FormatText(txtTitle.text);
		float titleHeight = txtTitle.GetEstimatedMeshBoundsForString(trimmedTitleText).extents.y  * 2;
		txtTitle.transform.localPosition = new Vector3(-900, contentY, -1);
		contentY += -titleHeight - 50;
	
		if(txtSubtitle.text != string.Empty){
			string trimmedSubtitleText = txtSubtitle.FormatText(txtSubtitle.text);
			float subtitleHeight = txtSubtitle.GetEstimatedMeshBoundsForString(trimmedSubtitleText).extents.y  * 2;
			txtSubtitle.transform.localPosition = new Vector3(-900, contentY, -1);
			contentY += -subtitleHeight - 50;
		}
		
		string trimmedBodyText = txtBody.FormatText(txtBody.text);
		float bodyHeight = txtBody.GetEstimatedMeshBoundsForString(trimmedBodyText).extents.y  * 2;
		txtBody.transform.localPosition = new Vector3(-900, contentY, -1);
		contentY += -bodyHeight - 50;
		
		int btnBumper = 0;
		
		switch(messageData.CONTENT_TYPE){
		case "text": 
			// Do nothing, text auto appears.
			btnBumper = 50;
			break;
		case "url":
			string trimmedURLText = txtURL.FormatText(txtURL.text);
			float urlWidth = txtURL.GetEstimatedMeshBoundsForString(trimmedURLText).extents.x  * 2;
			float urlHeight = txtURL.GetEstimatedMeshBoundsForString(trimmedURLText).extents.y  * 2;
			// The collider is sized to the URL text. Its offset moves the box's centre half a
			// width right and half a height down, so the box spans the text from its local origin.
			BoxCollider2D _boxCollider = txtURL.GetComponent<BoxCollider2D>();
			Vector2 _size = new Vector2(urlWidth, urlHeight);
			_boxCollider.size = _size;
			Vector2 _offset = new Vector2(urlWidth/2, -urlHeight/2);
			_boxCollider.offset = _offset;
			txtURL.transform.localPosition = new Vector3(-900, contentY, -1);
			contentY += -urlHeight - 50;
			btnBumper = 50;
			break;
		case "audio":
			// The player has a fixed height and is placed by its centre, 131 below contentY,
			// because 263/2 is integer division.
			int audioHeight = 263;
			audioPlayer.transform.localPosition = new Vector3(-352, contentY - audioHeight/2, -1);
			contentY += -audioHeight - 50;
			btnBumper = 50;
			break;
		case "image":
			float thumbHeight = 0;
			// If both of the image box's children are active, the texture's height wins because it
			// is checked last. If neither is active, only the 50 gap is added.
			if(imageBox.greenBG.gameObject.activeInHierarchy){
				imageBox.transform.localPosition = new Vector3(0, contentY, -1);
				thumbHeight = imageBox.greenBG.dimensions.y;
			}
			
			if(imageBox.spriteTexture.gameObject.activeInHierarchy){
				imageBox.transform.localPosition = new Vector3(-900, contentY, -1);
				thumbHeight = imageBox.spriteTexture.GetComponent<Renderer>().bounds.size.y;
			}
						
			contentY += -thumbHeight  - 50;
			btnBumper = 50;
			break;
		}
	
		// The background's height is the stack depth minus 520. The trash button sits 130 plus
		// btnBumper below the background's bottom.
		whiteBG.dimensions = new Vector2(1900, -contentY - 520);
		trashBtn.transform.localPosition = new Vector3(0, whiteBG.transform.localPosition.y - whiteBG.dimensions.y - 130 - btnBumper , -10);		

		containerHeight = -trashBtn.transform.localPosition.y + 180 - btnBumper + 50;
		
	}
	
	void Update(){
		// Scrolling is off while everything fits on the screen.
		if(containerHeight > PMGameData.SCREEN_RESOLUTION.y){
			// Get/Keep track of containerHeight
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A new press cancels any remaining momentum.
			if(Input.GetMouseButtonDown(0)){
				currentVelocity = 0;
				throwVelocity = 0;
				lastMousePos = mousePos;
			}
			
			if(Input.GetMouseButtonUp(0)){
				currentVelocity = throwVelocity;
			}
			
			if(Input.GetMouseButton(0)){
			
				// While the button is held, the panel follows the mouse's per-frame change in y,
				// and that change is also kept as the throw speed.
				throwVelocity = (mousePos.y - lastMousePos.y) * 1f;
				float diff = (transform.localPosition.y - ((lastMousePos.y - mousePos.y) * 1)); 
				transform.localPosition = new Vector3(transform.localPosition.x, diff, transform.localPosition.z);
				
				lastMousePos = mousePos;
			} else {
				float diff = transform.localPosition.y + currentVelocity;
				transform.localPosition = new Vector3(transform.localPosition.x, diff , transform.localPosition.z);
				
				currentVelocity = currentVelocity * velocityDamper;
			}
			
			float contentY = transform.localPosition.y;
			if(contentY <= 0){
				contentY = 0;
			}
			// Keeps y between 0 and the overflow. For example, a containerHeight of 3000 on a
			// screen 1920 high allows 0 to 1080.
			if(contentY >= containerHeight - PMGameData.SCREEN_RESOLUTION.y){
				contentY = containerHeight - PMGameData.SCREEN_RESOLUTION.y;
			}
			
			transform.localPosition = new Vector3(transform.localPosition.x, contentY, transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Unsubscribes and hides every part, so the next initFullMessageItem shows only what its own
	/// message needs.
	/// </summary>
	void OnDisable(){
		removeListeners();
	
		// reset the content that could be attached to this
		audioPlayer.gameObject.SetActive(false);
		heartIcon.gameObject.SetActive(false);
		imageBox.gameObject.SetActive(false);
		trashBtn.gameObject.SetActive(false);
		txtBody.gameObject.SetActive(false);
		txtSubtitle.gameObject.SetActive(false);
		txtTitle.gameObject.SetActive(false);
		txtURL.gameObject.SetActive(false);
	}
}
