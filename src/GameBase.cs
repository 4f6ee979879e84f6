/*
 * Base behaviour for the minigame scenes. Start turns on multi-touch, loads the scene's sound and
 * voice-over banks (chosen by the current scene index) and takes the starting difficulty from the
 * debugger. The virtual hooks are meant for subclasses to override. Each voice-over helper plays a
 * clip and subscribes a completion method to SoundManager.OnVOFinishCallback, and that method
 * removes itself when it runs. Update counts down the inactivity and white-ring timers and calls
 * their completion hooks. OnDestroy clears voice-over callbacks, removes listeners and unloads the
 * banks.
 */
using UnityEngine;

public class GameBase : MonoBehaviour 
{
	public BlackBox blackBox;
	public tk2dUIItem backBtn;
	public tk2dUIItem speakerBtn;
	public tk2dCameraAnchor upperCenterCameraAnchor;
	public int currentDifficulty;
	public int currentRound;
	public bool userAnsweredWrong;
	/// <summary>
	/// Set in Start to 0, or to 3 when the starting difficulty is 2.
	/// </summary>
	public int numCorrectRounds = 0;
	public bool runWhiteRingTimer;
	public float whiteRingTimerDefaultTime = 4.0f;
	/// <summary>
	/// Counts down in Update only while runWhiteRingTimer is true, and ResetWhiteRingTimer restores
	/// it to whiteRingTimerDefaultTime.
	/// </summary>
	public float whiteRingTimer = 4.0f;
	public WhiteRing whiteRing;
	public PopUp popUp;
	public bool ignoreIntroStartVO;
	
	/// <summary>
	/// Holds the clip name between PlayRoundEndVO and the delayedPlayRoundEndVO call it schedules,
	/// because Invoke by name cannot pass arguments.
	/// </summary>
	private string endVONameTemp;
	
	public string introVOEasy;
	public string introVOHard;
	public string introVOExplore;
	public string introVOFreeplay;
	/// <summary>
	/// Starts at 0, so the first intro request at difficulty 1 to 4 plays its clip, and later
	/// requests at the same difficulty skip it.
	/// </summary>
	private int lastIntroVODifficulty;
	
	public string inactiveVONameEasy;
	public string inactiveVONameHard;
	public string inactiveVONameExplore;
	public string inactiveVONameFreeplay;
	public const float inactiveTimerDefaultTime = 35.0f;
	public bool runInactiveTimer;
	public float inactiveTimer = inactiveTimerDefaultTime;
	
	public PMDebugger debugger;
	public bool loadRoundFromDebugger;
	
	/// <summary>
	/// Clip name prefixes. The language code is appended at play time, so "terrific_" plus the
	/// current language forms the clip name.
	/// </summary>
	public string[] positiveVOArray = new string[] { "greatjob_", "nicegoing_", "terrific_", "thatsit_", "thatsright_", "youdidit_", "yougotit_" };
	public bool positiveVOIsRoundSpecific;
	/// <summary>
	/// Index of the next positive clip. It wraps to 0 after the last entry and is not reset when
	/// InitScene shuffles.
	/// </summary>
	public int positiveVOArrayCounter;
	public string[] negativeVOArray = new string[] { "trysomethingdifferent_" };
	public bool negativeVOIsRoundSpecific;
	public int negativeVOArrayCounter;
	
	protected void Awake () 
	{
	}
	
	//-----------------
	
	protected void OnEnable ()
	{
	}
	
	//-----------------

