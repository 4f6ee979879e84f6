/*
 * Runs the bath-time letter-tracing game as a GameBase subclass across four difficulty levels.
 * Easy and hard show a letter to trace beside an animation, explore waits for the water or
 * toothbrush button before revealing one, and freeplay is open drawing. After the black box hides,
 * rounds are built from BathTimeLevelData in shuffled key order and the first round starts. A
 * round ends through a chain of callbacks: all lines drawn, round-end voice over, exit animation,
 * then InitEndRound, which picks the next difficulty and round and calls InitNewRound. The
 * debugger and the keep-playing pop-up redirect this chain through the shared currentDifficulty,
 * currentRound and loadRoundFromDebugger state.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameBathTime : GameBase
{
	/// <summary>
	/// Shuffled key orders for the easy, hard and explore dictionaries; currentRound indexes the
	/// easy and hard arrays directly.
	/// </summary>
	private string[] easyKeys;
	private string[] hardKeys;
	private string[] exploreKeys;
	/// <summary>
	/// Position in exploreKeys used by both explore and freeplay; starts at -1 so the first
	/// nextExploreRoundKey call returns 0.
	/// </summary>
	private int exploreKeyCounter;
	public BathTimeMirror bathTimeMirror;
	public BathTimeWater bathTimeWater;
	private BathTimeData currentBathTimeData;
	public tk2dUIItem waterBtn;
	public tk2dUIItem toothbrushBtn;
	/// <summary>
	/// Set when the child swaps the explore animation, so InitEndRound can keep the same round
	/// number.
	/// </summary>
	public bool changingAnimation;
	/// <summary>
	/// Makes the freeplay erase-drawing voice over play only while this flag is still false.
	/// </summary>
	public bool alreadyHeardEraseDrawingVO;
	
	
	// Awake is called when the script instance is being loaded
	public new void Awake ()
	{
		base.Awake();
	}
	

	// This function is called when the object becomes enabled and active
	public new void OnEnable ()
	{
		base.OnEnable();
	}
	

	// Use this for initialization
	public new void Start ()
	{
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_BATH_TIME;
		base.Start();
		userAnsweredWrong = false;
		numCorrectRounds = 0;
		
		// Starting at -1 lets nextExploreRoundKey's pre-increment give index 0 first.
		exploreKeyCounter = -1;
		changingAnimation = false;
		
		InitScene();
	}
	
	
	// called by start function to setup the scene
	public override void InitScene ()
	{
		base.InitScene ();
		
		introVOEasy = "bath_time_3_";
		introVOHard = string.Empty;
		introVOExplore = "bath_time_28_";
		introVOFreeplay = "bath_time_29_";
		
		inactiveVONameEasy = "bath_time_31_";
		inactiveVONameHard = "bath_time_31_";
		inactiveVONameExplore = "bath_time_28_";
		inactiveVONameFreeplay = "bath_time_32_";
		
		blackBox.currentScene = gameObject;
		blackBox.hide();
	}
	
	/// <summary>
	/// The black box finishing its hide is what starts play: listeners, round data, the first
	/// round, then the water waves.
	/// </summary>
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		
		AddListeners();
		CreateRounds();
		InitNewRound();
		
		bathTimeWater.startWaves();
	}
	
	/// <summary>
	/// Showing the black box is the exit path, used by the pop-up's NoBtn, and leads to the next
	/// scene.
	/// </summary>
	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		
		LoadNextScene();
	}
	
	public override void CreateRounds ()
	{
		base.CreateRounds();
		
		// The level data must be built before its dictionary keys are copied and shuffled below.
		BathTimeLevelData.createRounds();
		
		List<string> keyList = new List<string>(BathTimeLevelData.bathTimeDictionaryEasy.Keys);
		easyKeys = keyList.ToArray();
		ZUtils.ShuffleString(easyKeys);
		
		keyList = new List<string>(BathTimeLevelData.bathTimeDictionaryHard.Keys);
		hardKeys = keyList.ToArray();
		ZUtils.ShuffleString(hardKeys);
		
		keyList = new List<string>(BathTimeLevelData.bathTimeDictionaryExplore.Keys);
		exploreKeys = keyList.ToArray();
		ZUtils.ShuffleString(exploreKeys);
		
		SetDebugProblemSetText();
		SetupDebugVariableBtns();
	}
	
	public override void SetDebugGameInfoText ()
	{
		base.SetDebugGameInfoText ();
		
		debugger.setGameInfoText("BATH TIME", currentDifficulty, currentRound, currentBathTimeData.DEBUG_BTN_NAME, numCorrectRounds);
	}
	
	public override void SetupDebugVariableBtns ()
	{
		base.SetupDebugVariableBtns ();
	}
	
	public override void SetDebugProblemSetText ()
	{
		base.SetDebugProblemSetText ();
		
		debugger.setDifficultyBtns(true, true, true, true);
		debugger.setProblemSetTitles("EASY", "HARD", "EXPLORE", "FREEPLAY");
		
		// Both the easy and hard loops read elements 0 to 5 afterwards, so each dictionary is
		// expected to hold at least six entries.
		string[] roundsArr = new string[easyKeys.Length];
		for (int i=0;i<easyKeys.Length;i++)
		{
			BathTimeData tmpData = BathTimeLevelData.bathTimeDictionaryEasy[easyKeys[i]];
			roundsArr[i] = tmpData.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(1, roundsArr[0], roundsArr[1], roundsArr[2], roundsArr[3], roundsArr[4], roundsArr[5]);
		
		roundsArr = new string[hardKeys.Length];
		for (int i=0;i<hardKeys.Length;i++)
		{
			BathTimeData tmpData = BathTimeLevelData.bathTimeDictionaryHard[hardKeys[i]];
			roundsArr[i] = tmpData.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(2, roundsArr[0], roundsArr[1], roundsArr[2], roundsArr[3], roundsArr[4], roundsArr[5]);
		
		debugger.setProblemSetText(3, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		
		debugger.setProblemSetText(4, "FREEPLAY DRAW", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	public override void HandleDebugEvent (PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent (radioBtn);
		
		// The two variable buttons are handled by the base class only; any other radio button
		// jumps to a chosen difficulty and round.
		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		{
			if (bathTimeMirror.bathTimeLetters.gameObject.activeInHierarchy)
			{
				bathTimeMirror.bathTimeLetters.currentLetter.disableDrawing();
			}
			
			// kill the bath time drawer - in case we were in the freeplay round
			bathTimeMirror.bathTimeDrawer.clearDrawing();
			
			// kill listener
			removeWaterBtnListener();
			
			// The jump happens when the exit animation finishes: animationExitComplete calls
			// InitEndRound, which sees this flag and starts the chosen round without advancing.
			loadRoundFromDebugger = true;
			
		    currentDifficulty = radioBtn.btnDifficulty;
			currentRound = radioBtn.roundNum;
			
			// exit the scene
			bathTimeWater.animationContainer.initExitAnimation();
		}
	}
	
	/// <summary>
	/// Runs after each exit animation, or directly from freeplay, and decides the next difficulty
	/// and round.
	/// </summary>
	public override void InitEndRound ()
	{
		base.InitEndRound ();
		
		// turn off 'has played tap vo' bool
		PMGameData.CAN_PLAY_TAP_VO = false;
		
		// kill and reset inactvie timer
		runInactiveTimer = false;
		ResetInactiveTimer();
		
		// destroy any current animations
		if (bathTimeWater.animationContainer) bathTimeWater.animationContainer.gameObject.SetActive(false);
		
		// destroy current letter
		if (bathTimeMirror.bathTimeLetters.currentLetter) bathTimeMirror.bathTimeLetters.currentLetter.gameObject.SetActive(false);
		
		// check if we should load a round from the debugger
		if (loadRoundFromDebugger)
		{
			loadRoundFromDebugger = false;
			InitNewRound();
			return;
		}
		
		// In explore, a round that ended because the animation was swapped is undone, so only
		// finished letters count. For example, round 0 becomes 1 here and goes back to 0.
		currentRound++;
		
		// bingo hack
		if (currentDifficulty == 3)
		{
			if (changingAnimation)
			{
				currentRound--;
			}
		}
		
		switch (currentDifficulty)
		{
		case 1:
		case 2:
			
			// Easy and hard share one streak counter: a wrong answer resets it, and otherwise the
			// streak grows. Once it reaches the threshold the round is hard, and if the streak
			// breaks it falls back to easy.
			if (userAnsweredWrong)
			{
				numCorrectRounds = 0;
			}
			else
			{
				numCorrectRounds += 1;
			}
			
			if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
			{
				currentDifficulty = 1;
			}
			else
			{
				currentDifficulty = 2;
			}
		
			// Six easy or hard rounds in total, whatever their mix, lead to explore. Two explore
			// rounds lead to freeplay, which then repeats.
			if (currentRound < 6)
			{
				InitNewRound (); 
			}
			else
			{
				currentRound = 0;
				currentDifficulty = 3;
				InitNewRound ();
			}
		
			break;
		
		case 3:
		
			if (currentRound < 2)
			{
				InitNewRound ();
			}
			else
			{
				
				currentRound = 0;
				currentDifficulty = 4;
				InitNewRound ();
			}
		
			break;
		
		case 4:
			
			// kill the water btn listener
			removeWaterBtnListener();
			
			InitNewRound ();
				
			break;
		}
	}
	
	public override void InitNewRound ()
	{
		base.InitNewRound ();
		
		// Cleared so the water button's first tap in explore reveals the letter and animation
		// instead of swapping them.
		bathTimeWater.animationContainer.hasShownAnimation = false;
		
		switch (currentDifficulty)
		{
		case 1:
			
			currentBathTimeData = BathTimeLevelData.bathTimeDictionaryEasy[easyKeys[currentRound]];
			bathTimeMirror.bathTimeLetters.gameObject.SetActive(true);
			bathTimeMirror.bathTimeDrawer.gameObject.SetActive(false);
			bathTimeMirror.bathTimeLetters.showNewLetter(currentBathTimeData);
			
			// buttons
			waterBtn.gameObject.SetActive(false);
			toothbrushBtn.gameObject.SetActive(false);
			
			// show animation
			bathTimeWater.animationContainer.showNewAnimation(currentBathTimeData);
			
			break;
		
		case 2:
			
			currentBathTimeData = BathTimeLevelData.bathTimeDictionaryHard[hardKeys[currentRound]];
			bathTimeMirror.bathTimeLetters.gameObject.SetActive(true);
			bathTimeMirror.bathTimeDrawer.gameObject.SetActive(false);
			bathTimeMirror.bathTimeLetters.showNewLetter(currentBathTimeData);
			
			// buttons
			waterBtn.gameObject.SetActive(false);
			toothbrushBtn.gameObject.SetActive(false);
			
			// show animation
			bathTimeWater.animationContainer.showNewAnimation(currentBathTimeData);
			
			break;
		
		case 3:
			
			// Explore only picks its data here; the letter and animation appear when the water or
			// toothbrush button is tapped (see handleWaterBtn).
			currentBathTimeData = BathTimeLevelData.bathTimeDictionaryExplore[exploreKeys[nextExploreRoundKey()]];
			
			// dont draw letter yet, only show the buttons
			waterBtn.gameObject.SetActive(true);
			toothbrushBtn.gameObject.SetActive(true);
			
			changingAnimation = false;
			
			addWaterBtnListener();
			
		break;
		
		case 4:
			
			// remember speaker btn doesnt show
			speakerBtn.gameObject.SetActive(false);
			
			// currentRound counts freeplay drawings. After the configured number, a keep-playing
			// pop-up replaces the round, and it returns before the intro voice over plays.
			if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
			{
				currentRound = 0;
				
				// create keep playing popup
				CreatePopUp("pop_up_type_bath_time_keep_playing");
				
				// turn off bath time drawer;
				bathTimeMirror.bathTimeDrawer.stopDrawing();
				bathTimeMirror.bathTimeDrawer.gameObject.SetActive(false);
				
				return;
			}
			else
			{
				// kill bath time drawer
				bathTimeMirror.bathTimeDrawer.clearDrawing();
				
				// Freeplay still advances the explore key, although only the drawer is shown.
				currentBathTimeData = BathTimeLevelData.bathTimeDictionaryExplore[exploreKeys[nextExploreRoundKey()]];
				bathTimeMirror.bathTimeLetters.gameObject.SetActive(false);
				bathTimeMirror.bathTimeDrawer.gameObject.SetActive(true);
				bathTimeMirror.initDrawing();
				
				toothbrushBtn.gameObject.SetActive(true);
				waterBtn.gameObject.SetActive(true);
				
				changingAnimation = false;
				
				addWaterBtnListener();
			}
			
			break;
		}
		
		PlayDifficultyIntroVO();
		SetDebugGameInfoText();
	}

	/// <summary>
	/// Returns the next index into exploreKeys and reshuffles after each full pass. With 3 keys the
	/// calls return 0, 1, 2, then reshuffle and return 0.
	/// </summary>
	private int nextExploreRoundKey ()
	{
		exploreKeyCounter += 1;
		
		int numKeys = BathTimeLevelData.bathTimeDictionaryExplore.Count;
		
		if (exploreKeyCounter >= numKeys)
		{
			exploreKeyCounter = 0;
			ZUtils.ShuffleString(exploreKeys);
		}
		
		return exploreKeyCounter;
	}
	
	/// <summary>
	/// Called when an animation finishes entering. Letter rounds enable tracing, and explore also
	/// restores the button listener that handleWaterBtn removed before showing the animation.
	/// </summary>
	public void animationEnterComplete ()
	{
		// enable drawing
		
		if (currentDifficulty < 4)
		{
			if (currentDifficulty == 3)
			{
				addWaterBtnListener();
			}
			
			bathTimeMirror.bathTimeLetters.currentLetter.enableDrawing();
		}
		else
		{
			bathTimeMirror.initDrawing();
		}
	}
	
	public void animationExitComplete ()
	{
		InitEndRound();
	}
	
	/// <summary>
	/// Each dot counts as activity: it suppresses the tap voice over, restarts the inactive timer
	/// and unlocks the next dot on the current line.
	/// </summary>
	public void dotDrawn ()
	{
		// if kid has done something --- turn off from playing 'tap' vo
		ignoreIntroStartVO = true;
		
		// reset inactive counter
		ResetInactiveTimer();
		runInactiveTimer = true;
		
		bathTimeMirror.bathTimeLetters.currentLetter.currentLine.enableNextDot();
	}
	
	/// <summary>
	/// The timer is stopped and the buttons unhooked so neither can interrupt the round-end voice
	/// over, which leads on to RoundEndVOComplete.
	/// </summary>
	public void allLinesDrawn()
	{
		// turn off from playing 'tap' vo
		PMGameData.CAN_PLAY_TAP_VO = false;
		
		// kill and reset inactvie timer
		runInactiveTimer = false;
		ResetInactiveTimer();
		
		// kill water btn listener
		removeWaterBtnListener();
		
		PlayRoundEndVO(currentBathTimeData.ROUND_END_VO, 0.25f);
	}
	
	public override void LoadNextScene ()
	{
		base.LoadNextScene();
	}
	
	/// <summary>
	/// Both buttons share one handler, so add and remove must always be paired to avoid duplicate
	/// calls.
	/// </summary>
	private void addWaterBtnListener ()
	{
		waterBtn.OnClickUIItem += handleWaterBtn;
		toothbrushBtn.OnClickUIItem += handleWaterBtn;
	}
	
	private void removeWaterBtnListener ()
	{
		waterBtn.OnClickUIItem -= handleWaterBtn;
		toothbrushBtn.OnClickUIItem -= handleWaterBtn;
	}
	
	/// <summary>
	/// In explore, the first tap reveals the letter and animation. A later tap exits the animation
	/// with changingAnimation set, so InitEndRound keeps the same round.
	/// </summary>
	private void handleWaterBtn (tk2dUIItem obj)
	{
		// check if bingo animation is present or not
		if (!bathTimeWater.animationContainer.hasShownAnimation && currentDifficulty == 3)
		{
			// stop inactive timer
			runInactiveTimer = false;
			ResetInactiveTimer();
			
			// kill water btn listener
			removeWaterBtnListener();
			
			bathTimeMirror.bathTimeLetters.gameObject.SetActive(true);
			bathTimeMirror.bathTimeDrawer.gameObject.SetActive(false);
			
			bathTimeMirror.bathTimeLetters.showNewLetter(currentBathTimeData);
			bathTimeWater.animationContainer.showNewAnimation(currentBathTimeData);
			
			PlayRoundIntroVO(currentBathTimeData.ROUND_START_VO);
		}
		else
		{
			// animation already shown - change to the next one
			
			// stop the inactive timer
			if (currentDifficulty == 3)
			{
				// stop inactive timer
				runInactiveTimer = false;
				ResetInactiveTimer();
				
				// kill water btn listener
				removeWaterBtnListener();
				
				SoundManager.StopVoiceOver(true);
				
				changingAnimation = true;
								
				bathTimeWater.animationContainer.initExitAnimation();
			}
			
			// In freeplay a tap finishes the drawing, but only once at least one line exists. With
			// no lines the tap does nothing and the listener stays.
			if (currentDifficulty == 4 && bathTimeMirror.bathTimeDrawer.linesArrayList.Count > 0)
			{
				// stop inactive timer
				runInactiveTimer = false;
				ResetInactiveTimer();
				SoundManager.StopVoiceOver(true);
				
				// kill water btn listener
				removeWaterBtnListener();
				
				if (bathTimeMirror.bathTimeLetters.gameObject.activeInHierarchy)
				{
					bathTimeMirror.bathTimeLetters.currentLetter.disableDrawing();
				}
				
				// Skips the round-end voice over and goes straight to RoundEndVOComplete, which
				// for freeplay calls InitEndRound.
				RoundEndVOComplete();
			}
		}
	}
	
	public override void AddListeners ()
	{
		base.AddListeners ();
	}
	
	public override void RemoveListeners ()
	{
		base.RemoveListeners ();
	}
	
	public override void HandleOnClickUIItem (tk2dUIItem obj)
	{
		base.HandleOnClickUIItem(obj);
	}
	
	public override void CreatePopUp (string popUpType)
	{
		
		
		// clear out the drawer fist
		bathTimeMirror.bathTimeDrawer.clearDrawing();
		
		base.CreatePopUp (popUpType);
	}
	
	public override void DestroyPopUp ()
	{
		base.DestroyPopUp();
	}
	
	public override void HandlePopUpBtn (string btnName)
	{
		base.HandlePopUpBtn (btnName);
		
		switch (btnName)
		{
		case "YesBtn":
			
			// currentRound was reset to 0 when the pop-up opened, so this starts a fresh freeplay
			// drawing.
			InitNewRound();
			
			break;
		
		case "NoBtn":
			
			// remove all listeners
			RemoveListeners();
			
			// show blackBox
			blackBox.show();
			
			break;
		}
	}
	
	public override void LoadGameVO ()
	{
		base.LoadGameVO ();
	}
	
	public override void UnloadGameVO ()
	{
		base.UnloadGameVO ();
	}
	
	public override void PlayPositiveVO ()
	{
		base.PlayPositiveVO ();
	}
	
	public override void PlayNegativeVO ()
	{
		base.PlayNegativeVO ();
	}
	
	public override void PlayHelpVO ()
	{
		base.PlayHelpVO ();
		
		// Freeplay has no round data of its own to replay, so it uses the fixed freeplay prompt.
		// Other levels repeat the round's start voice over when one is set.
		if (currentDifficulty == 4)
		{
			SoundManager.PlayVoiceOver("bath_time_29_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
		}
		else
		{
			if (currentBathTimeData.ROUND_START_VO != string.Empty)
			{
				SoundManager.PlayVoiceOver(currentBathTimeData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
			}
		}
		
		// would no longer like to play tap VO
		ignoreIntroStartVO = true;
		
		ResetWhiteRingTimer();
		ResetInactiveTimer();
	}
	
	public override void PlayDifficultyIntroVO ()
	{
		base.PlayDifficultyIntroVO ();
	}
	
	public override void DifficultyIntroVOComplete ()
	{
		base.DifficultyIntroVOComplete ();
		
		runInactiveTimer = false;
		
		// continue playing round intro vo
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			PlayRoundIntroVO(currentBathTimeData.ROUND_START_VO);
		}
		
		if (currentDifficulty == 3)
		{
			ResetInactiveTimer();
		
			runInactiveTimer = true;
		}
		
		if (currentDifficulty == 4)
		{
			if (!alreadyHeardEraseDrawingVO)
			{
				alreadyHeardEraseDrawingVO = true;
				
				SoundManager.PlayVoiceOver("bath_time_32_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
			}
			
			ResetInactiveTimer();
		
			runInactiveTimer = true;
		}
	}
	
	public override void PlayRoundIntroVO (string VOName)
	{
		
		print ("PLAY ROUND INTRO VO: " + VOName);
		
		base.PlayRoundIntroVO (VOName);
	}
	
	public override void RoundIntroVOComplete ()
	{
		base.RoundIntroVOComplete ();
		
		updateInactiveVO();
	}
	
	public override void PlayRoundEndVO (string VOName, float roundEndDelay = 0.1f)
	{
		runInactiveTimer = false;
		
		base.PlayRoundEndVO (VOName, roundEndDelay);
	}
	
	public override void RoundEndVOComplete ()
	{
		runInactiveTimer = false;
		
		base.RoundEndVOComplete ();
		
		// Freeplay has no exit animation and ends the round at once. Other levels exit first, and
		// animationExitComplete then calls InitEndRound.
		if (currentDifficulty == 4)
		{
			InitEndRound();
		}
		else
		{
			bathTimeWater.animationContainer.initExitAnimation();
		}
	}
	
	/// <summary>
	/// Picks the inactive prompt from the current state. Explore uses the round's own voice over
	/// once its animation is shown. Freeplay switches from the start-drawing prompt to the erase
	/// prompt once a line exists.
	/// </summary>
	public void updateInactiveVO ()
	{
		// update inactive vo name
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			inactiveVONameEasy = "bath_time_31_";
			inactiveVONameHard = "bath_time_31_";
		}
		
		if (currentDifficulty == 3)
		{
			if (bathTimeWater.animationContainer.hasShownAnimation)
			{
				inactiveVONameExplore = currentBathTimeData.ROUND_START_VO;
			}
			else
			{
				inactiveVONameExplore = "bath_time_28_";
			}
		}
					
		if (currentDifficulty == 4)
		{
			if (bathTimeMirror.bathTimeDrawer.linesArrayList.Count == 0)
			{
				inactiveVONameFreeplay = "bath_time_29_";
			}
			else
			{
				inactiveVONameFreeplay = "bath_time_32_";
			}
		}
	}
	
	public override void ResetInactiveTimer ()
	{
		base.ResetInactiveTimer ();
	}
	
	public override void InactiveTimerComplete ()
	{
		base.InactiveTimerComplete ();

		// The names are refreshed before playing, so the prompt matches the current state rather
		// than the state at round start.
		updateInactiveVO();
		
		ResetInactiveTimer();
		PlayInactiveVO("");
	}
	
	public override void PlayInactiveVO (string voName = "")
	{
		base.PlayInactiveVO (voName);
	}
	
	public override void InactiveVOComplete ()
	{
		base.InactiveVOComplete ();
		ResetInactiveTimer();
	}
	
	public override void ResetWhiteRingTimer ()
	{
		base.ResetWhiteRingTimer ();
	}
	
	public override void WhiteRingTimerComplete ()
	{
		base.WhiteRingTimerComplete();
	}
	
	public override void CreateWhiteRing ()
	{
		base.CreateWhiteRing ();
	}
	
	public override void DestroyWhiteRing ()
	{
		base.DestroyWhiteRing();
	}
	
	public override void PauseGame ()
	{
		base.PauseGame();
	}
	
	// Update is called once per frame
	public new void Update ()
	{
		base.Update ();
	}
	
	
	// LateUpdate is called every frame, if the Behaviour is enabled
	public new void LateUpdate ()
	{
		base.LateUpdate ();
	}
	
	public new void OnGUI ()
	{
		base.OnGUI ();
	}
	
	// This function is called when the behaviour becomes disabled or inactive
	public new void OnDisable ()
	{
		base.OnDisable ();
	}
	
	public new void OnDestroy ()
	{
		base.OnDestroy();
	}
}
