using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Holoville.HOTween;

public class GameAtAParty : GameBase
{
	// PUBLIC MEMBERS
	public PartyRoundsContainer		partyRoundsContainer;

	public ConfettiEmitter		confettiEmitter;
	
	public PartyData			currentPartyData;
	
	// PRIVATE MEMBERS
	
	// For shuffling the order of party data
	private string[]			easyKeys;	
	private string[]			hardKeys;
	private string[]			exploreKeys;
	
	private static Dictionary<string, int> dg;
	
	// METHODS
	// ===============================================================================================================
	// Unity
	// Unity methods that must be overwritten within the game scene because they are not called otherwise. Just have them call the base method if you're not overwriting the functionality.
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
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_AT_A_PARTY;
	
		base.Start();

		InitScene();
	}
	
	//==================================================================
	// MENU FUNCTIONS
	
	public override void InitScene()
	{
		base.InitScene();
		
		// Set the specific VO names
		// The correct/incorrect VO will be set in setCorrectWrongAnswerVO()
		introVOEasy = "at_a_party_240_"; // [pg. 26 in manual] Tap all the toys and they all jump out. Then mommy antelope says: "Let's find the gift."
		introVOHard = "at_a_party_255_"; // [pg. 33 in manual] Drag all the toys into the gift along with the previously found toy. Then mommy antelope says: "Let's get the gift."
		introVOExplore = "at_a_party_266_"; // [pg. 39 in manual] Tap all the toys and watch them slide into their correct gift one by one. Then mommy antelope says, "Let's see what we got!"
		
		introVOFreeplay = string.Empty;
	
		inactiveVONameEasy = string.Empty;
		inactiveVONameHard = string.Empty;
		inactiveVONameExplore = string.Empty;
		inactiveVONameFreeplay = string.Empty;
		
		// helps with loading scenes
		blackBox.currentScene = this.gameObject;

		// set smoke values and hide
		partyRoundsContainer.lockSmokeValues();

		blackBox.hide();
	}
	
	//==================================================================
	// GAME FUNCTIONS
		
	
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		
		AddListeners();
			
		CreateRounds();
		InitNewRound();
	}	
	
	
	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		LoadNextScene();	
	}
	
	
	/// <summary>
	/// Each difficulty's keys are shuffled once per scene load, so round order changes between
	/// plays but stays fixed within one.
	/// </summary>
	public override void CreateRounds()
	{	
		base.CreateRounds();

		// createRounds() is in AtAPartyLevelData => creates the Dictionaries and their PartyData objects
		AtAPartyLevelData.createRounds();
		
		// Shuffle the problem sets
		List<string> keys = new List<string>(AtAPartyLevelData.partyDictionaryEasy.Keys);
		easyKeys = keys.ToArray();
		ZUtils.ShuffleString(	easyKeys);
		
		keys = new List<string>(AtAPartyLevelData.partyDictionaryHard.Keys);
		hardKeys = keys.ToArray();
		ZUtils.ShuffleString(	hardKeys);
		
		keys = new List<string>(AtAPartyLevelData.partyDictionaryExplore.Keys);
		exploreKeys = keys.ToArray();
		ZUtils.ShuffleString(	exploreKeys);
		
		
		SetDebugProblemSetText();
		SetupDebugVariableBtns();
	}
	
	
	public override void SetDebugGameInfoText()
	{
		base.SetDebugGameInfoText();
		
		debugger.setGameInfoText("AT A PARTY", currentDifficulty, currentRound, currentPartyData.DEBUG_BTN_NAME, numCorrectRounds);
	}
	
	
	public override void SetupDebugVariableBtns()
	{
		base.SetupDebugVariableBtns();
	}
	
	
	public override void SetDebugProblemSetText()
	{
		base.SetDebugProblemSetText();

		// Define the titles for the difficulties. Need to define a blank one for the free play btn parent
		debugger.setDifficultyBtns(true, true, true, true);
		debugger.setProblemSetTitles("EASY", "HARD", "EXPLORE", string.Empty);

		// The loops fill the array from the key count, but six entries are always read, so each
		// dictionary needs at least six keys.
		string[] bn = new string[easyKeys.Length];
		for (int i=0; i < easyKeys.Length; i++)
		{
			PartyData pdw = AtAPartyLevelData.partyDictionaryEasy[easyKeys[i]];
			bn[i] = pdw.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(1, bn[0], bn[1], bn[2], bn[3], bn[4], bn[5]);


		bn = new string[hardKeys.Length];
		for (int i=0; i < hardKeys.Length; i++)
		{
			PartyData pdw = AtAPartyLevelData.partyDictionaryHard[hardKeys[i]];
			bn[i] = pdw.DEBUG_BTN_NAME;
			
		}
		debugger.setProblemSetText(2, bn[0], bn[1], bn[2], bn[3], bn[4], bn[5]);

		bn = new string[exploreKeys.Length];
		for (int i=0; i < exploreKeys.Length; i++)
		{
			PartyData pdw = AtAPartyLevelData.partyDictionaryExplore[exploreKeys[i]];
			bn[i] = pdw.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(3, bn[0], bn[1], bn[2], bn[3], bn[4], bn[5]);

		// set the free play string to blank because we don't have that part of the game built out.
		debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		
	}
	
	
	public override void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);

		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		{
			loadRoundFromDebugger = true;

			// get the difficulty and round
			currentDifficulty = radioBtn.btnDifficulty;
			currentRound = radioBtn.roundNum;	 
			
			// handle if round ended and should show popup
			handleRoundEnded();
		}
	}
	
	
	public override void InitEndRound()
	{
		base.InitEndRound();

		partyRoundsContainer.currentPartyRound.endRound(); // handleRoundEnded() is called when the round tweens are complete
	}
	
	
	//==================================================================
	// ROUND FUNCTIONS
	public void handleRoundEnded()
	{
		// A debugger pick has already set currentDifficulty and currentRound, so the round loads
		// as chosen and no progress is counted.
		if (loadRoundFromDebugger)
		{
			InitNewRound();
			loadRoundFromDebugger = false;
			return;
		}
	
		currentRound++;	
		
		switch(currentDifficulty)
		{
		    case PMGameData.Difficulty.Easy:
		    case PMGameData.Difficulty.Hard:
	
				// One wrong answer resets the streak to zero. Until the streak reaches
				// PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY, play stays on Easy.
				if (userAnsweredWrong) { numCorrectRounds = 0; } else { numCorrectRounds++; }
						
				if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
				{ currentDifficulty = PMGameData.Difficulty.Easy; }
				else
				{ currentDifficulty = PMGameData.Difficulty.Hard; }
			
	
						
				// Easy and Hard share one round counter. After six rounds in total the game
				// switches to Explore, starting again at round 0. The six matches the six debug
				// names per difficulty.
				if (currentRound < 6)
				{
					InitNewRound();
				}
				else
				{
					currentRound = 0;
					currentDifficulty = PMGameData.Difficulty.Explore;
					InitNewRound();
				}
				break;
				
				
						
			case PMGameData.Difficulty.Explore:
						
				// Explore offers the popup after round 3 and again after round 6. Only the second
				// time resets the counter, so a "YesBtn" at round 3 resumes Explore at index 3.
				if (currentRound == 3)
					
				{ CreatePopUp("pop_up_type_at_a_party_keep_playing"); }
				
				else if (currentRound == 6)
				{
					currentRound = 0;
					
					CreatePopUp("pop_up_type_at_a_party_keep_playing");
				}
				else
				{
					InitNewRound();
				}
				break;
				
				
						
			case PMGameData.Difficulty.FreePlay:
			
				// Free play shows the popup every NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP rounds and
				// resets the counter each time.
				if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
				{
					currentRound = 0;
					
					CreatePopUp("pop_up_type_at_a_party_keep_playing");
				}
				else
				{
					InitNewRound();
				}
				break;
		}
	}
		
	
	/// <summary>
	/// Picks the PartyData for the current difficulty, then sets VO, round objects, intro VO and
	/// debug text in that order. currentPartyData must be set before the rest reads it.
	/// </summary>
	public override void InitNewRound()
	{
		base.InitNewRound();

		switch(currentDifficulty)
		{
			case PMGameData.Difficulty.Easy:
				// currentRound indexes the shuffled key array, so it must stay below that array's
				// length.
				currentPartyData = AtAPartyLevelData.partyDictionaryEasy[easyKeys[currentRound]];
				break;
			case PMGameData.Difficulty.Hard:
				currentPartyData = AtAPartyLevelData.partyDictionaryHard[hardKeys[currentRound]];
				break;
			case PMGameData.Difficulty.Explore:
				PMGameData.CAN_PLAY_TAP_VO = false;
				currentPartyData = AtAPartyLevelData.partyDictionaryExplore[exploreKeys[currentRound]];
				break;
			case PMGameData.Difficulty.FreePlay:
				PMGameData.CAN_PLAY_TAP_VO = false;
				// Free play draws a random Explore entry each round, so repeats can happen. The
				// upper bound of Range is exclusive for ints.
				int i = UnityEngine.Random.Range(0, exploreKeys.Length);
				currentPartyData = AtAPartyLevelData.partyDictionaryExplore[exploreKeys[i]];
				break;
		}	
			
		setCorrectWrongAnswerVO();
			
		partyRoundsContainer.initNewRound(currentPartyData);
		
		PlayDifficultyIntroVO();
		
		SetDebugGameInfoText();

	}
	
	
	public void handleSelectedCorrectBox()
	{	
		// Stops the idle timer and any prompt still playing once the child picks the right box.
		runInactiveTimer = false;
		SoundManager.StopVoiceOver(true); // written for popups
		ignoreIntroStartVO = true;
		
		// On Hard, the toy has already been dragged into the box, so the drop animation runs only
		// on the other difficulties.
		if (currentDifficulty != PMGameData.Difficulty.Hard) { partyRoundsContainer.currentPartyRound.handleItemDroppedOnCorrectBox();} // For hard difficulty => box sits in place. Other diffiulties let the toy drop below
	}
		

	public override void LoadNextScene ()
	{
		base.LoadNextScene ();
	}

	
	
	//==================================================================	
	// EVENT HANDLERS & HELPERS

	public override void AddListeners ()
	{
		base.AddListeners();

	}
	
	public override void RemoveListeners ()
	{		
		base.RemoveListeners();

	}
	
	public override void  HandleOnClickUIItem (tk2dUIItem obj)
	{
		base.HandleOnClickUIItem(obj);
		
	
	}
	
	public override void CreatePopUp(string popUpType)	{
		base.CreatePopUp(popUpType);

	}
	
	public override void DestroyPopUp()
	{
		base.DestroyPopUp();
	}	
	
	
	public override void HandlePopUpBtn(string btnName)
	{
		base.HandlePopUpBtn(btnName);
		
		switch(btnName)
		{
			case "YesBtn":
				// Only the mid-Explore popup continues Explore. Any other "YesBtn" moves to free
				// play from round 0.
				if (currentDifficulty == PMGameData.Difficulty.Explore && currentRound == 3)
				{ 
					InitNewRound();
				}
				else
				{
					currentRound = 0;
					
					//Go to Free Play
					currentDifficulty = PMGameData.Difficulty.FreePlay;
					InitNewRound();
				}
				break;
				
			case "NoBtn":
				
				RemoveListeners();
				
				// Showing the black box ends in BlackBoxShowComplete, which loads the next scene.
				// Listeners are removed first so input is ignored during the fade.
				blackBox.show();
				break;
		}
	}
	
	//==================================================================
	// CELEBRATION
	
	public void createConfetti()
	{	
		debugger.canDebug = false;
		debugger.closeDebugger();

		SoundManager.PlaySceneSound("confetti", GetCurrentSoundManagerID(), true, false, 0);

		// A new emitter is loaded each round and destroyed in handleConfettiComplete, so only one
		// exists at a time.
		confettiEmitter = Instantiate(Resources.Load("Confetti/ConfettiEmitter", typeof(ConfettiEmitter))) as ConfettiEmitter;
		confettiEmitter.transform.parent = upperCenterCameraAnchor.transform;
		confettiEmitter.transform.localPosition = new Vector3(0,0,-5);
		confettiEmitter.createConfetti();
	}
	
	/// <summary>
	/// Ending the round here means the round-end tweens start only after the confetti finishes.
	/// </summary>
	public void handleConfettiComplete()
	{
		// kill confetti
		UnityEngine.GameObject.Destroy(confettiEmitter.gameObject, 0);
		confettiEmitter = null;
		
		debugger.canDebug = true;
		
		InitEndRound();
	}
	

	//==================================================================
	// VO FUNCTIONS
	public override void LoadGameVO ()
	{
		base.LoadGameVO ();
	}
	
	
	public override void UnloadGameVO ()
	{
		base.UnloadGameVO ();
	}
	
	
	/// <summary>
	/// The positive and negative arrays are rebuilt and reshuffled every round, and their counters
	/// start again from 0.
	/// </summary>
	private void setCorrectWrongAnswerVO()
	{
		// Set the voName prefixes for the diffCorrect and diffWrong methods because the correct and wrong VO will differ per problem
		switch(	currentDifficulty)
		{
			case PMGameData.Difficulty.Easy:
				
				positiveVOIsRoundSpecific = false;
				negativeVOIsRoundSpecific = true;
				
				positiveVOArrayCounter = 0;
				positiveVOArray = new string[] {"greatjob_", "nicegoing_", "terrific_", "thatsit_", "thatsright_", "youdidit_", "yougotit_"};
				ZUtils.ShuffleString(	positiveVOArray);
				
				negativeVOArrayCounter = 0;
				negativeVOArray = new string[] {"at_a_party_253_", "at_a_party_254_"}; // this is different from the current negative sound which was just tap all the toys again. 
				ZUtils.ShuffleString(	negativeVOArray);
				break;
			
			case PMGameData.Difficulty.Hard:
				
				positiveVOIsRoundSpecific = true;
				negativeVOIsRoundSpecific = true;
				
				positiveVOArrayCounter = 0;
				positiveVOArray = new string[] {"at_a_party_262_", "at_a_party_263_"}; // Awesome, you got all the toys! Good job finding the gift | Great! You found all the toys!
				ZUtils.ShuffleString(	positiveVOArray);
				
				
				negativeVOArrayCounter = 0;
				negativeVOArray = new string[] {"at_a_party_264_", "at_a_party_265_"};
				ZUtils.ShuffleString(	negativeVOArray);
				break;
			
			case PMGameData.Difficulty.Explore:
				
				positiveVOIsRoundSpecific = true;
				negativeVOIsRoundSpecific = true;
				
				positiveVOArrayCounter = 0;
				positiveVOArray = new string[] {"at_a_party_273_", "at_a_party_274_"};
				ZUtils.ShuffleString(	positiveVOArray);
				
				
				negativeVOArrayCounter = 0;
				negativeVOArray = new string[] {"at_a_party_275_", "at_a_party_276_"};
				ZUtils.ShuffleString(	negativeVOArray);
				break;
				
			case PMGameData.Difficulty.FreePlay:
				
				positiveVOIsRoundSpecific = true;
				negativeVOIsRoundSpecific = true;
				
				positiveVOArrayCounter = 0;
				positiveVOArray = new string[] {"at_a_party_273_", "at_a_party_274_"};
				ZUtils.ShuffleString(	positiveVOArray);
				
				
				negativeVOArrayCounter = 0;
				negativeVOArray = new string[] {"at_a_party_275_", "at_a_party_276_"};
				ZUtils.ShuffleString(	negativeVOArray);
				break;
		}
	}
	
	
	public override void PlayPositiveVO()
	{
		base.PlayPositiveVO();
	}
	
	
	public override void PlayNegativeVO()
	{
		base.PlayNegativeVO();
	}

	public override void PlayHelpVO ()
	{
		base.PlayHelpVO ();
		
		// Some rounds have no start VO, and then only the timers are reset.
		if (currentPartyData.ROUND_START_VO != string.Empty)
		{
			SoundManager.PlayVoiceOver( currentPartyData.ROUND_START_VO+PMGameData.CURRENT_LANGAUGE , GetCurrentSoundManagerID());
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
		
		PlayRoundIntroVO(currentPartyData.ROUND_START_VO);
	}
	
	
	public override void PlayRoundIntroVO(string VOName)
	{
		base.PlayRoundIntroVO(VOName);
	}
	
	
	public override void RoundIntroVOComplete()
	{
		base.RoundIntroVOComplete();
	}
	
	
	/// <summary>
	/// Outside Easy, the VOName argument is ignored. The shuffled positive array is played in turn
	/// instead, wrapping to 0 after the last entry, so with two entries the lines alternate.
	/// </summary>
	public override void PlayRoundEndVO(string VOName, float roundEndDelay = 0.1f)
	{
		PMGameData.CAN_PLAY_TAP_VO = false;
		
		// change it up in HARD, EXPLORE and FREE because mommy antelope kept saying "way to go"
		if (currentDifficulty == PMGameData.Difficulty.Easy)
		{
			base.PlayRoundEndVO(VOName, roundEndDelay);
		} 
		else
		{
			base.PlayRoundEndVO(positiveVOArray[positiveVOArrayCounter], roundEndDelay);
			positiveVOArrayCounter++;
			
			if (positiveVOArrayCounter >= positiveVOArray.Length)
			{
				positiveVOArrayCounter = 0;
			}
		}
	}
	
	
	/// <summary>
	/// Smoke shows first, then confetti. Its end calls InitEndRound, and that leads on to
	/// handleRoundEnded.
	/// </summary>
	public override void RoundEndVOComplete()
	{
		base.RoundEndVOComplete();
		
		partyRoundsContainer.currentPartyRound.smokeEmitter.showSmoke();
		
		createConfetti();
	}

	public override void ResetInactiveTimer()
	{
		base.ResetInactiveTimer();
	}
	
	
	public override void InactiveTimerComplete()
	{
		base.InactiveTimerComplete();
		
		PlayInactiveVO(currentPartyData.ROUND_START_VO);
		
		ResetInactiveTimer();
	}
	
	
	public override void PlayInactiveVO(string voName = "")
	{
		base.PlayInactiveVO(voName);
	}
	
	
	public override void InactiveVOComplete()
	{
		base.InactiveVOComplete();
	}

	//==================================================================
	// WHITE RING	
	
	public override void ResetWhiteRingTimer ()
	{
		base.ResetWhiteRingTimer ();
	}
	
	
	public override void WhiteRingTimerComplete ()
	{
		base.WhiteRingTimerComplete ();
	}
		
	
	public override void CreateWhiteRing()
	{
		base.CreateWhiteRing();
	}	

	
	public override void DestroyWhiteRing()
	{
		base.DestroyWhiteRing();
	}

	//==================================================================
	// PAUSE	
	
	public override void PauseGame()
	{
		base.PauseGame();
	}
	
	
	//==================================================================
	// UPDATE LOOPS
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

	//==================================================================
	// GARBAGE LOOPS
	void OnDisable()
	{
		base.OnDisable();
	}
	
	
	void  OnDestroy ()
	{
		base.OnDestroy();
	}
		
}