	protected void Start () 
	{
		// Requires a tk2dUIManager on this same GameObject.
		tk2dUIManager uiManager = transform.GetComponent<tk2dUIManager>();
		uiManager.UseMultiTouch = true;

		// Both flags stay off until AddListeners enables the back button and RoundIntroVOComplete
		// enables tap voice-overs.
		PMGameData.CAN_USE_BACK_BTN = false;
		PMGameData.CAN_PLAY_TAP_VO = false;

		// The banks are picked through GetCurrentSoundManagerID, so PMGameData.CURRENT_SCENE_INDEX
		// must already hold this scene.
		LoadGameSFX();
		LoadGameVO();
		
		blackBox = FindObjectOfType(typeof(BlackBox)) as BlackBox;
		
		// A PMDebugger must be present in the scene, because this method, CreateRounds, the debug
		// handlers and OnDestroy all use it.
		debugger = FindObjectOfType(typeof(PMDebugger)) as PMDebugger;
		debugger.reset();
		debugger.currentGameBase = this;
		
		numCorrectRounds = 0;
		// A difficultyToLoad of 0 means no difficulty was requested, so the game starts at 1. If
		// the debugger asks for 2, currentDifficulty becomes 2 and numCorrectRounds starts at 3.
		if (debugger.difficultyToLoad == 0)
		{
			currentDifficulty = 1;
		}
		else
		{
			currentDifficulty = debugger.difficultyToLoad;
		}
		if (currentDifficulty == 2)
		{
			numCorrectRounds = 3;
		}

		// Cleared so that a later scene falls back to difficulty 1 unless the debugger sets it
		// again.
		debugger.difficultyToLoad = 0;

		currentRound = 0;
		userAnsweredWrong = false;

		inactiveTimer = inactiveTimerDefaultTime;
	}

	
	//-----------------

	public virtual void InitScene()
	{
		// Shuffling changes the clip order for each scene setup.
		ZUtils.ShuffleString(positiveVOArray);
		ZUtils.ShuffleString(negativeVOArray);
	}
	
	public virtual void BlackBoxHideComplete()
	{
	}
	
	public virtual void BlackBoxShowComplete()
	{
	}

	//-----------------

	public virtual void CreateRounds()
	{
		// Overrides should call this base so that debugging gets enabled.
		debugger.canDebug = true;
	}
	
	//-----------------
	
	public virtual void SetDebugGameInfoText()
	{
	}
	
	public virtual void SetDebugProblemSetText()
	{
	}

	public virtual void SetupDebugVariableBtns()
	{
		// Hides both debugger variable buttons and blanks their texts. Games that use the buttons
		// set them after calling this.
		debugger.variableBtn1.currentBtnText = string.Empty;
		debugger.variableBtn1.btnTextInactive = string.Empty;
		debugger.variableBtn1.btnTextActive = string.Empty;
		debugger.variableBtn1.gameObject.SetActive(false);
		
		debugger.variableBtn2.currentBtnText = string.Empty;
		debugger.variableBtn2.btnTextInactive = string.Empty;
		debugger.variableBtn2.btnTextActive = string.Empty;
		debugger.variableBtn2.gameObject.SetActive(false);
	}

	//-----------------

