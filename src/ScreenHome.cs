/*
 * Runs the home menu. Start loads the save slot's language and marks home as both the current and
 * next scene, then InitScene hides the black box and shows a loading screen while the message
 * index is refreshed. From indexFileUpdated, checkLatestIndexFile either downloads newer messages
 * or goes on to update the badges. checkLocationMessages sets one badge per game, then checkPromo
 * shows an unread promo or checkTooltips walks the tooltips, and only after that are the menu
 * listeners attached. Navigation buttons set NEXT_SCENE_INDEX and show the black box, and
 * BlackBoxShowComplete loads that scene.
 */
using UnityEngine;









public class ScreenHome : ScreenBase
{

	public TooltipManager tooltipManager;

	public tk2dUIItem infoBtn;
	public tk2dUIItem languageBtn;
	public tk2dUIItem messagesBtn;
	public tk2dUIItem moreAppsBtn;
	public tk2dUIItem tvTimesBtn;
	public tk2dUIItem PBSParentsLogoBtn;

	public tk2dUIItem hiddenDebuggerBtnT;
	public tk2dUIItem hiddenDebuggerBtnE;
	public tk2dUIItem hiddenDebuggerBtnS;

	public HomeScrollContainer scrollContainer;

	/// <summary>
	/// Index into both arrays in checkLocationMessages; updateUnreadMessagesBtn resets it to 0
	/// before each walk.
	/// </summary>
	private int gameIDCount = 0;

	public PromoPopUp promoPopUp;

	/// <summary>
	/// Progress of the hidden debugger sequence: "" then "t", "te", "tes" and finally "test".
	/// </summary>
	private string testString = string.Empty;

	/// <summary>
	/// Keeps AddListeners from subscribing the handlers twice; RemoveListeners always clears it.
	/// </summary>
	private bool hasListeners = false;












	public ScreenHome()
	{
	}


	void Awake()
	{
		base.Awake();

	}


	void OnEnable()
	{
		base.OnEnable();
	}


	void Start()
	{
		// The language is read before InitScene runs, because the later index comparisons and
		// promo key depend on it.
		PMGameData.CURRENT_LANGAUGE = SaveManager.PlayerSlots[SaveManager.CurrentSlot].CurrentLanguage;

		//set the proper game/scene index vars
		PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_HOME;
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.SCREEN_HOME;


		base.Start();


		//     hidden debugger
		updateHiddenDebuggerBtns();


		InitScene();
	}


	public override void InitScene()
	{
		base.InitScene();

		blackBox.currentScene = gameObject;
		blackBox.hide();



		// The debugger may not be in the scene; the difficulty reset and the level jump both
		// happen only when it is found.
		PMDebugger debugger = FindObjectOfType(typeof(PMDebugger)) as PMDebugger;
		if (debugger)
		{
			debugger.difficultyToLoad = 0;
		}

		initMMSStuff();



		// A non-empty jumpToGame loads that level straight away, after the index refresh has
		// already been started.
		if (debugger && debugger.jumpToGame != string.Empty)
		{
			Application.LoadLevel(debugger.jumpToGame);
		}
	}


	void OnApplicationPause(bool paused)
	{
		// IT JUST HASN'T BEEN CLOSED!!!
		if (!paused)
		{
			// if we are returning from the button and back were not popping up:   WE MUST CHECK TO SEE IF THERE IS A NEW MESSAGE
			if (promoPopUp == null)
			{
				initMMSStuff();
			}
		}
	}


	/// <summary>
	/// The loading screen shown here is removed later by KillLoadingScreen or
	/// DestroyAllLoadingScreens, at the end of checkLocationMessages, checkPromo or checkTooltips.
	/// </summary>
	public void initMMSStuff()
	{
		CreateLoadingScreen();

		MMSManager.updateIndexFile();
	}


	public void indexFileUpdated()
	{
		checkLatestIndexFile();
	}


