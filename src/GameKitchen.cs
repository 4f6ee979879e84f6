/*
 * Runs the kitchen round game on top of GameBase. After the black box hides, it copies and
 * shuffles the keys of the easy, hard and explore dictionaries and starts a round from
 * currentDifficulty and currentRound. Each round loads a KitchenData, marks which of six item
 * slots still need an item, and resets the blender, items and arrows. Items are matched to open
 * slots by object name. Once all items are in, the blender button is enabled and a timer repeats
 * its voice prompt. After blending, the round-end voice leads to the blender content hiding, whose
 * completion calls InitEndRound to choose the next difficulty and round.
 */
using UnityEngine;

public class GameKitchen : GameBase
{	
	public GameCounter gameCounter;
	
	public KitchenArrowsContainer arrowsContainer;
	
	/// <summary>
	/// Keys of the matching KitchenLevelData dictionary, filled in CreateRounds; currentRound
	/// indexes them to choose the round's KitchenData.
	/// </summary>
	string[] easyKeys;
	string[] hardKeys;
	string[] exploreKeys;
	
	public int introVOCount;
	
	public KitchenArrow kitchenArrow;
	
	public KitchenData currentKitchenData;
		
	public bool playedFirstBlenderBtnVO;
	
	public bool runBlenderBtnTimer;
	/// <summary>
	/// Seconds left before the blender button prompt plays again; counted down in Update while
	/// runBlenderBtnTimer is true.
	/// </summary>
	public float blenderBtnTimer = 10f;
	public float blenderBtnTimerDefaultTime = 10f;
	
	public bool canPressBlendBtn;
	public KitchenBlender kitchenBlender;
	
	public KitchenItemsContainer kitchenItemsContainer;
	
	public KitchenItem currentlyGrabbedItem;
	
	/// <summary>
	/// One flag per item slot of currentKitchenData; true means the slot needs no more items,
	/// either because it was filled or because it has no options.
	/// </summary>
	public bool foundAnswer1, foundAnswer2, foundAnswer3, foundAnswer4, foundAnswer5, foundAnswer6;
		
	void Awake ()
	{		
		base.Awake();
	}
	
	void OnEnable ()
	{	
		base.OnEnable();
	}
	
	// Use this for initialization
	void Start ()
	{
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_KITCHEN;
		base.Start();
				
		InitScene();
	}
	
	public override void InitScene ()
	{
		base.InitScene();
		
		introVOEasy = "kitchen_308_";
		introVOHard = string.Empty;
		introVOExplore = string.Empty;
		introVOFreeplay = string.Empty;
		
		inactiveVONameEasy = string.Empty;
		inactiveVONameHard = string.Empty;
		inactiveVONameExplore = string.Empty;
		inactiveVONameFreeplay = string.Empty;
		
		blackBox.currentScene = gameObject;
		blackBox.hide();
	}
	
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		
		// Listeners and rounds are set up only here, after the black box has finished hiding, not
		// in InitScene.
		AddListeners();

