/*
 * Runs a round-based game in which each round is built around one vehicle data entry, layered on
 * GameBase's scene, timer and voice-over flow. Hiding the black box leads to BlackBoxHideComplete,
 * which builds the rounds and starts the first one. Each round picks an OnABusOrTrainData entry
 * and hands it to the shape layouts and the machine, and InitEndRound decides the next round and
 * difficulty. Easy and hard rounds walk shuffled key arrays from OnABusOrTrainLevelData's static
 * dictionaries, while explore rounds draw random entries until that pool is empty and then rebuild
 * it. After the vehicle's enter animation, the animation item calls back into
 * handleAnimationShowing for the round-end voice-over, whose completion sends the vehicle out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GameOnABusOrTrain : GameBase 

{
	/// <summary>
	/// Keys for easy and hard rounds, shuffled in CreateRounds. currentRound (0 to 5) indexes them
	/// directly, and debug explore rounds 6 to 11 map onto hardKeys at currentRound - 6.
	/// </summary>
	private string[] easyKeys;
	private string[] hardKeys;

	/// <summary>
	/// Entry for the round in play, set in InitNewRound and passed on to shapeRoundLayouts and
	/// machine; the voice-over handlers and the animation item read its fields.
	/// </summary>
	public OnABusOrTrainData currentOnABusOrTrainData;
	public OnABusOrTrainMachine machine;
	public OnABusOrTrainShapeRoundLayouts shapeRoundLayouts;
	
	public OnABusOrTrainShape currentlyGrabbedItem;
	
	public GameOnABusOrTrain() 

	{
	}
	
	new private void Awake()
	
	{
		base.Awake();
	}
	
	new private void OnEnable()
	
	{
		base.OnEnable();
	}
	
	new private void Start()

	{
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_ON_A_BUS_OR_TRAIN;
		
		base.Start();
		
		InitScene();
	}
	
	public override void InitScene()

	{
		base.InitScene();
		
		// Voice-over prefixes; the current language code is appended when they are played, as in
		// PlayHelpVO.
		introVOEasy = "bus_train_409_";
		introVOHard = "bus_train_430_";
		introVOExplore = "bus_train_443_";
		introVOFreeplay = string.Empty;
		
		inactiveVONameEasy = string.Empty;
		inactiveVONameHard = string.Empty;
		inactiveVONameExplore = string.Empty;
		inactiveVONameFreeplay = string.Empty;
		
		// Round setup waits for BlackBoxHideComplete rather than running here.
		blackBox.currentScene = gameObject;
		blackBox.hide();
	}
	
	public override void BlackBoxHideComplete()

	{
		base.BlackBoxHideComplete();
		
		AddListeners();
		
		// CreateRounds must run before InitNewRound, which indexes easyKeys and hardKeys.
		CreateRounds();
		
		setCorrectWrongAnswerVO();
		
		shapeRoundLayouts.setShapesStartingPosition();
		
		InitNewRound();
	}
	
	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		
		// Reached after the pop-up's NoBtn choice calls blackBox.show.
		LoadNextScene();
	}
	
	public override void CreateRounds()
	{
		base.CreateRounds();
		
		// Rebuilds the easy, hard and explore dictionaries from the master one. Calling this again
		// after explore runs dry therefore restores all 12 entries and reshuffles both key arrays.
		OnABusOrTrainLevelData.createRounds();
		
		List<string> list1 = new List<string>(OnABusOrTrainLevelData.onABusOrTrainDictionaryEasy.Keys);
		easyKeys= list1.ToArray();
		ZUtils.ShuffleString(easyKeys);
		
		List<string> list2 = new List<string>(OnABusOrTrainLevelData.onABusOrTrainDictionaryHard.Keys);
		hardKeys = list2.ToArray();
		ZUtils.ShuffleString(hardKeys);
		
		SetDebugProblemSetText();
		SetupDebugVariableBtns();
	}
	
	public override void SetDebugGameInfoText()

	{
		base.SetDebugGameInfoText();
		
		debugger.setGameInfoText("ON A BUS OR TRAIN", currentDifficulty, currentRound, currentOnABusOrTrainData.DEBUG_BTN_NAME, numCorrectRounds);
	}
	
	public override void SetupDebugVariableBtns()

	{
		base.SetupDebugVariableBtns();
	}
	
	public override void SetDebugProblemSetText()
	
	{
		base.SetDebugProblemSetText();
		
		debugger.setDifficultyBtns(true, true, true, false);
		debugger.setProblemSetTitles("EASY", "HARD", "EXPLORE", "EXPLORE");
		
		// Each problem-set row takes exactly six names, so both key arrays must hold at least six
		// entries or the strings[5] read throws.
		string[] strings = new string[easyKeys.Length];

		for (int i = 0; i < easyKeys.Length; i++)
		
		{
			OnABusOrTrainData data = OnABusOrTrainLevelData.onABusOrTrainDictionaryEasy[easyKeys[i]];
			strings[i] = data.DEBUG_BTN_NAME;
		}
		
		// Rows 1 and 3 both list the easy names and rows 2 and 4 the hard ones. This matches how
		// InitNewRound loads debug explore rounds 0-5 from easy and 6-11 from hard.
		debugger.setProblemSetText(1, strings[0], strings[1], strings[2], strings[3], strings[4], strings[5]);
		debugger.setProblemSetText(3, strings[0], strings[1], strings[2], strings[3], strings[4], strings[5]);
		
		strings = new string[hardKeys.Length];

		for (int i = 0; i < hardKeys.Length; i++)
		
		{
			OnABusOrTrainData data = OnABusOrTrainLevelData.onABusOrTrainDictionaryHard[hardKeys[i]];
			strings[i] = data.DEBUG_BTN_NAME;
		}
		
		debugger.setProblemSetText(2, strings[0], strings[1], strings[2], strings[3], strings[4], strings[5]);
		debugger.setProblemSetText(4, strings[0], strings[1], strings[2], strings[3], strings[4], strings[5]);
		
		// Freeplay buttons load explore (difficulty 3) with round numbers 6 to 11, which
		// InitNewRound maps to hardKeys[0] through hardKeys[5].
		debugger.freeplayRound1Btn.btnDifficulty = 3;
		debugger.freeplayRound2Btn.btnDifficulty = 3;
		debugger.freeplayRound3Btn.btnDifficulty = 3;
		debugger.freeplayRound4Btn.btnDifficulty = 3;
		debugger.freeplayRound5Btn.btnDifficulty = 3;
		debugger.freeplayRound6Btn.btnDifficulty = 3;
		
		debugger.freeplayRound1Btn.roundNum = 6;
		debugger.freeplayRound2Btn.roundNum = 7;
		debugger.freeplayRound3Btn.roundNum = 8;
		debugger.freeplayRound4Btn.roundNum = 9;
		debugger.freeplayRound5Btn.roundNum = 10;
		debugger.freeplayRound6Btn.roundNum = 11;
	}
	
	public override void HandleDebugEvent(PMRadioBtn radioBtn)

	{
		base.HandleDebugEvent(radioBtn);
		
		// Debug: Change Variable 1, 2
		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		
		{
			// Any other debug button jumps straight to its round. The flag makes InitEndRound skip
			// normal progression and makes InitNewRound use the debug mapping for explore.
			loadRoundFromDebugger = true;
			
			currentDifficulty = radioBtn.btnDifficulty;
			currentRound = radioBtn.roundNum;
			
			InitEndRound();
		}
	}
	
	public override void InitEndRound()
	{
		// Checked first, before base.InitEndRound and the two reset calls run.
		bool roundCompleted = machine.roundLayouts.currentLayout.checkShapesComplete();
		
		base.InitEndRound();
		
		shapeRoundLayouts.reset();
		machine.reset();
		
		// Debug
		if (loadRoundFromDebugger)
		
		{
			InitNewRound();
			// Cleared only after InitNewRound, which reads the flag to choose the debug mapping
			// for explore rounds; the completion result is ignored on this path.
			loadRoundFromDebugger = false;
		}
		
		else // Normal Behavior
		
		{
			// An unfinished round keeps currentRound, so the same key index is played again,
			// possibly at the other difficulty.
			if (roundCompleted)
			{
				currentRound++;
			}

			switch (currentDifficulty)
			{
				case 1:
				case 2:
					// numCorrectRounds is a streak: one wrong answer drops it to 0 and sends play
					// back to easy until it reaches NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY again.
					if (userAnsweredWrong)
					{
						numCorrectRounds = 0;
					}
					
					else
					{
						numCorrectRounds ++;
					}
					
					if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
					{
						currentDifficulty = 1;
					}
					
					else
					{
						currentDifficulty = 2;
					}
					
					// Rounds 0 - 5
					if (currentRound < 6)
					{
						InitNewRound();
					}
					
					else
					{
						// Easy and hard share one counter, so six completed rounds in any mix end
						// this phase. When round index 5 completes, currentRound becomes 6 and
						// play moves to explore from round 0.
						currentRound = 0;
						currentDifficulty = 3;
						InitNewRound();
					}
					
					break;
				
				case 3:
					// In explore, currentRound only counts completed rounds. At the pop-up count
					// it restarts at 0, and the pop-up's YesBtn or NoBtn decides whether play
					// continues.
					if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
					
					{
						currentRound = 0;
						CreatePopUp("pop_up_type_on_a_bus_or_train_keep_playing");
					}
					
					else
					{
						InitNewRound();
					}
					
					break;
			}
		}
	}
	
	public override void InitNewRound()
	{
		// because initEndRound is sometimes not called, like in Debug
		shapeRoundLayouts.reset();
		machine.reset();
		
		base.InitNewRound();
		
		switch (currentDifficulty)
		{
			case 1:
				
				// currentRound must be 0 to 5 here, since the six-entry key arrays give no other
				// valid index.
				currentOnABusOrTrainData = OnABusOrTrainLevelData.onABusOrTrainDictionaryEasy[easyKeys[currentRound]];
				
				break;
			
			case 2:
				
				currentOnABusOrTrainData = OnABusOrTrainLevelData.onABusOrTrainDictionaryHard[hardKeys[currentRound]];
				
				break;
			
			case 3:
			
				if (loadRoundFromDebugger)
				
				{
					// ROUND_1 to ROUND_6
					if (currentRound <= 5)
					{
						// Debug explore reuses easy and hard entries and relabels them as explore.
						// Rounds 0-5 come from easyKeys and rounds 6-11 from hardKeys[currentRound
						// - 6], so round 8 loads hardKeys[2].
						currentOnABusOrTrainData = OnABusOrTrainLevelData.onABusOrTrainDictionaryEasy[easyKeys[currentRound]];
					}
					
					// ROUND_7 to ROUND_12
					if (currentRound > 5)
					{
						currentOnABusOrTrainData = OnABusOrTrainLevelData.onABusOrTrainDictionaryHard[hardKeys[currentRound - 6]];
					}
					
					currentOnABusOrTrainData.NAME = "explore";
					currentOnABusOrTrainData.DIFFICULTY = 3;
				}
				
				else
				
				{
					List<string> list = new List<string>(OnABusOrTrainLevelData.onABusOrTrainDictionaryExplore.Keys);
					// Range with int bounds excludes the maximum, so index runs from 0 to Count -
					// 1.
					int index = UnityEngine.Random.Range(0, list.Count);
					
					currentOnABusOrTrainData = OnABusOrTrainLevelData.onABusOrTrainDictionaryExplore[list[index]];
					
					currentOnABusOrTrainData.NAME = "explore";
					currentOnABusOrTrainData.DIFFICULTY = 3;
					
					// Removing the drawn key stops repeats, so with 12 entries explore plays 12
					// distinct vehicles before CreateRounds refills the pool and also reshuffles
					// easyKeys and hardKeys.
					OnABusOrTrainLevelData.onABusOrTrainDictionaryExplore.Remove(list[index]);
					
					if (OnABusOrTrainLevelData.onABusOrTrainDictionaryExplore.Count == 0)
					{
						print("Explore: creating new rounds...");
						CreateRounds();
					}
				}
				
				break;
		}
		
		// Each component is given the round's entry before its initNewRound runs.
		shapeRoundLayouts.currentOnABusOrTrainData = currentOnABusOrTrainData;
		shapeRoundLayouts.initNewRound();
		
		machine.currentOnABusOrTrainData = currentOnABusOrTrainData;
		machine.initNewRound();
		
		PlayDifficultyIntroVO();
		
		SetDebugGameInfoText();
	}
	
	/// <summary>
	/// Called by OnABusOrTrainAnimationItem shortly after the vehicle's Enter animation ends;
	/// explore rounds use their own round-end voice-over.
	/// </summary>
	public void handleAnimationShowing()
	
	{
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			PlayRoundEndVO(currentOnABusOrTrainData.ROUND_END_VO);
		}
		
		if (currentDifficulty == 3)
		{
			PlayRoundEndVO(currentOnABusOrTrainData.ROUND_END_EXPLORE_VO);
		}
	}
	
	public override void LoadNextScene()
	
	{
		base.LoadNextScene();
		
	}
	
	public override void AddListeners()
	
	{
		base.AddListeners();
	}
	
	public override void RemoveListeners()
	
	{
		base.RemoveListeners();
	}
	
	public override void HandleOnClickUIItem(tk2dUIItem obj)
	
	{
		base.HandleOnClickUIItem(obj);
	}
	
	public override void CreatePopUp(string popUpType)
	
	{
		base.CreatePopUp(popUpType);
	}
	
	public override void DestroyPopUp()
	
	{
		base.DestroyPopUp();
	}
	
	public override void HandlePopUpBtn(string btnName)
	
	{
		base.HandlePopUpBtn(btnName);
		
		switch (btnName)
			
		{
			case "YesBtn": InitNewRound(); break;
			// NoBtn stops input and shows the black box, whose BlackBoxShowComplete loads the next
			// scene. YesBtn continues with a new explore round, because currentRound was already
			// reset to 0.
			case "NoBtn": RemoveListeners(); blackBox.show(); break;
		}
	}
	
	public void playShapeVO(string shapeName)
	
	{
		// The name is the prefix, the shape name, an underscore and the language code; for
		// example, shape "circle" with language "en" gives bus_train_shape_circle_en.
		SoundManager.PlayVoiceOver("bus_train_shape_" + shapeName + "_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
	}
	
	public override void LoadGameVO()
	
	{
		base.LoadGameVO();
	}
	
	public override void UnloadGameVO()
	
	{
		base.UnloadGameVO();
	}
	
	private void setCorrectWrongAnswerVO()
	
	{
	}
	
	public override void PlayPositiveVO()
	
	{
		base.PlayPositiveVO();
	}
	
	public override void PlayNegativeVO()
	
	{
		base.PlayNegativeVO();
	}
	
	public override void PlayHelpVO()

	{
		base.PlayHelpVO();
		
		// Easy replays the round's own start prompt only when it has one, while hard and explore
		// replay their difficulty intro instead.
		if (currentDifficulty == 1 && currentOnABusOrTrainData.ROUND_START_VO != string.Empty)
		{
			SoundManager.PlayVoiceOver(currentOnABusOrTrainData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
		}
		
		if (currentDifficulty == 2)
		{
			SoundManager.PlayVoiceOver(introVOHard + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
		}
		
		if (currentDifficulty == 3)
		{
			SoundManager.PlayVoiceOver(introVOExplore + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
		}
		
		ignoreIntroStartVO = true;
		
		ResetWhiteRingTimer();
		ResetInactiveTimer();
	}
	
	public override void PlayDifficultyIntroVO()
	
	{
		base.PlayDifficultyIntroVO();
	}
	
	public override void DifficultyIntroVOComplete()
	
	{
		base.DifficultyIntroVOComplete();
		
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			// The round prompt follows the difficulty intro. Explore uses ROUND_START_EXPLORE_VO,
			// which the level data leaves empty for every entry.
			PlayRoundIntroVO(currentOnABusOrTrainData.ROUND_START_VO);
		}
		
		if (currentDifficulty == 3)
		{
			PlayRoundIntroVO(currentOnABusOrTrainData.ROUND_START_EXPLORE_VO);
		}
	}
	
	public override void PlayRoundIntroVO(string VOName)
	
	{
		base.PlayRoundIntroVO(VOName);
	}
	
	public override void RoundIntroVOComplete()
	
	{
		base.RoundIntroVOComplete();
	}
	
	public override void PlayRoundEndVO(string VOName, float roundEndDelay = 0.1f)

	{
		base.PlayRoundEndVO(VOName, roundEndDelay);
	}
	
	public override void RoundEndVOComplete()
	
	{
		base.RoundEndVOComplete();
		
		// After the round-end voice-over the vehicle plays its Exit animation, and that
		// animation's completion closes the machine door.
		machine.animationLayouts.currentAnim.moveToHidePos();
	}
	
	public override void ResetInactiveTimer()
	
	{
		base.ResetInactiveTimer();
	}

	public override void InactiveTimerComplete()

	{
		base.InactiveTimerComplete();
		// Inactivity restarts its own timer and replays help, and PlayHelpVO then resets the timer
		// again.
		ResetInactiveTimer();
		PlayHelpVO();
	}
	
	public override void PlayInactiveVO(string voName = "")
	
	{
		base.PlayInactiveVO(voName);
	}
	
	public override void InactiveVOComplete()
	
	{
		base.InactiveVOComplete();
	}
	
	public override void ResetWhiteRingTimer()
	
	{
		base.ResetWhiteRingTimer();
	}
	
	public override void WhiteRingTimerComplete()
	
	{
		base.WhiteRingTimerComplete();
	}
	
	public override void CreateWhiteRing()
	
	{
		base.CreateWhiteRing();
	}
	
	public override void DestroyWhiteRing()

	{
		base.DestroyWhiteRing();
	}
	
	public override void PauseGame()

	{
		base.PauseGame();
	}
	
	new private void Update()
	
	{
		base.Update();
	}
	
	new private void LateUpdate()

	{
		base.LateUpdate();
	}
	
	new private void OnGUI()
	
	{
		base.OnGUI();
	}
	
	new private void OnDisable()
	
	{
		base.OnDisable();
	}
	
	new private void OnDestroy()
	
	{
		base.OnDestroy();
	}
}