	public void checkLatestIndexFile()
	{
		print("CHECK LATEST INDEX FILE");


		IDData oldIDData = (MMSManager.idDictionary["message"]);
		// Without a freshly fetched index there is nothing to compare, so it goes straight to the
		// badge update.
		if (MMSManager.idDictionaryTemp == null)
		{
			updateUnreadMessagesBtn();
			return;
		}

		IDData newIDData = MMSManager.idDictionaryTemp["message"];


		int oldLastMessageID = 0;
		int newLastMessageID = 0;


		// Only "en" and "es" choose IDs; any other language leaves both at 0, so nothing is
		// downloaded.
		if (PMGameData.CURRENT_LANGAUGE == "en")
		{
			oldLastMessageID = oldIDData.LAST_MESSAGE_ID_EN;
			newLastMessageID = newIDData.LAST_MESSAGE_ID_EN;
		}
		if (PMGameData.CURRENT_LANGAUGE == "es")
		{
			oldLastMessageID = oldIDData.LAST_MESSAGE_ID_ES;
			newLastMessageID = newIDData.LAST_MESSAGE_ID_ES;
		}



		// Example: a stored last message ID of 12 and a fetched one of 15 trigger a download;
		// equal IDs only refresh the badges.
		if (oldLastMessageID < newLastMessageID)
		{
			// we have new messages to download!
			PushNotificationManager.loadCurrentMessages(2, string.Empty);
			PushNotificationManager.downloadNewMessages(2, string.Empty);
		}
		else
		{
			updateUnreadMessagesBtn();
		}
	}


	/// <summary>
	/// Resumes the flow after new messages were downloaded, by going on to the badge update.
	/// </summary>
	public void handleDownloadedNewMessages()
	{
		updateUnreadMessagesBtn();
	}


	/// <summary>
	/// Refreshes the mail button count, then restarts the per-game badge walk from the first game.
	/// </summary>
	public void updateUnreadMessagesBtn()
	{
		MessagesBtn messagesBtnExt = messagesBtn.GetComponent<MessagesBtn>();
		messagesBtnExt.updateNumUnreadMessages();


		gameIDCount = 0;
		checkLocationMessages();
	}


