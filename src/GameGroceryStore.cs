/*
 * Runs the grocery store mini-game's round flow on top of GameBase. Once the black box hides, it
 * builds shuffled key arrays for the easy, hard and explore round dictionaries. Each round then
 * picks a GroceryStoreData by difficulty and round index and hands it to the belt, register and
 * grocery bag. Easy and hard share a six-round run whose difficulty follows a correct-answer
 * streak, and after that play moves to looping explore rounds. Rounds end through voice-over
 * callbacks: RoundEndVOComplete calls checkIfLastItemInEasyHardRounds, which either ends the round
 * at once or first lets the belt or bag finish, and the belt can call back into InitEndRound.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameGroceryStore : GameBase
{
	public GroceryStoreData currentGroceryStoreData;
	public GameCounter gameCounter;
	/// <summary>
	/// Counts explore rounds since the keep-playing pop-up last appeared; InitEndRound never clears
	/// it, so the count carries across rounds.
	/// </summary>
	private int numRoundsWithoutContinuePlayingPopUp = 0;
	
	/// <summary>
	/// Shuffled copies of the keys of the three GroceryStoreLevelData dictionaries; CreateRounds
	/// fills them and InitNewRound indexes them by currentRound.
	/// </summary>
	private string[] easyKeys;
	private string[] hardKeys;
	private string[] exploreKeys;
	
	public GroceryStoreBelt belt;
	public GroceryStoreRegister register;
	public GroceryStoreGroceryBag groceryBag;
	
	public GroceryStoreItem currentlyGrabbedItem;
	
	#region Monobehaviors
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
		// Set before base.Start so the base class already sees this scene's index.
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_GROCERY_STORE;
		base.Start();
		InitScene();
	}
	#endregion
	
	#region Startup
	override public void InitScene()
	{
		base.InitScene();
		
		introVOEasy = "grocery_store_101_";
		introVOHard = "grocery_store_114_";
		introVOExplore = "grocery_store_127_";
		introVOFreeplay = string.Empty;
		
		inactiveVONameEasy = string.Empty;
		inactiveVONameHard = string.Empty;
		inactiveVONameExplore = string.Empty;
		inactiveVONameFreeplay = string.Empty;

		blackBox.currentScene = this.gameObject;
		// The belt pieces are built while the black box still covers the scene; rounds start only
		// after it hides.
		belt.createBelt();
		
		blackBox.hide();
	}
	
	override public void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		// CreateRounds has to run before InitNewRound, because InitNewRound reads the key arrays
		// that CreateRounds fills.
		AddListeners();
		CreateRounds();
		InitNewRound();
	}
	
	override public void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		// Reached after the NoBtn pop-up answer shows the black box, so declining to keep playing
		// leaves the scene.
		LoadNextScene();
	}

	/// <summary>
	/// Because rounds are set up almost randomly in this game, I will just make arrays of random keys and dictionary items.
	/// </summary>
	override public void CreateRounds()
	{
		base.CreateRounds();
				
		// Fills the static dictionaries that the key copies below read, so it must come first.
		GroceryStoreLevelData.createRounds();
		
		//Copy the easy keys and shuffle them.
		List<string> easyList = new List<string>(GroceryStoreLevelData.groceryStoreDictionaryEasy.Keys);
		easyKeys = new string[easyList.Count];
		for (int i=0; i<easyList.Count; i++)
		{
			easyKeys[i] = easyList[i];
		}
		
		// Shuffling the copies gives each session its own round order without touching the
		// dictionaries.
		ZUtils.ShuffleString(easyKeys);
		
		//Copy the hard keys and shuffle them.
		List<string> hardList = new List<string>(GroceryStoreLevelData.groceryStoreDictionaryHard.Keys);
		hardKeys = new string[hardList.Count];
		for (int i=0; i<hardList.Count; i++)
		{
			hardKeys[i] = hardList[i];
		}
		
		ZUtils.ShuffleString(hardKeys);
		
		//Copy the explore keys and shuffle them.
		List<string> exploreList = new List<string>(GroceryStoreLevelData.groceryStoreDictionaryExplore.Keys);
		exploreKeys = new string[exploreList.Count];
		for (int i=0; i<exploreList.Count; i++)
		{
			exploreKeys[i] = exploreList[i];
		}
		
		ZUtils.ShuffleString(exploreKeys);
		
		SetDebugProblemSetText();
		SetupDebugVariableBtns();
	}

	override public void SetDebugGameInfoText()
	{
		base.SetDebugGameInfoText();
		
		debugger.setGameInfoText("GROCERY STORE", currentDifficulty, currentRound, currentGroceryStoreData.DEBUG_BTN_NAME, numCorrectRounds);
	}

	override public void SetupDebugVariableBtns()
	{
		base.SetupDebugVariableBtns();
	}

	override public void SetDebugProblemSetText()
	{
		base.SetDebugProblemSetText();
		
		debugger.setDifficultyBtns(true, true, true, false);
		debugger.setProblemSetTitles("EASY", "HARD", "FREEPLAY", string.Empty);

		//Asign labels to debug btns.

		string[] labels = new string[easyKeys.Length];
		for (int i=0; i<easyKeys.Length; i++)
		{
			GroceryStoreData d = GroceryStoreLevelData.groceryStoreDictionaryEasy[easyKeys[i]];
			labels[i] = d.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(1, labels[0], labels[1], labels[2], labels[3], labels[4], labels[5]);
		
		labels = new string[hardKeys.Length];
		for (int i=0; i<hardKeys.Length; i++)
		{
			GroceryStoreData d = GroceryStoreLevelData.groceryStoreDictionaryHard[hardKeys[i]];
			labels[i] = d.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(2, labels[0], labels[1], labels[2], labels[3], labels[4], labels[5]);
		
		labels = new string[exploreKeys.Length];
		for (int i=0; i<exploreKeys.Length; i++)
		{
			GroceryStoreData d = GroceryStoreLevelData.groceryStoreDictionaryExplore[exploreKeys[i]];
			labels[i] = d.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(3, labels[0], labels[1], labels[2], labels[3], labels[4], labels[5]);
		
		// Problem set 4 has no rounds in this game, so its buttons are blanked.
		debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	override public void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);
		
		//Skip var btns.
		if ((radioBtn.name == "VariableRadioBtn1") || (radioBtn.name == "VariableRadioBtn2"))
		{
			return;
		}
		
		// The flag makes InitEndRound skip scoring and round advancing and load exactly the chosen
		// difficulty and round.
		loadRoundFromDebugger = true;
		currentDifficulty = radioBtn.btnDifficulty;
		currentRound = radioBtn.roundNum;
		// Items are destroyed directly because a debug jump does not wait for the belt to clear
		// them.
		belt.destroyAllItems();
		InitEndRound();
	}
	#endregion

	#region Gameplay
	override public void InitEndRound()
	{
		base.InitEndRound();
		// Every route through end round, including the debugger route, starts from reset belt,
		// register, bag and counter.
		belt.reset();
		register.reset();
		groceryBag.reset();
		gameCounter.resetCounter();
		
		#region DEBUG - Check if we load a round from the Debugger
		if (loadRoundFromDebugger)
		{
			InitNewRound();
			// Cleared only after InitNewRound, so the flag is still set while that round is being
			// set up.
			loadRoundFromDebugger = false;
			return;
		}
		#endregion
		
		//Increment the rounds.
		currentRound ++;
		
		switch (currentDifficulty)
		{
		//Easy and Hard Mode
		case PMGameData.DIFFICULTY_EASY:
		case PMGameData.DIFFICULTY_HARD:
			//If they missed resets numGames to 0, else increment.
			if (userAnsweredWrong)
			{
				// A wrong answer ends the streak; after two correct rounds and a miss the count is
				// 0 and the next round is easy.
				numCorrectRounds = 0;
			}
			else
			{
				numCorrectRounds++;
			}
			
			//Check if we reached the mastery threshold to increment to the next difficulty.
			if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
			{
				currentDifficulty = PMGameData.DIFFICULTY_EASY;
			}
			else
			{
				currentDifficulty = PMGameData.DIFFICULTY_HARD;
			}
			
			//After 6 rounds move to explore.
			if (currentRound < 6)
			{
				InitNewRound();
			}
			else
			{
				currentRound = 0;
				currentDifficulty = PMGameData.DIFFICULTY_EXPLORE;
				InitNewRound();
			}
			
			break;
			
		case PMGameData.DIFFICULTY_EXPLORE:
			numRoundsWithoutContinuePlayingPopUp++;
			if (numRoundsWithoutContinuePlayingPopUp == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
			{
				numRoundsWithoutContinuePlayingPopUp = 0;
				// Undoes the increment above, so when YesBtn starts a new round it reuses the
				// index of the round just played.
				currentRound--;
				CreatePopUp("pop_up_type_grocery_store_keep_playing");
			}
			else
			{
				// Wraps the explore index; with four explore rounds, index 4 goes back to 0.
				if (currentRound >= GroceryStoreLevelData.groceryStoreDictionaryExplore.Count)
				{
					currentRound = 0;
				}
					
				InitNewRound();
			}
		break;
		}
	}
	
	override public void InitNewRound()
	{
		base.InitNewRound();
		
		gameCounter.gameObject.SetActive(true);
		
		//Assign random items to the current round.
		switch (currentDifficulty)
		{
		case PMGameData.DIFFICULTY_EASY:
			// Easy and hard index their own shuffled arrays with the same currentRound, so a hard
			// round 3 uses hardKeys[3] even if rounds 0 to 2 were easy.
			currentGroceryStoreData = GroceryStoreLevelData.groceryStoreDictionaryEasy[easyKeys[currentRound]];
			groceryBag.positionItemsHide();
			// The bag is only used in explore, so for easy and hard its items are reset and it is
			// hidden.
			groceryBag.gameObject.SetActive(false);
			break;
		
		case PMGameData.DIFFICULTY_HARD:
			currentGroceryStoreData = GroceryStoreLevelData.groceryStoreDictionaryHard[hardKeys[currentRound]];
			groceryBag.positionItemsHide();
			groceryBag.gameObject.SetActive(false);
			break;
		case PMGameData.DIFFICULTY_EXPLORE:
			currentGroceryStoreData = GroceryStoreLevelData.groceryStoreDictionaryExplore[exploreKeys[currentRound]];	
			break;
		}
		
		// Reset runs before the new data is assigned, so each round starts from a clean register.
		register.reset();
		register.currentGroceryStoreData = currentGroceryStoreData;
		
		//Show numbers for counter if we are on easy/explore mode.
		if ((currentDifficulty == PMGameData.DIFFICULTY_EASY) || (currentDifficulty == PMGameData.DIFFICULTY_EXPLORE))
		{
			// Easy and explore count numerically with the register text hidden; hard shows the
			// round's letter instead.
			register.registerTxt.gameObject.SetActive(false);
			register.isNumberCounter = true;
		}
		
		//Show letter if on hard mode.
		if (currentDifficulty == PMGameData.DIFFICULTY_HARD)
		{
			register.registerTxt.gameObject.SetActive(true);
			register.currentLetter = currentGroceryStoreData.ITEM_LETTER;
			register.isNumberCounter = false;
		}
		
		// All three components must hold the new data before belt.iniNewRound, which reads the
		// belt's copy to choose its mode.
		belt.currentGroceryStoreData = currentGroceryStoreData;
		groceryBag.currentGroceryStoreData = currentGroceryStoreData;

		if (currentDifficulty == PMGameData.DIFFICULTY_EXPLORE)
		{
			//Position items
			if (groceryBag.tableIsShowing == false)
			{
				groceryBag.positionItemsHide();
			}
			
			//Show items.
			groceryBag.showGroceryBag();
		}
		
		belt.iniNewRound();
		
		PlayDifficultyIntroVO();
		SetDebugGameInfoText();
	}
	
	public void roundCompleted()
	{
		// Stops inactivity prompts and waits one second before the round end voice-over, whose
		// completion leads to checkIfLastItemInEasyHardRounds.
		runInactiveTimer = false;
		
		//Play round end vo.
		PlayRoundEndVO(currentGroceryStoreData.ROUND_END_VO, 1.0f);
	}
	#endregion
	
	#region Loading
	override public void LoadNextScene()
	{
		base.LoadNextScene();
	}
	#endregion
	
	#region Event Handlers
	override public void AddListeners()
	{
		base.AddListeners();
	}

	override public void RemoveListeners()
	{
		base.RemoveListeners();
	}
	
	override public void HandleOnClickUIItem(tk2dUIItem obj)
	{
		base.HandleOnClickUIItem(obj);
	}
	#endregion
	
	#region Pop Up
	override public void CreatePopUp(string popUpType)
	{
		base.CreatePopUp(popUpType);
	}

	override public void DestroyPopUp()
	{
		base.DestroyPopUp();
	}

	override public void HandlePopUpBtn(string btnName)
	{
		base.HandlePopUpBtn(btnName);
		switch (btnName)
		{
		// YesBtn continues with InitNewRound; NoBtn drops listeners and shows the black box, whose
		// completion loads the next scene.
		case "YesBtn":
			InitNewRound();
			break;
		
		case "NoBtn":
			RemoveListeners();
			blackBox.show();
			break;
		}
	}
	#endregion
	
	#region VO
	/// <summary>
	/// Because round will not always end after a WhiteRing and scoreStar have completed,
	/// I need to check for the specific rounds that need to end differently.
	/// </summary>
	public void checkIfLastItemInEasyHardRounds()
	{
		if ((currentDifficulty == PMGameData.DIFFICULTY_EASY) || (currentDifficulty == PMGameData.DIFFICULTY_HARD))
		{
			// Round 5 is the last easy or hard round; the item is pushed off the belt with
			// clearingItems set, and the belt's handleRemoveItem calls InitEndRound when that
			// tween ends.
			if (currentRound == 5)
			{
				//Clear the belt
				if (belt.currentItem != null)
				{
					belt.oldItem = belt.currentItem;
					belt.currentItem = null;
					belt.clearingItems = true;
					belt.moveBelt();
				}
			}
			else
			{
				InitEndRound();
			}
		}

		if (currentDifficulty == PMGameData.DIFFICULTY_EXPLORE)
		{
			// While the bag is showing, the round end is put off by flagging waitingOnBag instead
			// of ending now.
			if (groceryBag.bagIsShowing)
			{
				groceryBag.waitingOnBag = true;
			}
			else
			{
				InitEndRound();
			}
		}
	}
	
	override public void LoadGameVO()
	{
		base.LoadGameVO();
	}

	override public void UnloadGameVO()
	{
		base.UnloadGameVO();
	}

	override public void PlayPositiveVO()
	{
		base.PlayPositiveVO();
	}

	override public void PlayNegativeVO()
	{
		base.PlayNegativeVO();
	}

	override public void PlayHelpVO()
	{
		base.PlayHelpVO();
		
		//Play round title voiceover.
		if (currentGroceryStoreData.ROUND_START_VO != string.Empty)
		{
			SoundManager.PlayVoiceOver(currentGroceryStoreData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0f, false, false);
		}
		
		// The flag stops the intro start voice-over from playing again, and both timers restart so
		// help is not repeated at once.
		ignoreIntroStartVO = true;
		ResetWhiteRingTimer();
		ResetInactiveTimer();
	}
	
	override public void PlayDifficultyIntroVO()
	{
		base.PlayDifficultyIntroVO();
	}

	override public void DifficultyIntroVOComplete()
	{
		base.DifficultyIntroVOComplete();
		// Chains the difficulty intro into the round's own start voice-over.
		PlayRoundIntroVO(currentGroceryStoreData.ROUND_START_VO);
	}

	override public void PlayRoundIntroVO(string VOName)
	{
		base.PlayRoundIntroVO(VOName);
	}
	
	override public void RoundIntroVOComplete()
	{
		base.RoundIntroVOComplete();
		
		//Start belt after the explore voiceover finishes.
		if (currentDifficulty == PMGameData.DIFFICULTY_EXPLORE)
		{
			// Presetting the count to 3 makes the belt's Update spawn the first explore item on
			// its next moving frame instead of after three recycled pieces.
			belt.numNewBeltPieces = 3;
			belt.runBelt = true;
		}
	}
	
	override public void PlayRoundEndVO(string VOName, float roundEndDelay = 0.1f)
	{
		// Cleared here as well as in roundCompleted, so every round end path stops inactivity
		// prompts.
		runInactiveTimer = false;
		base.PlayRoundEndVO(VOName, roundEndDelay);
	}

	override public void RoundEndVOComplete()
	{
		base.RoundEndVOComplete();
		
		//We need to check if we need to release any items from the register of if we should end the round.
		checkIfLastItemInEasyHardRounds();
	}

	//Inactive Timer
	override public void ResetInactiveTimer()
	{
		base.ResetInactiveTimer();
	}

	override public void InactiveTimerComplete()
	{
		base.InactiveTimerComplete();
		
		//Reset inactive timer.
		ResetInactiveTimer();
		
		if (currentDifficulty == PMGameData.DIFFICULTY_EXPLORE)
		{
			//Play counter inactive.
			PlayInactiveVO("grocery_store_134_");
		}
		else
		{
			PlayHelpVO();
		}
	}
	
	override public void PlayInactiveVO(string voName="")
	{
		base.PlayInactiveVO(voName);
	}

	override public void InactiveVOComplete()
	{
		base.InactiveVOComplete();
		ResetInactiveTimer();
	}
	
	override public void ResetWhiteRingTimer()
	{
		base.ResetWhiteRingTimer();
	}

	override public void WhiteRingTimerComplete()
	{
		base.WhiteRingTimerComplete();
	}

	override public void CreateWhiteRing()
	{
		base.CreateWhiteRing();
	}

	override public void DestroyWhiteRing()
	{
		base.DestroyWhiteRing();
	}
	#endregion

	#region Misc.
	override public void PauseGame()
	{
		base.PauseGame();
	}
	#endregion

	#region Unity Functions
	void Update() 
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
		base.OnDestroy();
	}
	#endregion
}
