/*
 * Runs the playground hide-and-seek game, in which each round has the player find where a
 * character is hiding by tapping items along a scrolling scene. Once the black box has hidden, it
 * shuffles the key lists from PlaygroundLevelData. Each round then flips the side and the
 * character, picks the next data entry and hands it to the scroller. Taps arrive through
 * handleItemMouseUp, and a correct pick leads through the character's reveal, the wave animation
 * and the round-end VO to RoundEndVOComplete. That calls InitEndRound, which advances the
 * counters, adjusts the difficulty and starts the next round or shows a pop-up. Difficulty 1 is
 * easy, 2 is hard and 3 is explore.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayground : GameBase
{
	/// <summary>
	/// Indexes into the shuffled easy/hard key arrays, one per difficulty and side. They are raised
	/// only at a normal (non-debug) round end, for the side just played.
	/// </summary>
	private int easyKeysCounterLeft;
	private int easyKeysCounterRight;
	private int hardKeysCounterLeft;
	private int hardKeysCounterRight;

	/// <summary>
	/// Filled and shuffled by CreateRounds and read by InitNewRound. Easy and hard are walked in
	/// order through the counters, while explore picks a random index.
	/// </summary>
	private string[] leftKeysEasy;
	private string[] rightKeysEasy;
	private string[] leftKeysHard;
	private string[] rightKeysHard;
	private string[] leftKeysExplore;
	private string[] rightKeysExplore;

	public PlaygroundScroller scroller;
	public PlaygroundData currentPlaygroundData;

	/// <summary>
	/// InitNewRound flips this before it chooses data, so the first round plays the right side.
	/// </summary>
	public string currentSide = "left";
	/// <summary>
	/// Set to "dee" or "del". InitScene picks one at random and InitNewRound switches it before the
	/// first round, so the first round uses the other one.
	/// </summary>
	public string currentCharacter;

	/// <summary>
	/// Counts the distinct animal-hiding items checked in the current explore round. It is reset in
	/// InitNewRound.
	/// </summary>
	private int numExploreTries;

	// INIT 
	private void Awake()
	{
		base.Awake();
	}

	private void OnEnable()
	{
		base.OnEnable();
	}

	// Use this for initialization
	private void Start()
	{
		
		// Records this scene as the current one in the shared game data before base start-up runs.
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_PLAYGROUND;
		
		base.Start();
		InitScene();
	}

	public override void InitScene()
	{
		base.InitScene();
		
		// INTRO VO
		introVOEasy = "playground_134_";
		introVOHard = string.Empty;
		introVOExplore = string.Empty;
		introVOFreeplay = string.Empty;
		
		// INACTIVE VO
		inactiveVONameEasy = string.Empty;
		inactiveVONameHard = string.Empty;
		inactiveVONameExplore = string.Empty;
		inactiveVONameFreeplay = string.Empty;

		// 50% chance for each character.
		if (ZUtils.getRandomBool(0.5f))
		{
			currentCharacter = "del";
		}
		else
		{
			currentCharacter = "dee";
		}
		
		// The first round is not set up here but in BlackBoxHideComplete.
		blackBox.currentScene = this.gameObject;
		blackBox.hide();
		
	}
	
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		
		// Order matters: the key arrays must be built and shuffled before InitNewRound indexes
		// into them.
		AddListeners();
		CreateRounds ();
		InitNewRound();
	}

	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		
		// The black box is shown from the "NoBtn" pop-up choice, so finishing that show leaves the
		// scene.
		LoadNextScene();
	}

	public override void CreateRounds()
	{
		base.CreateRounds();

		// Fills the six dictionaries, whose keys are then copied and shuffled in place. Easy and
		// hard therefore visit their entries in a random order without repeats.
		PlaygroundLevelData.createRounds();

		List<string> listleft;
		List<string> listleftHard;
		List<string> listright;
		List<string> listrightHard;
		List<string> listLeftExplore;
		List<string> listRightExplore;

		// EASY / LEFT
		listleft = new List<string>(PlaygroundLevelData.playgroundDictionaryLeftEasy.Keys);
		leftKeysEasy = listleft.ToArray();
		ZUtils.ShuffleString(leftKeysEasy);
		
		// HARD / LEFT
		listleftHard = new List<string>(PlaygroundLevelData.playgroundDictionaryLeftHard.Keys);
		leftKeysHard = listleftHard.ToArray();
		ZUtils.ShuffleString(leftKeysHard);

		// EASY / RIGHT
		listright = new List<string>(PlaygroundLevelData.playgroundDictionaryRightEasy.Keys);
		rightKeysEasy = listright.ToArray();
		ZUtils.ShuffleString(rightKeysEasy);

		// HARD / RIGHT
		listrightHard = new List<string>(PlaygroundLevelData.playgroundDictionaryRightHard.Keys);
		rightKeysHard = listrightHard.ToArray();
		ZUtils.ShuffleString(rightKeysHard);

		// EXPLORE / LEFT
		listLeftExplore = new List<string>(PlaygroundLevelData.playgroundDictionaryLeftExplore.Keys);
		leftKeysExplore = listLeftExplore.ToArray();
		ZUtils.ShuffleString(leftKeysExplore);
		
		// EXPLORE / RIGHT
		listRightExplore = new List<string>(PlaygroundLevelData.playgroundDictionaryRightExplore.Keys);
		rightKeysExplore = listRightExplore.ToArray();
		ZUtils.ShuffleString(rightKeysExplore);
		
		
		SetDebugProblemSetText();
		SetupDebugVariableBtns();
	}

	public override void SetDebugGameInfoText()
	{
		base.SetDebugGameInfoText();
		
		debugger.setGameInfoText("PLAYGROUND", currentDifficulty, currentRound, currentPlaygroundData.DEBUG_BTN_NAME + ": " + currentPlaygroundData.CHARACTER_TYPE, numCorrectRounds);
	}
	
	public override void SetupDebugVariableBtns ()
	{

	}
	
	public override void SetDebugProblemSetText()
	{
		base.SetDebugProblemSetText();
		
		// Enables the first three difficulty buttons and disables the fourth.
		debugger.setDifficultyBtns(true, true, true, false);
		debugger.setProblemSetTitles(string.Empty, string.Empty, string.Empty, string.Empty);

		debugger.setProblemSetText(1, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		debugger.setProblemSetText(3, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		debugger.setProblemSetText(2, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	public override void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);
		// The two variable toggles only change settings that are read later. Any other button
		// jumps straight to a round.
		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		{
			loadRoundFromDebugger = true;
			if (radioBtn.btnDifficulty == 1 || radioBtn.btnDifficulty == 3)
			{
				// The side set here is flipped again by switchSides in InitNewRound, so button 1
				// ends up playing the left side and button 3 the right side.
				if (radioBtn.btnDifficulty == 1)
				{
					this.currentSide = "right";
				}
				if (radioBtn.btnDifficulty == 3)
				{
					this.currentSide = "left";
				}
				// variableBtn1 chooses between easy (inactive) and hard (active).
				if (!debugger.variableBtn1.isActive)
				{
					this.currentDifficulty = 1;
				}
				else
				{
					this.currentDifficulty = 2;
				}
			}
			// Buttons 2 and 4 choose explore and leave the side unchanged, so only the flip in
			// InitNewRound decides it.
			if (radioBtn.btnDifficulty == 2 || radioBtn.btnDifficulty == 4)
			{
				this.currentDifficulty = 3;
			}
			currentRound = radioBtn.roundNum;
			// With loadRoundFromDebugger set, InitEndRound skips the counters and scoring and
			// loads the chosen round directly.
			InitEndRound();
		}
	}
	
	public override void InitEndRound()
	{
		base.InitEndRound();
		
		scroller.reset();
		
		// InitNewRound reads this flag (for the character choice and the explore index), so it has
		// to be cleared afterwards, not before.
		if (loadRoundFromDebugger)
		{
			InitNewRound();
			loadRoundFromDebugger = false;
		}
		else
		{
			// END OF ROUND, increment data keys
			if (currentDifficulty == 1 && currentSide == "left")
			{
				// Advances only the counter for the side just played. Because sides alternate,
				// each counter grows every other round.
				easyKeysCounterLeft ++;
			}
			if (currentDifficulty == 1 && currentSide == "right")
			{
				easyKeysCounterRight ++;
			}
			if (currentDifficulty == 2 && currentSide == "left")
			{
				hardKeysCounterLeft ++;
			}
			if (currentDifficulty == 2 && currentSide == "right")
			{
				hardKeysCounterRight ++;
			}
			

			currentRound ++;
			
			switch(currentDifficulty)
			{
				// Case 1 has no statements, so it falls into case 2 and easy and hard share the
				// logic below.
				case 1:
					// EASY
				case 2:
					// HARD
				
					// CHECK FOR DIFFICULLTY RESET
					if (userAnsweredWrong)
					{
						// Any wrong tap in the round breaks the streak. With a threshold of 3,
						// three clean rounds in a row move play to hard, and one wrong round drops
						// it back to easy.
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
					
					// Once the incremented round number reaches 6, play switches to explore with
					// the round count starting over at 0.
					if (currentRound < 6)
					{
						InitNewRound();
					}
					else
					{
						// SWITCH TO EXPLORE
						currentRound = 0;
						currentDifficulty = 3;
						InitNewRound();
					}
					break;
				
				case 3:
					// EXPLORE
					if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
					{
						currentRound = 0;
						CreatePopUp("pop_up_type_playground_keep_playing");
					}
					else
					{
						InitNewRound();
					}
					break;
			}
		}
	}
	
	private void switchSides ()
	{
		// Any value other than "left" becomes "left".
		if (currentSide == "left")
		{
			currentSide = "right";
		}
		else
		{
			currentSide = "left";
		}
	}

	private void switchCharacters ()
	{
		print ("CURRENT CHARACTER: " + currentCharacter);
		// Any value other than "dee" becomes "dee".
		if (currentCharacter == "dee")
		{
			currentCharacter = "del";
		}
		else
		{
			currentCharacter = "dee";
		}
	}
	
	public override void InitNewRound()
	{
		// The side is flipped on every call, including debug loads and the restart from the
		// pop-up.
		base.InitNewRound();

		// FLIP BACKGROUNDS
		switchSides();
	
		if (loadRoundFromDebugger)
		{
			// In a debug load, variableBtn2 fixes the character (inactive gives "dee", active
			// gives "del") instead of alternating.
			if (!debugger.variableBtn2.isActive)
			{
				currentCharacter = "dee";
			}
			else
			{
				currentCharacter = "del";
			}
		}
		else
		{
			switchCharacters();
		}
		// FIND NEXT DATA TO USE
		switch(currentDifficulty)
		{
			case 1:
				if (currentSide == "left")
				{
					// The key at the side's counter position in the shuffled array selects the
					// dictionary entry.
					currentPlaygroundData = PlaygroundLevelData.playgroundDictionaryLeftEasy[leftKeysEasy[easyKeysCounterLeft]];
				}
				if (currentSide == "right")
				{
					currentPlaygroundData = PlaygroundLevelData.playgroundDictionaryRightEasy[rightKeysEasy[easyKeysCounterRight]];
				}
				break;
			case 2:
				if (currentSide == "left")
				{
					currentPlaygroundData = PlaygroundLevelData.playgroundDictionaryLeftHard[leftKeysHard[hardKeysCounterLeft]];
				}
				if (currentSide == "right")
				{
					currentPlaygroundData = PlaygroundLevelData.playgroundDictionaryRightHard[rightKeysHard[hardKeysCounterRight]];
				}
				break;
			case 3:
				// RESET EXPLORE COUNTERS
				numExploreTries = 0;

				int ranNum = 0;
				if (currentSide == "left")
				{
					// Explore draws a fresh random index over the full key array each round, so
					// the same entry can come up again.
					ranNum = UnityEngine.Random.Range(0, leftKeysExplore.Length);
					if (loadRoundFromDebugger)
					{
						// In a debug load, the round number chosen by the debug button is used
						// directly as the index.
						ranNum = currentRound;
					}
					currentPlaygroundData = PlaygroundLevelData.playgroundDictionaryLeftExplore[leftKeysExplore[ranNum]];
				}
				if (currentSide == "right")
				{
					ranNum = UnityEngine.Random.Range(0, rightKeysExplore.Length);
					if (loadRoundFromDebugger)
					{
						ranNum = currentRound;
					}
					currentPlaygroundData = PlaygroundLevelData.playgroundDictionaryRightExplore[rightKeysExplore[ranNum]];
				}
				break;
		}

		// SET DIFFICULTY FOR dee / duh
		currentPlaygroundData.DIFFICULTY = currentDifficulty;
		currentPlaygroundData.CHARACTER_TYPE = currentCharacter;
		
		// INIT ITEMS
		scroller.initNewRound(currentPlaygroundData);

		PlayDifficultyIntroVO();
		
		// DEBUG INFO
		SetDebugGameInfoText();


		// Listeners are attached and scrolling starts only after the items have their new data.
		scroller.addListeners();

		
		scroller.startScrolling();
	}
	
	public void handleItemMouseUp (PlaygroundItem item)
	{
		
		// Taps are ignored while scrolling is paused, for example while an animal is showing.
		if (scroller.scrollingIsPaused)
		{
			return;
		}

		if (currentDifficulty == 3)
		{
			// In explore, an item whose character object is already active has been revealed and
			// ignores further taps.
			if (item.dee.gameObject.activeInHierarchy || item.del.gameObject.activeInHierarchy)
			{
				return;
			}
		}
		
		// IGNORE FIRST MOUSE UP
		if (!scroller.mouseDirectionFinder.foundMovementDirection)
		{
			// Scrolls the scene to the tapped item's stored position.
			scroller.tweenToLocationPosition(item.itemXScrollPos);
			
			
			// START IGNORING INTRO VO START
			ignoreIntroStartVO = true;
			
			ResetInactiveTimer();
			
			if (this.currentDifficulty == 1 || currentDifficulty == 2)
			{
				// The answer check compares ITEM_LOCATION with the item GameObject's name, so the
				// data values and item names must match exactly.
				if (currentPlaygroundData.ITEM_LOCATION == item.name)
				{
					ignoreIntroStartVO = true;
					runInactiveTimer = false;
					// Input and scrolling stop first. The tween's completion then calls back into
					// handleCharacterShowing.
					scroller.removeListeners();
					scroller.stopScrolling();
					scroller.answerItem.moveCharacterToShowPos();
					
					SoundManager.PlaySceneSound("correct", "Shared", true, false, 0);
					
					// STOP CURRENT VO FROM PLAYING
					// if user clicks on correct item before the intro VO finishes, stop the voice from playing
					SoundManager.StopVoiceOver(true);
				}
				else
				{
					// MISSED AND CONFUSED
					runInactiveTimer = true;
					// Marks the round as failed, which resets numCorrectRounds in InitEndRound.
					userAnsweredWrong = true;
					playWrongVO(item);
				}
			}
			if (this.currentDifficulty == 3)
			{
				// EXPLORE
				
				if (item.hasAnimal)
				{
					// CHECK TO SEE IF AT TRIES
					if (numExploreTries < 2)
					{
						// Only the first tap on an animal item counts as a try. Example: tapping A
						// twice leaves tries at 1; tapping A then B makes it 2, and a third animal
						// item C is then taken as the answer.
						if (!item.hasBeenChecked)
						{
							item.hasBeenChecked = true;
							numExploreTries ++;
						}
						
						// PLAY WRONG VO
						playWrongVO(item);
						
						item.animal.showAnimal();
					}
					else
					{
						// PERMA SHOW CHARACTER FOR UX SAKE
						item.hasAnimal = false;
						selectedCorrectItem(item);
					}
				}
				else
				{
					// NO ANIMAL
					selectedCorrectItem(item);
				}
				
			}
		}
	}

	/// <summary>
	/// Ends an explore search. The tapped item becomes answerItem, so the answer is wherever the
	/// search stopped, and the character is revealed through the smoke emitter rather than a tween.
	/// </summary>
	private void selectedCorrectItem (PlaygroundItem item)
	{
		scroller.removeListeners();
		scroller.stopScrolling();
		scroller.answerItem = item;
		
		scroller.answerItem.smokeEmitter.showSmoke();
		
		SoundManager.PlaySceneSound("correct", "Shared", true, false, 0);
	}
	
	public override void LoadNextScene()
	{
		base.LoadNextScene();
	}
	
	// PAUSE BTN / POP UP BTNS / BACK BTN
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
	
	// POP UP MENU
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
			case "YesBtn":
				// RESTART GAME
				InitNewRound();
				break;
			case "NoBtn":
				RemoveListeners();

				// Leads to BlackBoxShowComplete and then LoadNextScene.
				blackBox.show();
				break;
		}
	}
	
	/// <summary>
	/// Called by PlaygroundItem once the character's tween to posShow finishes. It starts the
	/// answer VO and the wave together.
	/// </summary>
	public void handleCharacterShowing ()
	{
		playPlaygroundAnswerVO();
		
		scroller.answerItem.currentCharacter.playWaveAnimation();
	}
	
	public void playPlaygroundAnswerVO(string answerVO = "")
	{

		string VOName = string.Empty;

		if (answerVO == string.Empty)
		{
			// By default the name is built from the data's VO prefix plus the character and "_".
			// For example, a prefix "x_" with "dee" gives "x_dee_".
			VOName = currentPlaygroundData.ROUND_CORRECT_EASY_HARD_VO + currentCharacter + "_";
		}
		else
		{
			VOName = answerVO;
		}
		
		// When the round-end VO finishes, RoundEndVOComplete calls InitEndRound.
		PlayRoundEndVO(VOName, 0.1f);
	}
	
	public void handleWaveComplete ()
	{
		// Only explore plays a VO here, taken from the answer item. In easy and hard the answer VO
		// was already started in handleCharacterShowing.
		if (currentDifficulty == 3)
		{
			playPlaygroundAnswerVO(scroller.answerItem.correctVOExplore);
		}
	}
	
	// PAUSE
	public override void LoadGameVO()
	{
		base.LoadGameVO();
	}
	
	public override void UnloadGameVO()
	{
		base.UnloadGameVO();
	}
	
	// USER ANSWER
	public override void PlayPositiveVO()
	{
		base.PlayPositiveVO();
	}
	
	public override void PlayNegativeVO()
	{
		base.PlayNegativeVO();
	}
	
	public void playWrongVO (PlaygroundItem item)
	{
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			// The item's VO name gets the current language appended.
			SoundManager.PlayVoiceOver(item.incorrectVOEasyHard + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0, false, false);
		}
		if (currentDifficulty == 3)
		{
			SoundManager.PlayVoiceOver(item.incorrectVOExplore + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0, false, false);
		}
	}
	
	// HELP BTN
	public override void PlayHelpVO()
	{
		base.PlayHelpVO();
		
		// The hint plays only when the data has one.
		if (currentPlaygroundData.ROUND_HINT_VO != string.Empty)
		{
			SoundManager.PlayVoiceOver(currentPlaygroundData.ROUND_HINT_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0, false, false);
		}
		
		// Stops DifficultyIntroVOComplete from playing the round intro after help has been asked
		// for.
		ignoreIntroStartVO = true;
		ResetWhiteRingTimer();
	
		// FIX FOR VO INACTIVE PLAYING
		ResetInactiveTimer();
	}
	
	// DIFFICULTY INTRO / ROUND INTRO VO
	public override void PlayDifficultyIntroVO ()
	{
		base.PlayDifficultyIntroVO();
	}
		
	public override void DifficultyIntroVOComplete ()
	{
		base.DifficultyIntroVOComplete();
		// Skips the round intro once the player has tapped or asked for help.
		if (ignoreIntroStartVO)
		{
			return;
		}
		
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			if (currentCharacter == "dee")
			{
				PlayRoundIntroVO("playground_135_");
			}

			if (currentCharacter == "del")
			{
				PlayRoundIntroVO("playground_138_");
			}

		}
		if (currentDifficulty == 3)
		{
			// Explore reads the character from the data, which InitNewRound set to
			// currentCharacter.
			if (currentPlaygroundData.CHARACTER_TYPE == "dee")
			{
				PlayRoundIntroVO("playground_172_");
			}
		
			if (currentPlaygroundData.CHARACTER_TYPE == "del")
			{
				PlayRoundIntroVO("playground_173_");
			}
		}
	}
	
	
	public override void PlayRoundIntroVO(string VOName = "")
	{
		base.PlayRoundIntroVO(VOName);
	}
	
	public override void RoundIntroVOComplete()
	{
		base.RoundIntroVOComplete();
	}
	
	// ROUND END
	public override void PlayRoundEndVO(string VOName, float roundEndDelay = 0.1f)
	{
		base.PlayRoundEndVO(VOName, roundEndDelay);
	}
	
	public override void RoundEndVOComplete()
	{
		base.RoundEndVOComplete();
		InitEndRound();
	}
	
	// INACTIVE
	public override void ResetInactiveTimer()
	{
		base.ResetInactiveTimer();
	}
	
	public override void InactiveTimerComplete()
	{
		base.InactiveTimerComplete();
		// Restarts the timer and then plays the round hint as the inactivity prompt.
		ResetInactiveTimer();
		
		PlayInactiveVO(currentPlaygroundData.ROUND_HINT_VO);
	}
	
	public override void PlayInactiveVO(string voName = "")
	{
		base.PlayInactiveVO(voName);
	}
	
	public override void InactiveVOComplete()
	{
		base.InactiveVOComplete();
		ResetInactiveTimer();
	}
	
	public override void ResetWhiteRingTimer()
	{
		base.ResetWhiteRingTimer();
	}
	
	public override void WhiteRingTimerComplete()
	{
		base.WhiteRingTimerComplete();
	}
	
	public override void CreateWhiteRing ()
	{
		base.CreateWhiteRing ();
	}
	
	public override void DestroyWhiteRing ()
	{
		base.DestroyWhiteRing ();
	}

	public override void PauseGame()
	{
		base.PauseGame();
	}
	
	// Update is called once per frame
	private void Update()
	{
		base.Update();
	}
	
	private void LateUpdate()
	{
		base.LateUpdate();
	}

	void OnGUI()
	{
		base.OnGUI();
	}
	
	// EXIT / QUIT GAME
	private void OnDisable()
	{
		base.OnDisable();
	}
	
	private void OnDestroy()
	{
		base.OnDestroy();	
	}
	
}