	/// <summary>
	/// Walks the 13 game IDs by recursion, one per call: entry i maps gameIDS[i] to badge slot
	/// arrayLocations[i], so count 0 is game 4 in slot 0. After the last entry it removes the
	/// loading screen and moves on to checkPromo. If either index dictionary is null, it jumps to
	/// checkPromo and stops the walk.
	/// </summary>
	void checkLocationMessages()
	{
		// pass the activity, resource, or message id  to the button
		// number of documents we need to check
		int[] gameIDS = { 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
		// controls which location btn we are tinkering with
		int[] arrayLocations =
		{
			0,1,2,3,4,5,6,7,8,9,10,11,12
		};

		if (gameIDCount < gameIDS.Length)
		{
			if (MMSManager.idDictionary == null)
			{
				// this is for a situation where we just have the initial index file to work with (not internet connection)
				checkPromo();
				KillLoadingScreen();
				return;
			}
			if (MMSManager.idDictionaryTemp == null)
			{
				// this is for a situation where we just have the initial index file to work with (not internet connection)
				checkPromo();
				KillLoadingScreen();
				return;
			}


			// The name from getName is the key into both the stored and the fetched index.
			string gameName = PushNotificationManager.getName(gameIDS[gameIDCount]);
			IDData oldIDData = (MMSManager.idDictionary[gameName]);
			IDData newIDData = (MMSManager.idDictionaryTemp[gameName]);


			int newLastActivityID = 0;
			int oldLastActivityID = 0;

			int newLastResourceID = 0;
			int oldLastResourceID = 0;







			if (PMGameData.CURRENT_LANGAUGE == "en")
			{
				newLastActivityID = newIDData.LAST_ACTIVITY_ID_EN;
				oldLastActivityID = oldIDData.LAST_ACTIVITY_ID_EN;

				newLastResourceID = newIDData.LAST_RESOURCE_ID_EN;
				oldLastResourceID = oldIDData.LAST_RESOURCE_ID_EN;
			}
			if (PMGameData.CURRENT_LANGAUGE == "es")
			{
				newLastActivityID = newIDData.LAST_ACTIVITY_ID_ES;
				oldLastActivityID = oldIDData.LAST_ACTIVITY_ID_ES;

				newLastResourceID = newIDData.LAST_RESOURCE_ID_ES;
				oldLastResourceID = oldIDData.LAST_RESOURCE_ID_ES;
			}




			bool newActivity = false;
			bool newMessages = false;


			// Unread messages already stored set newMessages even when the index IDs have not
			// changed.
			if (PushNotificationManager.checkForNewMessages(gameIDS[gameIDCount], "activity"))
			{
				newMessages = true;
			}
			if (PushNotificationManager.checkForNewMessages(gameIDS[gameIDCount], "resource"))
			{
				newMessages = true;
			}




			// Newer activity or resource IDs in the fetched index mark the game as having new
			// content.
			if (newLastActivityID > oldLastActivityID)
			{
				newActivity = true;
				newMessages = true;
			}
			if (newLastResourceID > oldLastResourceID)
			{
				newActivity = true;
				newMessages = true;
			}

			int numUnreadMessages = 0;
			// A count is shown only for stored unread messages with no newer index IDs; example: 2
			// activity and 1 resource gives 3. Otherwise it stays 0.
			if (!newActivity)
			{
				if (newMessages)
				{
					int unread_activity_count = PushNotificationManager.getNumNewMessages(gameIDS[gameIDCount], "activity");
					int unread_resource_count = PushNotificationManager.getNumNewMessages(gameIDS[gameIDCount], "resource");
					numUnreadMessages = unread_activity_count + unread_resource_count;
				}
			}





			scrollContainer.setNotificationCount(arrayLocations[gameIDCount], newMessages, newActivity, numUnreadMessages);


			// Advance, then recurse; the recursion is at most 13 calls deep before the else branch
			// ends it.
			gameIDCount++;
			checkLocationMessages();
		}
		else
		{
			KillLoadingScreen();


			checkPromo();
		}



	}


	/// <summary>
	/// Clears every loading screen, then looks up the promo for the current language, for example
	/// the key "promo_en".
	/// </summary>
	public void checkPromo()
	{
		DestroyAllLoadingScreens();






		string locationString = "promo_" + PMGameData.CURRENT_LANGAUGE;
		PromoData currentPromoData = MMSManager.promoDictionary[locationString];








		// SHOW THE POP-UP
		if (SaveManager.ForceShowPromoPopUp == true)
		{
			// The force flag is cleared and the promo is marked unread and saved, so the flag
			// triggers only one showing.
			SaveManager.ForceShowPromoPopUp = false;

			currentPromoData.READ = false;

			MMSManager.promoDictionary[locationString] = currentPromoData;

			MMSManager.saveMMSData();
		}


		// if we haven't read this promotion, show the popup... if have read it, then check for tooltips
		if (currentPromoData.READ == false)
		{
			// The menu stays inert while the popup is open; killPromo carries on with
			// checkTooltips.
			RemoveListeners();
			createPromoPopUp();
		}
		else
		{
			checkTooltips();
		}


	}


	public void createPromoPopUp()
	{
		promoPopUp.gameObject.SetActive(true);
	}


	public void killPromo()
	{
		promoPopUp.gameObject.SetActive(false);

		checkTooltips();
	}


	/// <summary>
	/// While the home tooltips are incomplete, the menu is disabled and the tooltip run starts at
	/// index 1. Otherwise the listeners are attached and the loading screen is removed, which ends
	/// the start-up flow.
	/// </summary>
	public void checkTooltips()
	{
		if (!PMGameData.HOME_TOOLTIPS_COMPLETE)
		{
			RemoveListeners();


			tooltipManager = FindObjectOfType(typeof(TooltipManager)) as TooltipManager;
			tooltipManager.currentIndex = 1;
			setTooltipFocusItem();
			tooltipManager.createTooltip();

		}
		else
		{
			AddListeners();


			KillLoadingScreen();
		}
	}
	/// <summary>
	/// Maps tooltip indexes 1 to 3 onto the messages, more apps and language buttons; any other
	/// index leaves focusedItem as it was.
	/// </summary>
	public void setTooltipFocusItem()
	{
		if (tooltipManager.currentIndex == 1)
		{
			tooltipManager.focusedItem = messagesBtn.gameObject;
		}
		if (tooltipManager.currentIndex == 2)
		{
			tooltipManager.focusedItem = moreAppsBtn.gameObject;
		}
		if (tooltipManager.currentIndex == 3)
		{
			tooltipManager.focusedItem = languageBtn.gameObject;
		}
	}


	/// <summary>
	/// Shows the next tooltip for whatever currentIndex holds at that moment; once
	/// HOME_TOOLTIPS_COMPLETE is true, the menu listeners are attached instead.
	/// </summary>
	public void handleTooltipHidden()
	{
		if (!PMGameData.HOME_TOOLTIPS_COMPLETE)
		{
			setTooltipFocusItem();
			tooltipManager.createTooltip();
		}
		else
		{
			AddListeners();
		}
	}




	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
	}


	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();