		CreateRounds();
		InitNewRound();		
	}
		
	public override void BlackBoxShowComplete ()
	{
		base.BlackBoxShowComplete();
		
		LoadNextScene();
	}
	
	public override void CreateRounds ()
	{
		base.CreateRounds();

		// The dictionaries must be filled before their keys are copied below.
		KitchenLevelData.createRounds();
		
		System.Collections.Generic.List<string> easyList = new System.Collections.Generic.List<string>(KitchenLevelData.kitchenDictionaryEasy.Keys);
		easyKeys = easyList.ToArray();
		ZUtils.ShuffleString(easyKeys);
		
		System.Collections.Generic.List<string> hardList = new System.Collections.Generic.List<string>(KitchenLevelData.kitchenDictionaryHard.Keys);
		hardKeys = hardList.ToArray();
		ZUtils.ShuffleString(hardKeys);
		
		System.Collections.Generic.List<string> exploreList = new System.Collections.Generic.List<string>(KitchenLevelData.kitchenDictionaryExplore.Keys);
		exploreKeys = exploreList.ToArray();
		ZUtils.ShuffleString(exploreKeys);
		
		setCorrectWrongAnswerVO();
		
		// Reads easyKeys, hardKeys and exploreKeys, so it has to run after they are built.
		SetDebugProblemSetText();
		
		SetupDebugVariableBtns();
	}
	
	public override void SetDebugGameInfoText ()
	{
		base.SetDebugGameInfoText();
		
		debugger.setGameInfoText("KITCHEN", currentDifficulty, currentRound, currentKitchenData.DEBUG_BTN_NAME, numCorrectRounds);
	}
	
	public override void SetupDebugVariableBtns ()
	{
		base.SetupDebugVariableBtns();

	}
	
	public override void SetDebugProblemSetText ()
	{
		base.SetDebugProblemSetText();
		
		debugger.setDifficultyBtns (true, true, true, false);		
		debugger.setProblemSetTitles ("EASY", "HARD", "EXPLORE", string.Empty);
		
		string[] debugBtnVal;
		
		// Each set fills six buttons from indices 0 to 5, so every dictionary needs at least six
		// keys or the setProblemSetText call throws IndexOutOfRangeException.
		debugBtnVal = new string[easyKeys.Length];
		for (int i=0; i<easyKeys.Length; i++)
		{
			KitchenData data = KitchenLevelData.kitchenDictionaryEasy[easyKeys[i]];
			debugBtnVal[i] = data.DEBUG_BTN_NAME;
		}			
		debugger.setProblemSetText (1, debugBtnVal[0], debugBtnVal[1], debugBtnVal[2], debugBtnVal[3], debugBtnVal[4], debugBtnVal[5]);
		
		debugBtnVal = new string[hardKeys.Length];
		for (int i=0; i<hardKeys.Length; i++)
		{
			KitchenData data = KitchenLevelData.kitchenDictionaryHard[hardKeys[i]];
			debugBtnVal[i] = data.DEBUG_BTN_NAME;
		}			
		debugger.setProblemSetText (2, debugBtnVal[0], debugBtnVal[1], debugBtnVal[2], debugBtnVal[3], debugBtnVal[4], debugBtnVal[5]);
		
		debugBtnVal = new string[exploreKeys.Length];
		for (int i=0; i<exploreKeys.Length; i++)
		{
			KitchenData data = KitchenLevelData.kitchenDictionaryExplore[exploreKeys[i]];
			debugBtnVal[i] = data.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText (3, debugBtnVal[0], debugBtnVal[1], debugBtnVal[2], debugBtnVal[3], debugBtnVal[4], debugBtnVal[5]);
				
		// The fourth set is switched off by setDifficultyBtns above and gets empty labels.
		debugger.setProblemSetText (4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	public override void HandleDebugEvent (PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);

		// The two variable buttons are ignored here; any other button jumps to its difficulty and
		// round through InitEndRound, which sees loadRoundFromDebugger and starts that round
		// without advancing.
		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		{
			loadRoundFromDebugger = true;
			currentDifficulty = radioBtn.btnDifficulty;
			currentRound = radioBtn.roundNum;
			InitEndRound();
		}
	}
		
	public override void InitEndRound ()
	{
		base.InitEndRound();
		
		if (loadRoundFromDebugger)
		{
			InitNewRound();
		}
		else 
		{
			// Easy and hard share one round counter; the difficulty for the next round is chosen
			// from the streak below.
			currentRound++;
			
			switch (currentDifficulty)
			{
			case 1:
			case 2:				
				// A wrong answer clears the streak, and a streak below
				// PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY means easy, so one mistake
				// drops play back to easy.
				if (userAnsweredWrong)
				{
					numCorrectRounds = 0;
				} 
				else 
				{
					numCorrectRounds++;
				}
				
				print("Correct Rounds: " + numCorrectRounds);
				
				if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
				{			
					currentDifficulty = 1;			
				}
				else
				{				
					currentDifficulty = 2;
				}
				
				// After six easy or hard rounds, play moves to explore from round 0; for example,
				// finishing the round at index 5 makes currentRound 6, so the next round is
				// explore.
				if (currentRound < 6)
				{
					InitNewRound();
				}
				else 
				{
					currentRound = 0;
					
					currentDifficulty = 3;
					InitNewRound();
				}
				
				print("Difficulty: " + currentDifficulty);
				break;
				
			case 3:				
				// In explore, currentRound only counts rounds played; on reaching the keep-playing
				// count the button timer stops and the pop-up appears, and HandlePopUpBtn either
				// starts another round or fades out.
				if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
				{
					currentRound = 0;
					
					runBlenderBtnTimer = false;
					blenderBtnTimer = blenderBtnTimerDefaultTime;
					
					CreatePopUp("pop_up_type_kitchen_keep_playing");
				}
				else
				{
					InitNewRound();
				}
				
				break;
			}
		}
	}
		
	public override void InitNewRound ()
	{
		base.InitNewRound();
		
		// introVOCount drives the two-voice intro chain in RoundIntroVOComplete.
		introVOCount = 0;
				
		arrowsContainer.reset();
		
		gameCounter.resetCounter();
				
		switch (currentDifficulty)
		{
		case 1:
			// currentRound stays below 6 here because InitEndRound switches to explore once it
			// reaches 6.
			currentKitchenData = KitchenLevelData.kitchenDictionaryEasy[easyKeys[currentRound]];
			break;
		case 2:
			currentKitchenData = KitchenLevelData.kitchenDictionaryHard[hardKeys[currentRound]];
			break;
		case 3:
			if (loadRoundFromDebugger)
			{				
				currentKitchenData = KitchenLevelData.kitchenDictionaryExplore[exploreKeys[currentRound]];				
			}
			else 
			{
				// Explore picks a random key each round; the integer Random.Range excludes its
				// upper bound, so the index stays inside exploreKeys.
				currentKitchenData = KitchenLevelData.kitchenDictionaryExplore[exploreKeys[Random.Range(0, exploreKeys.Length)]];
			}
			break;
		}
				
		// Cleared only after the data is chosen, because the explore case above reads it.
		loadRoundFromDebugger = false;
		
		// The flags come from the option arrays of the data chosen above, so this must follow the
		// switch.
		setRoundFoundAnswers();
		
		kitchenBlender.resetBlender();
		kitchenItemsContainer.resetAllItems();
		
		kitchenBlender.setCurrentKitchenData(currentKitchenData);
		kitchenItemsContainer.setCurrentKitchenData(currentKitchenData);
		
		arrowsContainer.currentKitchenData = currentKitchenData;
		
		kitchenItemsContainer.showAllItems();
		
		PlayDifficultyIntroVO();
		SetDebugGameInfoText();
	}
	
	/// <summary>
	/// True only when all six flags are set; since empty slots start as true, a round with two
	/// option slots needs just two correct items.
	/// </summary>
	public bool checkAllRoundsFilled()
	{
		if (!foundAnswer1)
		{
			return false;
		}
		else if (!foundAnswer2)
		{
			return false;
		}
		else if (!foundAnswer3)
		{
			return false;
		}
		else if (!foundAnswer4)
		{
			return false;
		}
		else if (!foundAnswer5)
		{
			return false;
		}
		else if (!foundAnswer6)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// A slot with no options counts as found; for example, option lengths 2, 1, 0, 0, 0, 0 leave
	/// only the first two flags false.
	/// </summary>
	public void setRoundFoundAnswers()
	{
		if (currentKitchenData.ITEM_1_OPTIONS.Length > 0)
		{
			foundAnswer1 = false;
		}
		else
		{
			foundAnswer1 = true;
		}
		
		if (currentKitchenData.ITEM_2_OPTIONS.Length > 0)
		{
			foundAnswer2 = false;
		}
		else
		{
			foundAnswer2 = true;
		}
		
		if (currentKitchenData.ITEM_3_OPTIONS.Length > 0)
		{
			foundAnswer3 = false;
		}
		else
		{
			foundAnswer3 = true;
		}
		
		if (currentKitchenData.ITEM_4_OPTIONS.Length > 0)
		{
			foundAnswer4 = false;
		}
		else
		{
			foundAnswer4 = true;
		}
		
		if (currentKitchenData.ITEM_5_OPTIONS.Length > 0)
		{
			foundAnswer5 = false;
		}
		else
		{
			foundAnswer5 = true;
		}
		
		if (currentKitchenData.ITEM_6_OPTIONS.Length > 0)
		{
			foundAnswer6 = false;
		}
		else
		{
			foundAnswer6 = true;
		}
	}
	
	/// <summary>
	/// Explore rounds accept any item. Otherwise slots are tried from 1 to 6, and the first open
	/// slot that lists the item wins. With inBlender true, that slot is also marked found and its
	/// arrow count drops; with false, the match is only tested.
	/// </summary>
	public bool checkIfCorrectItem (KitchenItem kitchenItem, bool inBlender)
	{
		if (currentKitchenData.DIFFICULTY == 3)
		{
			return true;
		}
		else
		{
			if (checkOptions(1, kitchenItem, inBlender))
			{
				if (inBlender)
				{
					updateArrows(1);
				}
				
				return true;
			}
			else if (checkOptions(2, kitchenItem, inBlender))
			{
				if (inBlender)
				{
					updateArrows(2);
				}
				
				return true;
			}
			else if (checkOptions(3, kitchenItem, inBlender))
			{
				if (inBlender)
				{
					updateArrows(3);
				}
				
				return true;
			}
			else if (checkOptions(4, kitchenItem, inBlender))
			{
				if (inBlender)
				{
					updateArrows(4);
				}
				
				return true;
			}
			else if (checkOptions(5, kitchenItem, inBlender))
			{
				if (inBlender)
				{
					updateArrows(5);
				}
				
				return true;
			}
			else if (checkOptions(6, kitchenItem, inBlender))
			{
				if (inBlender)
				{
					updateArrows(6);
				}
				
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// A slot that is already found returns false at once, so it cannot take a second item; an item
	/// listed in two slots fills the lower-numbered open one first.
	/// </summary>
	bool checkOptions(int optionID, KitchenItem kitchenItem, bool inBlender)
	{
		// Starts empty so that an optionID outside 1 to 6 skips the loop and returns false.
		string[] currentOptions = new string[0];
		
		switch (optionID)
		{
		case 1:
			if (foundAnswer1)
			{
				return false;
			}
			
			currentOptions = currentKitchenData.ITEM_1_OPTIONS;
			break;
		case 2:
			if (foundAnswer2)
			{
				return false;
			}
			
			currentOptions = currentKitchenData.ITEM_2_OPTIONS;
			break;
		case 3:
			if (foundAnswer3)
			{
				return false;
			}
			
			currentOptions = currentKitchenData.ITEM_3_OPTIONS;
			break;
		case 4:
			if (foundAnswer4)
			{
				return false;
			}
			
			currentOptions = currentKitchenData.ITEM_4_OPTIONS;
			break;
		case 5:
			if (foundAnswer5)
			{
				return false;
			}
			
			currentOptions = currentKitchenData.ITEM_5_OPTIONS;
			break;
		case 6:
			if (foundAnswer6)
			{
				return false;
			}
			
			currentOptions = currentKitchenData.ITEM_6_OPTIONS;
			break;
		}
		
		for (int i=0; i<currentOptions.Length; i++)
		{
			string prefabName = currentOptions[i];
			
			// Compares the item's object name exactly with each option string.
			if (kitchenItem.name == prefabName)
			{
				if (inBlender)
				{
					switch (optionID)
					{
					case 1:
						foundAnswer1 = true;
						break;
					case 2:
						foundAnswer2 = true;
						break;
					case 3:
						foundAnswer3 = true;
						break;
					case 4:
						foundAnswer4 = true;
						break;
					case 5:
						foundAnswer5 = true;
						break;
					case 6:
						foundAnswer6 = true;
						break;
					}
					
					return true;
				}
				else
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	void updateArrows (int answerNum)
	{
		switch (answerNum)
		{
		case 1:
			arrowsContainer.removeCount(currentKitchenData.ITEM_1_ARROW);
			break;
		case 2:
			arrowsContainer.removeCount(currentKitchenData.ITEM_2_ARROW);
			break;
		case 3:
			arrowsContainer.removeCount(currentKitchenData.ITEM_3_ARROW);
			break;
		case 4:
			arrowsContainer.removeCount(currentKitchenData.ITEM_4_ARROW);
			break;
		case 5:
			arrowsContainer.removeCount(currentKitchenData.ITEM_5_ARROW);
			break;
		case 6:
			arrowsContainer.removeCount(currentKitchenData.ITEM_6_ARROW);
			break;
		}
	}
	
	/// <summary>
	/// Hides both arrows over 0.25 s with no delay.
	/// </summary>
	public void allItemsAdded ()
	{
		arrowsContainer.arrowLeft.hideArrow(0.25f, 0f);
		arrowsContainer.arrowRight.hideArrow(0.25f, 0f);
		
		// Starts the button only if it is not already glowing, and plays its voice on its own only
		// the first time.
		if (kitchenBlender.blenderBtn.isGlowing == false)
		{
			kitchenBlender.initBlenderBtn();
			
			if (playedFirstBlenderBtnVO == false)
			{
				playBlenderBtnVO();
			}
			
		}
		
		ResetInactiveTimer();
		// Inactivity prompts pause while the blender button timer takes over.
		runInactiveTimer = false;
		
		resetBlenderBtnTimer();
		runBlenderBtnTimer = true;
	}
	
	public void blendItems ()
	{
		Vector3 containerPos = kitchenItemsContainer.transform.localPosition;
		// Items go to z 20 while blending; blendingComplete returns them to -20.
		kitchenItemsContainer.transform.localPosition = new Vector3(containerPos.x, containerPos.y, 20f);
		
		PMGameData.CAN_PLAY_TAP_VO = false;
				
		resetBlenderBtnTimer();
		
		kitchenItemsContainer.disableAllItems();
		
		SoundManager.PlaySceneSound("blender", "Kitchen", true, false, 0f);
		
		kitchenItemsContainer.hideItemsInBlender(0.35f, 0.35f);
		kitchenBlender.blend();
	}
	
	public void blendingComplete ()
	{
		Vector3 containerPos = kitchenItemsContainer.transform.localPosition;
		kitchenItemsContainer.transform.localPosition = new Vector3(containerPos.x, containerPos.y, -20f);
		
		// RoundEndVOComplete hides the blender content, and the completion of that fade calls
		// InitEndRound.
		PlayRoundEndVO(currentKitchenData.ROUND_END_VO, 1f);
		
		kitchenBlender.isBlending = false;
	}
	
	public override void LoadNextScene ()
	{
		base.LoadNextScene();
	}
	
	public override void AddListeners ()
	{
		base.AddListeners();
	}
	
	public override void RemoveListeners ()
	{
		base.RemoveListeners();
	}
	
	public override void HandleOnClickUIItem (tk2dUIItem obj)
	{
		base.HandleOnClickUIItem(obj);
	}
	
	public override void CreatePopUp (string popUpType)
	{
		base.CreatePopUp(popUpType);
	}
	
	public override void DestroyPopUp ()
	{
		base.DestroyPopUp();
	}
	
	public override void HandlePopUpBtn (string btnName)
	{		
		base.HandlePopUpBtn(btnName);
		
		// YesBtn starts another explore round with currentRound already reset to 0 by
		// InitEndRound; NoBtn removes listeners and shows the black box, after which
		// BlackBoxShowComplete loads the next scene.
		switch (btnName)
		{
		case "YesBtn":			
			InitNewRound();
			break;
		case "NoBtn":
			RemoveListeners();
			blackBox.show();
			break;
		}
	}
	
	public void playBlenderIsFullVO()
	{
		string VOName = "kitchen_360_" + PMGameData.CURRENT_LANGAUGE;
		
		SoundManager.PlayVoiceOver(VOName, GetCurrentSoundManagerID(), 0f, false, false);
		
		// Restarts the button timer, so the button prompt follows if nothing happens within
		// blenderBtnTimerDefaultTime seconds.
		resetBlenderBtnTimer();
		runBlenderBtnTimer = true;
	}
	
	public void playBlenderBtnVO()
	{
		// Set first so that allItemsAdded does not replay it on later rounds; repeats come only
		// from the Update timer.
		playedFirstBlenderBtnVO = true;
				
		SoundManager.PlayVoiceOver("kitchen_311_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0f, false, false);
				
		resetBlenderBtnTimer();
		runBlenderBtnTimer = true;
	}
	
	public override void LoadGameVO ()
	{
		base.LoadGameVO();
	}
	
	public override void UnloadGameVO ()
	{
		base.UnloadGameVO();
	}
	
	private void setCorrectWrongAnswerVO ()
	{
		negativeVOIsRoundSpecific = true;
		negativeVOArray = new string[]{"kitchen_329_"};
		negativeVOArrayCounter = 0;
		ZUtils.ShuffleString(negativeVOArray);
	}
	
	public override void PlayPositiveVO ()
	{
		base.PlayPositiveVO();
	}
	
	public override void PlayNegativeVO ()
	{
		base.PlayNegativeVO();
	}
	
	public override void PlayHelpVO ()
	{
		base.PlayHelpVO();
		
		// For easy and hard, replays both round-start voices as a chain; ROUND_START_VO also plays
		// whenever it is non-empty, at any difficulty.
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			string[] VONames = new string[] {currentKitchenData.ROUND_START_VO_1 + PMGameData.CURRENT_LANGAUGE, currentKitchenData.ROUND_START_VO_2 + PMGameData.CURRENT_LANGAUGE};
			SoundManager.PlayVoiceOverChain(VONames, GetCurrentSoundManagerID(), 0f, false);
		}
		
		
		if (currentKitchenData.ROUND_START_VO != string.Empty)
		{			
			SoundManager.PlayVoiceOver(currentKitchenData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0f, false, false);
		}
		
		// Once this is set, RoundIntroVOComplete restarts the inactivity timer when an intro voice
		// ends.
		ignoreIntroStartVO = true;
		ResetWhiteRingTimer();
		ResetInactiveTimer();
	}
		
	public override void PlayDifficultyIntroVO ()
	{
		base.PlayDifficultyIntroVO();
	}
	
	public override void DifficultyIntroVOComplete ()
	{
		base.DifficultyIntroVOComplete();
		
		// Easy and hard begin the intro chain with ROUND_START_VO_1 and show the left arrow,
		// passing 3 for easy_round_1, 2 for easy_round_5 and 0 otherwise; explore plays its single
		// start voice.
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			PlayRoundIntroVO(currentKitchenData.ROUND_START_VO_1);
			
			if (currentKitchenData.NAME == "easy_round_1")
			{
				arrowsContainer.showLeftArrow(3f);
			}
			else if (currentKitchenData.NAME == "easy_round_5")
			{
				arrowsContainer.showLeftArrow(2f);
			}
			else
			{
				arrowsContainer.showLeftArrow(0f);
			}
		}
			
		if (currentDifficulty == 3)
		{
			PlayRoundIntroVO(currentKitchenData.ROUND_START_VO);
		}
	}
	
	public override void PlayRoundIntroVO (string VOName)
	{
		base.PlayRoundIntroVO(VOName);
	}
	
	public override void RoundIntroVOComplete ()
	{		
		// Unsubscribes itself before any further voice is started.
		SoundManager.OnVOFinishCallback -= RoundIntroVOComplete;
		PMGameData.CAN_PLAY_TAP_VO = true;
		
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{	
			// At 0 the first voice has ended, so the second plays and the right arrow shows; at 1
			// the second has ended, so the items become usable; at 2 nothing more happens.
			switch (introVOCount)
			{
			case 0:
				introVOCount++;
				PlayRoundIntroVO(currentKitchenData.ROUND_START_VO_2);
				
				arrowsContainer.showRightArrow(0f);
				break;
			case 1:
				kitchenItemsContainer.enableAllItems();
				introVOCount++;
				break;
			case 2:
				break;
			}
		}

		if (currentDifficulty == 3)
		{
			// Explore has a single intro voice, so items are enabled as soon as it ends.
			kitchenItemsContainer.enableAllItems();
		}
		
		if(ignoreIntroStartVO)
		{
			ResetInactiveTimer();
			runInactiveTimer = true;
		}
	}
		
	public void handleArrowShowing ()
	{
		
	}
	
	public void handleArrowHiding ()
	{
		
	}

	public override void PlayRoundEndVO (string VOName, float roundEndDelay = 0.1f)
	{
		base.PlayRoundEndVO(VOName, roundEndDelay);
	}
	
	public override void RoundEndVOComplete ()
	{		
		// Starts the blender content fade before the base round-end handling runs.
		kitchenBlender.blenderContent.hideAnimation();
		
		base.RoundEndVOComplete();
	}
		
	public override void ResetInactiveTimer ()
	{
		base.ResetInactiveTimer();
	}
	
	public override void InactiveTimerComplete ()
	{
		base.InactiveTimerComplete();
		
		// Restarts the timer before the help voice, so help can come again after another idle
		// period.
		ResetInactiveTimer();
		
		PlayHelpVO();
	}
	
	public override void PlayInactiveVO (string voName="")
	{
		base.PlayInactiveVO(voName);
	}
	
	public override void InactiveVOComplete ()
	{
		base.InactiveVOComplete();
	}
	
	public override void ResetWhiteRingTimer ()
	{
		base.ResetWhiteRingTimer();
	}
	
	public override void WhiteRingTimerComplete ()
	{
		base.WhiteRingTimerComplete();
	}
	
	public override void CreateWhiteRing ()
	{
		base.CreateWhiteRing();
	}
	
	public override void DestroyWhiteRing ()
	{
		base.DestroyWhiteRing();
	}
	
	public override void PauseGame ()
	{
		base.PauseGame();
	}
	
	/// <summary>
	/// Stops and rewinds the timer; callers that want it running set runBlenderBtnTimer afterwards.
	/// </summary>
	public void resetBlenderBtnTimer ()
	{
		runBlenderBtnTimer = false;
		blenderBtnTimer = blenderBtnTimerDefaultTime;		
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update();
		
		if (runBlenderBtnTimer)
		{
			// Once the countdown passes zero the prompt plays, and playBlenderBtnVO rearms the
			// timer, so with the default of 10 the prompt repeats about every ten seconds until
			// the timer is reset.
			if (blenderBtnTimer >= 0)
			{
				blenderBtnTimer-=Time.deltaTime;
			}
			else
			{
				runBlenderBtnTimer = false;
				playBlenderBtnVO();
			}
		}
	}
	
	void LateUpdate ()
	{
		base.LateUpdate();
	}
	
	void OnGUI ()
	{
		base.OnGUI();
	}
	
	void OnDisable ()
	{
		base.OnDisable();
	}

	void OnDestroy ()
	{
		base.OnDestroy();
	}
}