	public virtual void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		// Drops pending voice-over completion handlers, so a clip started before the debug change
		// does not trigger its callback.
		SoundManager.CleanVoiceOverCallbacks();
	}
	
	//-----------------

	public virtual void InitEndRound()
	{
	}

	public virtual void InitNewRound()
	{
		ignoreIntroStartVO = false;
		userAnsweredWrong = false;
	}

	public virtual void LoadNextScene()
	{
		Application.LoadLevel("GameHub");
	}

	//-----------------

	public virtual void AddListeners()
	{
		// The null checks let a scene leave out either button. Each call adds the handler again,
		// so calls should pair with RemoveListeners.
		if (backBtn) backBtn.OnClickUIItem += HandleOnClickUIItem;
		if (speakerBtn) speakerBtn.OnClickUIItem += HandleOnClickUIItem;
		
		PMGameData.CAN_USE_BACK_BTN = true;
	}

	public virtual void RemoveListeners()
	{
		PMGameData.CAN_USE_BACK_BTN = false;
		
		if (backBtn) backBtn.OnClickUIItem -= HandleOnClickUIItem;
		if (speakerBtn) speakerBtn.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	public virtual void HandleOnClickUIItem(tk2dUIItem obj)
	{
		SoundManager.PlaySceneSound("click","Shared",true,false,0);
		
		// Dispatches on the clicked GameObject's name, so the button objects must be named exactly
		// BackBtn and SpeakerBtn.
		switch (obj.name)
		{
			case "BackBtn":
				HandleBackBtn();
				break;
				
			case "SpeakerBtn":
				// Marks a speaker replay. Later PlayRoundIntroVO calls then complete without
				// playing, and RoundIntroVOComplete leaves the inactivity timer alone.
				ignoreIntroStartVO = true;
				PlayHelpVO();
				break;
		}
	}

	//-----------------

	public virtual void HandleBackBtn()
	{
		// Listeners are removed before the fade starts, so neither the button nor Escape can
		// trigger this again.
		RemoveListeners();
		blackBox.show();
	}

	//-----------------

	public virtual void CreatePopUp(string popUpType)
	{
		// Stops the inactivity countdown and restores it to full while the popup is open.
		runInactiveTimer = false;
		ResetInactiveTimer();
		
		RemoveListeners();
		popUp = Instantiate(Resources.Load("Pop Up/PopUp", typeof(PopUp))) as PopUp;
		popUp.initPopUp(popUpType);
		
		// The keep-playing prompt is skipped in the stickers scene.
		if (PMGameData.CURRENT_SCENE_INDEX != PMGameData.GAME_STICKERS)
		{
			SoundManager.PlayVoiceOver("keep_playing_"+PMGameData.CURRENT_LANGAUGE, "Shared", 0, false, false);
		}
	}
	
	public virtual void DestroyPopUp()
	{
		popUp.destroyPopUp();
		Destroy(popUp.gameObject);
	}

	public virtual void HandlePopUpBtn(string btnName)
	{
		DestroyPopUp();
		
		switch (btnName)
		{
			// CreatePopUp removed the listeners, so only Yes restores them, and No leaves the game
			// without input handlers.
			case "YesBtn":
				AddListeners();
				break;
				
			case "NoBtn":
				break;
		}
	}

	//-----------------
	
	public string GetCurrentSoundManagerID()
	{
		// Any scene index not listed, such as the init screen, gives an empty string, and every
		// caller treats that as "no scene bank" and skips its work.
		string currentSoundManagerID = string.Empty;
		
		switch (PMGameData.CURRENT_SCENE_INDEX)
		{
			case PMGameData.GAME_BATH_TIME:
				currentSoundManagerID = "BathTime";
				break;
			
			case PMGameData.GAME_AT_THE_ZOO:
				currentSoundManagerID = "AtTheZoo";
				break;
			
			case PMGameData.GAME_PLAYGROUND:
				currentSoundManagerID = "Playground";
				break;
			
			case PMGameData.GAME_AT_A_PARTY:
				currentSoundManagerID = "ATAParty";
				break;
			
			case PMGameData.GAME_PLAY_TIME:
				currentSoundManagerID = "Playtime";
				break;
			
			case PMGameData.GAME_GROCERY_STORE:
				currentSoundManagerID = "GroceryStore";
				break;
			
			case PMGameData.GAME_LIBRARY:
				currentSoundManagerID = "Library";
				break;
			
			case PMGameData.GAME_IN_THE_GARDEN:
				currentSoundManagerID = "InTheGarden";
				break;
			
			case PMGameData.GAME_ON_A_BUS_OR_TRAIN:
				currentSoundManagerID = "OnABusOrTrain";
				break;
			
			case PMGameData.GAME_KITCHEN:
				currentSoundManagerID = "Kitchen";
				break;
			
			case PMGameData.GAME_IN_THE_CAR:
				currentSoundManagerID = "InTheCar";
				break;
			
			case PMGameData.GAME_IN_TOWN:
				currentSoundManagerID = "InTown";
				break;
			
			case PMGameData.GAME_RESTAURANT:
				currentSoundManagerID = "Restaurant";
				break;
			
			case PMGameData.GAME_STICKERS:
				currentSoundManagerID = "Stickers";
				break;
		}
		
		return currentSoundManagerID;
	}
	
	public virtual void LoadGameSFX()
	{
		string currentSoundManagerID = GetCurrentSoundManagerID();
		if (currentSoundManagerID != string.Empty)
		{
			SoundManager.LoadSceneSound(currentSoundManagerID);
		}
	}
	
	public virtual void UnloadGameSFX()
	{
		string currentSoundManagerID = GetCurrentSoundManagerID();
		if (currentSoundManagerID != string.Empty)
		{
			SoundManager.UnloadSceneSound(currentSoundManagerID);
		}
	}
	
	public virtual void LoadGameVO()
	{
		string currentSoundManagerID = GetCurrentSoundManagerID();
		if (currentSoundManagerID != string.Empty)
		{
			SoundManager.LoadVoiceOver(currentSoundManagerID);
		}
	}
	
	public virtual void UnloadGameVO()
	{
		string currentSoundManagerID = GetCurrentSoundManagerID();
		if (currentSoundManagerID != string.Empty)
		{
			SoundManager.UnloadVoiceOver(currentSoundManagerID);
		}
	}

	//------------------------

	public virtual void PlayPositiveVO()
	{
		// For example, with seven entries and the counter at 6, index 6 plays and the counter
		// becomes 7, which is not below the length, so it wraps to 0.
		string voName = positiveVOArray[positiveVOArrayCounter];

		positiveVOArrayCounter++;
		if (positiveVOArrayCounter >= positiveVOArray.Length)
		{
			positiveVOArrayCounter = 0;
		}
		
		// Round-specific clips are looked up in this scene's bank instead of the Shared bank.
		if (!positiveVOIsRoundSpecific)
		{
			SoundManager.PlayVoiceOver(voName + PMGameData.CURRENT_LANGAUGE, "Shared", 0, false, false);
		}
		else
		{
			SoundManager.PlayVoiceOver(voName + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0, false, false);
		}
	}
	
	public virtual void PlayNegativeVO()
	{
		// With the single default entry, the counter goes from 0 to 1 and wraps back to 0, so the
		// same clip always plays.
		string voName = negativeVOArray[negativeVOArrayCounter];
		
		negativeVOArrayCounter++;
		if (negativeVOArrayCounter >= negativeVOArray.Length)
		{
			negativeVOArrayCounter = 0;
		}
		
		if (!negativeVOIsRoundSpecific)
		{
			SoundManager.PlayVoiceOver(voName + PMGameData.CURRENT_LANGAUGE, "Shared", 0, false, false);
		}
		else
		{
			SoundManager.PlayVoiceOver(voName + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0, false, false);
		}
	}
	
	public virtual void PlayHelpVO()
	{
	}
	
	public void PlayNumberVO(int num)
	{
		// For example, num 3 plays "number_3_" followed by the language code from the Shared bank.
		SoundManager.PlayVoiceOver("number_" + num.ToString() + "_" + PMGameData.CURRENT_LANGAUGE, "Shared", 0, false, false);
	}
	
	public virtual void PlayDifficultyIntroVO()
	{
		string currentSoundManagerID = GetCurrentSoundManagerID();
		if (currentSoundManagerID != string.Empty)
		{
			// A repeat request at the same difficulty, or a difficulty outside 1 to 4, goes
			// straight to DifficultyIntroVOComplete.
			if (lastIntroVODifficulty != currentDifficulty)
			{
				lastIntroVODifficulty = currentDifficulty;
				
				string voLabel = string.Empty;
				switch (currentDifficulty)
				{
					case 1:
						voLabel = introVOEasy;
						break;
						
					case 2:
						voLabel = introVOHard;
						break;
						
					case 3:
						voLabel = introVOExplore;
						break;
						
					case 4:
						voLabel = introVOFreeplay;
						break;
				}
				
				if (voLabel != string.Empty)
				{
					SoundManager.PlayVoiceOverChain(new string[] { voLabel + PMGameData.CURRENT_LANGAUGE }, currentSoundManagerID, 0, false);
					// The callback is attached after the chain starts, and
					// DifficultyIntroVOComplete detaches it, so overrides should call base.
					SoundManager.OnVOFinishCallback += DifficultyIntroVOComplete;
				}
				else
				{
					DifficultyIntroVOComplete();
				}
			}
			else
			{
				DifficultyIntroVOComplete();
			}
		}
		else
		{
			DifficultyIntroVOComplete();
		}
	}
	
	public virtual void DifficultyIntroVOComplete()
	{
		SoundManager.OnVOFinishCallback -= DifficultyIntroVOComplete;
	}
	
	public virtual void PlayRoundIntroVO(string VOName)
	{
		// An empty name completes at once, whether or not the speaker set ignoreIntroStartVO.
		if (VOName == string.Empty)
		{
			RoundIntroVOComplete();
		}
		else if (!ignoreIntroStartVO)
		{
			string currentSoundManagerID = GetCurrentSoundManagerID();
			if (currentSoundManagerID != string.Empty)
			{
				SoundManager.PlayVoiceOverChain(new string[] { VOName + PMGameData.CURRENT_LANGAUGE }, currentSoundManagerID, 0, false);
				SoundManager.OnVOFinishCallback += RoundIntroVOComplete;
			}
		}
		else
		{
			RoundIntroVOComplete();
		}
	}
	
	public virtual void RoundIntroVOComplete()
	{
		SoundManager.OnVOFinishCallback -= RoundIntroVOComplete;
		
		// Tapping is allowed once the intro finishes, and the inactivity countdown restarts only
		// when the intro was not a speaker replay.
		PMGameData.CAN_PLAY_TAP_VO = true;
		if (!ignoreIntroStartVO)
		{
			ResetInactiveTimer();
			runInactiveTimer = true;
		}
	}
	
	public virtual void PlayRoundEndVO(string VOName, float roundEndDelay = 0.1f)
	{
		endVONameTemp = VOName;
		// The method is invoked by its name string, so renaming delayedPlayRoundEndVO silently
		// stops it from running. The default delay is 0.1 seconds.
		Invoke("delayedPlayRoundEndVO", roundEndDelay);
	}
	
	private void delayedPlayRoundEndVO()
	{
		if (endVONameTemp == string.Empty)
		{
			RoundEndVOComplete();
		}
		else
		{
			string currentSoundManagerID = GetCurrentSoundManagerID();
			if (currentSoundManagerID != string.Empty)
			{
				SoundManager.PlayVoiceOverChain(new string[] { endVONameTemp + PMGameData.CURRENT_LANGAUGE }, currentSoundManagerID, 0, false);
				// Cleared after the clip starts, so the next round begins with no stored name.
				endVONameTemp = string.Empty;
				SoundManager.OnVOFinishCallback += RoundEndVOComplete;
			}
		}
	}
	
	public virtual void RoundEndVOComplete()
	{
		SoundManager.OnVOFinishCallback -= RoundEndVOComplete;
	}

	public virtual void PlayInactiveVO(string voName = "")
	{
		string currentSoundManagerID = GetCurrentSoundManagerID();
		if (currentSoundManagerID != string.Empty)
		{
			string voLabel = string.Empty;
			// A name passed in takes priority over the per-difficulty inactive clip.
			if (voName == string.Empty)
			{
				switch (currentDifficulty)
				{
					case 1:
						voLabel = inactiveVONameEasy;
						break;
						
					case 2:
						voLabel = inactiveVONameHard;
						break;
						
					case 3:
						voLabel = inactiveVONameExplore;
						break;
						
					case 4:
						voLabel = inactiveVONameFreeplay;
						break;
				}
				
				if (voLabel != string.Empty)
				{
					SoundManager.PlayVoiceOverChain(new string[] { voLabel + PMGameData.CURRENT_LANGAUGE }, currentSoundManagerID, 0, false);
					SoundManager.OnVOFinishCallback += InactiveVOComplete;
				}
				else
				{
					InactiveVOComplete();
				}
			}
			else
			{
				SoundManager.PlayVoiceOverChain(new string[] { voName + PMGameData.CURRENT_LANGAUGE }, currentSoundManagerID, 0, false);
				SoundManager.OnVOFinishCallback += InactiveVOComplete;
			}
		}
	}
	
	public virtual void InactiveVOComplete()
	{
		removeInactiveVOListener();
	}
	
	public void removeInactiveVOListener()
	{
		SoundManager.OnVOFinishCallback -= InactiveVOComplete;
	}
	
	//-----------------

	public virtual void ResetInactiveTimer()
	{
		inactiveTimer = inactiveTimerDefaultTime;
	}
	
	/// <summary>
	/// Update calls this on every frame while runInactiveTimer is true and the timer is at or below
	/// zero, so overrides should stop or reset the timer.
	/// </summary>
	public virtual void InactiveTimerComplete()
	{
	}

	public virtual void ResetWhiteRingTimer()
	{
		whiteRingTimer = whiteRingTimerDefaultTime;
	}
	
	public virtual void WhiteRingTimerComplete()
	{
		// The first completion creates the ring, and later ones replay the existing ring's
		// animation.
		if (whiteRing == null) 
		{
			CreateWhiteRing();
		}
		else
		{
			whiteRing.runAnimation(0);
		}
	}

	//-----------------

	public virtual void CreateWhiteRing()
	{
		whiteRing = Instantiate(Resources.Load("White Ring/WhiteRing", typeof(WhiteRing))) as WhiteRing;
	}

	public virtual void DestroyWhiteRing()
	{
		// Stops the countdown so that Update does not bring the ring back.
		runWhiteRingTimer = false;
		if (whiteRing != null)
		{
			Destroy(whiteRing.gameObject);
			// Set to null so the next WhiteRingTimerComplete creates a fresh ring.
			whiteRing = null;
		}
	}

	//-----------------

	public virtual void PauseGame()
	{
	}

	//-----------------

	protected void Update()
	{
		// P toggles the global pause flag and calls the matching Debug method.
		if (Input.GetKeyDown(KeyCode.P))
		{
			if (PMGameData.GAME_IS_PAUSED)
			{
				PMGameData.GAME_IS_PAUSED = false;
			}
			else
			{
				PMGameData.GAME_IS_PAUSED = true;
			}
			
			if (PMGameData.GAME_IS_PAUSED)
			{
				Debug.Break();
			}
			else
			{
				Debug.DebugBreak();
			}
		}
		
		if (runInactiveTimer)
		{
			// Counts down by frame time, for example from 35 seconds. After it reaches zero it is
			// not reset here.
			if (inactiveTimer > 0)
			{
				inactiveTimer -= Time.deltaTime;
			}
			else
			{
				InactiveTimerComplete();
			}
		}
		
		if (runWhiteRingTimer)
		{
			if (whiteRingTimer > 0)
			{
				whiteRingTimer -= Time.deltaTime;
			}
			else
			{
				// Clearing the flag first makes WhiteRingTimerComplete fire once for each time the
				// timer is started.
				runWhiteRingTimer = false;
				WhiteRingTimerComplete();
			}
		}
		
		// Escape acts as the back button only between AddListeners and RemoveListeners, while
		// CAN_USE_BACK_BTN is set.
		if (Input.GetKeyDown(KeyCode.Escape) && PMGameData.CAN_USE_BACK_BTN)
		{
			HandleBackBtn();
		}
	}

	//-----------------

	protected void LateUpdate()
	{
	}
	
	//-----------------

	protected void OnGUI()
	{
	}

	//-----------------

	protected void OnDisable()
	{
	}
	
	//-----------------

	protected void OnDestroy()
	{
		// Clearing the callbacks first keeps any pending voice-over handler from calling into this
		// object after it is destroyed.
		SoundManager.CleanVoiceOverCallbacks();
		
		RemoveListeners();

		UnloadGameSFX();
		UnloadGameVO();
		
		debugger.closeDebugger();
	}
}