		// Loads whichever scene the click handler stored in NEXT_SCENE_INDEX before showing the
		// black box.
		LoadNextScene();
	}






	/// <summary>
	/// Enables scrolling and subscribes all nine buttons to one shared handler, at most once until
	/// RemoveListeners runs.
	/// </summary>
	public override void AddListeners()
	{
		if (!hasListeners)
		{
			hasListeners = true;

			base.AddListeners();


			scrollContainer.enableUserInteraction();


			infoBtn.OnClickUIItem += HandleOnClickUIItem;
			languageBtn.OnClickUIItem += HandleOnClickUIItem;
			messagesBtn.OnClickUIItem += HandleOnClickUIItem;
			moreAppsBtn.OnClickUIItem += HandleOnClickUIItem;
			tvTimesBtn.OnClickUIItem += HandleOnClickUIItem;
			PBSParentsLogoBtn.OnClickUIItem += HandleOnClickUIItem;

			hiddenDebuggerBtnT.OnClickUIItem += HandleOnClickUIItem;
			hiddenDebuggerBtnE.OnClickUIItem += HandleOnClickUIItem;
			hiddenDebuggerBtnS.OnClickUIItem += HandleOnClickUIItem;

		}

	}

	/// <summary>
	/// No guard is needed here, since removing a handler that is not subscribed leaves a C# event
	/// unchanged.
	/// </summary>
	public override void RemoveListeners()
	{
		hasListeners = false;

		base.RemoveListeners();


		scrollContainer.disableUserInteraction();


		infoBtn.OnClickUIItem -= HandleOnClickUIItem;
		languageBtn.OnClickUIItem -= HandleOnClickUIItem;
		messagesBtn.OnClickUIItem -= HandleOnClickUIItem;
		moreAppsBtn.OnClickUIItem -= HandleOnClickUIItem;
		tvTimesBtn.OnClickUIItem -= HandleOnClickUIItem;
		PBSParentsLogoBtn.OnClickUIItem -= HandleOnClickUIItem;

		hiddenDebuggerBtnT.OnClickUIItem -= HandleOnClickUIItem;
		hiddenDebuggerBtnE.OnClickUIItem -= HandleOnClickUIItem;
		hiddenDebuggerBtnS.OnClickUIItem -= HandleOnClickUIItem;

	}



	/// <summary>
	/// Clicks are ignored while a tooltip is active; tooltipManager can be null, hence the check.
	/// </summary>
	public override void HandleOnClickUIItem(tk2dUIItem obj)
	{

		// if we are showing the tooltips don't allow menu clicks
		if (tooltipManager != null)
		{
			if (tooltipManager.isActive)
			{
				return;
			}
		}



		base.HandleOnClickUIItem(obj);


		PMGoogleAnalytics googleAnalytics = FindObjectOfType(typeof(PMGoogleAnalytics)) as PMGoogleAnalytics;



		switch (obj.name)
		{

			case "InfoBtn":

				// Listeners are removed before the black box shows, so no second click can act
				// during the transition.
				RemoveListeners();





				PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_CREDITS;
				blackBox.show();





				// track for google analytics
				googleAnalytics.trackEvent(1, PMGameData.CURRENT_SCENE_INDEX, "Information");


				break;
			case "LanguageBtn":

				// Toggles between "en" and "es". For any other language nothing is toggled, but
				// the value is still saved and the badges are refreshed.
				if (PMGameData.CURRENT_LANGAUGE == "en")
				{
					// track for google analytics
					googleAnalytics.trackEvent(1, PMGameData.CURRENT_SCENE_INDEX, "Espanol");


					PMGameData.CURRENT_LANGAUGE = "es";
					SoundManager.PlayVoiceOver("spanish", SoundManager.ID_HOME);
				}
				else if (PMGameData.CURRENT_LANGAUGE == "es")
				{
					// track for google analytics
					googleAnalytics.trackEvent(1, PMGameData.CURRENT_SCENE_INDEX, "English");


					PMGameData.CURRENT_LANGAUGE = "en";
					SoundManager.PlayVoiceOver("english", SoundManager.ID_HOME);
				}



				// save this for future game runs...
				SaveManager.Save(SaveManager.CurrentSlot, "SaveCurrentLanguage", PMGameData.CURRENT_LANGAUGE);




				// Recomputes the mail count and the game badges for the newly chosen language.
				updateUnreadMessagesBtn();




				break;
			case "MessagesBtn":

				// track for google analytics
				googleAnalytics.trackEvent(1, PMGameData.CURRENT_SCENE_INDEX, "Mail");






				RemoveListeners();

				PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_MESSAGES;
				blackBox.show();
				break;
			case "MoreAppsBtn":

				// track for google analytics
				googleAnalytics.trackEvent(1, PMGameData.CURRENT_SCENE_INDEX, "More Apps");







				RemoveListeners();

				PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_MORE_APPS;
				blackBox.show();
				break;
			case "TVTimesBtn":

				// track for google analytics
				googleAnalytics.trackEvent(1, PMGameData.CURRENT_SCENE_INDEX, "TV Times");



				Application.OpenURL("http://pbskids.org/tv-times");
				break;
			case "PBSParentsLogoBtn":
				Application.OpenURL("http://www.pbs.org/parents/");
				break;



			// The sequence is T, E, S, T: an empty string becomes "t" and "tes" becomes "test". E
			// and S set their values directly, but only the button for the next letter is active.
			case "HiddenDebuggerBtnT":
				if (testString == string.Empty)
				{
					testString = "t";
				}
				if (testString == "tes")
				{
					testString = "test";
				}
				updateHiddenDebuggerBtns();
				break;
			case "HiddenDebuggerBtnE":
				testString = "te";
				updateHiddenDebuggerBtns();
				break;
			case "HiddenDebuggerBtnS":
				testString = "tes";
				updateHiddenDebuggerBtns();
				break;



		}

	}




	/// <summary>
	/// The back button on the home screen exits the application.
	/// </summary>
	public override void HandleBackBtn()
	{

		Application.Quit();
	}


	/// <summary>
	/// Hides all three buttons and then shows only the one for the next letter; "test" turns the
	/// debugger on and leaves all three hidden.
	/// </summary>
	private void updateHiddenDebuggerBtns()
	{
		hiddenDebuggerBtnT.gameObject.SetActive(false);
		hiddenDebuggerBtnE.gameObject.SetActive(false);
		hiddenDebuggerBtnS.gameObject.SetActive(false);




		switch (testString)
		{
			case "":
				hiddenDebuggerBtnT.gameObject.SetActive(true);
				break;
			case "t":
				hiddenDebuggerBtnE.gameObject.SetActive(true);
				break;
			case "te":
				hiddenDebuggerBtnS.gameObject.SetActive(true);
				break;
			case "tes":
				hiddenDebuggerBtnT.gameObject.SetActive(true);
				break;
			case "test":
				EnableDebugger();
				break;
		}


	}




	/// <summary>
	/// Plays a confirmation sound and sets the flag on the debugger found in the scene.
	/// </summary>
	private void EnableDebugger()
	{
		SoundManager.PlaySceneSound("correct", SoundManager.ID_SHARED);


		PMDebugger debugger = FindObjectOfType(typeof(PMDebugger)) as PMDebugger;
		debugger.hiddenDebuggerEnabled = true;
	}





	/// <summary>
	/// Each frame, sets the label scale to 1.0 for "en" or 0.8 for "es", writing it only when x
	/// differs. Shift+T or Shift+D also turns the debugger on.
	/// </summary>
	void Update()
	{
		// tvtimes word fix!
		LanguageLabel tvTimesBtnLabel = tvTimesBtn.GetComponent<LanguageLabel>();
		if (PMGameData.CURRENT_LANGAUGE == "en")
		{
			if (tvTimesBtnLabel.txt_label.transform.localScale.x != 1.0f)
			{
				tvTimesBtnLabel.txt_label.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
		}
		if (PMGameData.CURRENT_LANGAUGE == "es")
		{
			if (tvTimesBtnLabel.txt_label.transform.localScale.x != 0.8f)
			{
				tvTimesBtnLabel.txt_label.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
			}
		}

		base.Update();




		// debugger
		if (Input.GetKeyDown(KeyCode.T))
		{
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				EnableDebugger();
			}
		}
		if (Input.GetKeyDown(KeyCode.D))
		{
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				EnableDebugger();
			}
		}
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
		base.OnDestroy();
	}
}
