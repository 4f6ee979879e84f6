/*
 * Runs the zoo counting game: easy or hard feeding rounds until currentRound reaches 6, then
 * open-ended explore rounds. GameBase callbacks drive it. BlackBoxHideComplete builds shuffled
 * round orders and starts a round, and InitNewRound hands that round's ZooData to the crates and
 * the animal containers. A crate tap calls spawnZooDragItem, a drop calls checkDragItem, and
 * checkRoundComplete or endExploreRound plays the round-end VO. RoundEndVOComplete makes the
 * animals celebrate, then InitEndRound clears the scene and picks the next difficulty and round.
 * Throughout, currentDifficulty 1, 2 and 3 mean easy, hard and explore.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameAtTheZoo : GameBase
{
	// PUBLIC
	public ZooData currentZooData;
	public GameCounter gameCounter;
	public ZooUIItems uiItems;
	public ZooCrates zooCrates;
	public ZooAnimalContainers zooAnimalContainers;

	// PRIVATE
	private string[] easyKeys;		// 6
	/// <summary>
	/// Indexed by currentRound in hard rounds, so the same at-least-six rule holds.
	/// </summary>
	private string[] hardKeys;		// 6
	/// <summary>
	/// Prefab cloned by spawnZooDragItem once for each crate tap.
	/// </summary>
	public ZooDragItem zooDragItem;

	// EXPLORE ROUND
	private int exploreEndVOCount;
	/// <summary>
	/// Only element 0 is ever read.
	/// </summary>
	private string[] exploreEndVO;

	// HARD ROUND
	public bool hasSelectedCorrectHardCrate;

	// DEBUG
	private int debugExploreRound = -1;

	//////////////
	/// AWAKE
	//////////////
	private void Awake()
	{
		base.Awake();
	}

	////////////
	/// ENABLE
	////////////
	private void OnEnable()
	{
		base.OnEnable();
	}

	///////////
	/// START
	///////////
	private void Start()
	{
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_AT_THE_ZOO;

		base.Start();

		// InitScene hides the black box; the game itself starts in BlackBoxHideComplete.
		InitScene();
	}

	//////////////////
	/// ABSTRACT METHODS
	//////////////////
	public override void InitScene()
	{
		base.InitScene ();

		// SET GAME SPECIFIC STUFF HERE
		introVOEasy = "at_the_zoo_198_";
		introVOHard = "at_the_zoo_214_";
		introVOExplore = "at_the_zoo_229_";
		introVOFreeplay = "";
		
		inactiveVONameEasy = "at_the_zoo_211_";
		// Hard, explore and freeplay have no default inactive VO, so InactiveTimerComplete passes
		// the explore VO explicitly in explore rounds.
		inactiveVONameHard = "";
		inactiveVONameExplore = "";
		inactiveVONameFreeplay = "";

		blackBox.currentScene = this.gameObject;
		blackBox.hide();

		exploreEndVO = new string[]{"at_the_zoo_237_"};
		ZUtils.ShuffleString(exploreEndVO);
	}

	/// <summary>
	/// Order matters: the rounds must exist before InitNewRound indexes easyKeys and hardKeys.
	/// </summary>
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();

		// START THE GAME HERE
		AddListeners();
		
		// INIT UI
		uiItems.reset();

		// CREATE THE ROUNDS
		CreateRounds();
		
		// INIT THE ROUND
		InitNewRound();
	}

	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		// After HandlePopUpBtn's NoBtn shows the black box, this leads straight to LoadNextScene.
		LoadNextScene();
	}

	public override void CreateRounds()
	{
		base.CreateRounds();

		// The level dictionaries must be built before their keys are copied below.
		ZooLevelData.createRounds();

		List<string> arrEasy = new List<string> (ZooLevelData.zooDictionaryEasy.Keys);
		easyKeys = arrEasy.ToArray ();
		// Shuffling gives a fresh random round order each session; the dictionaries are then only
		// read by key.
		ZUtils.ShuffleString(easyKeys);

		List<string> arrHard = new List<string> (ZooLevelData.zooDictionaryHard.Keys);
		hardKeys = arrHard.ToArray ();
		ZUtils.ShuffleString(hardKeys);

		// DEBUG EVENT
		SetDebugProblemSetText();
		SetupDebugVariableBtns();
	}

	public override void SetDebugGameInfoText()
	{
		base.SetDebugGameInfoText();

		debugger.setGameInfoText("AT THE ZOO", currentDifficulty, currentRound, currentZooData.DEBUG_BTN_NAME, numCorrectRounds);
	}

	public override void SetupDebugVariableBtns()
	{
		base.SetupDebugVariableBtns();
	}

	public override void SetDebugProblemSetText()
	{
		base.SetDebugProblemSetText();

		debugger.setDifficultyBtns(true, true, true, false);
		debugger.setProblemSetTitles("EASY", "HARD", "EXPLORE", "");

		// EASY
		string[] btnNames = new string[easyKeys.Length];
		for (int i=0; i < easyKeys.Length; i++)
		{
			ZooData zooData = ZooLevelData.zooDictionaryEasy[easyKeys[i]];
			btnNames[i] = zooData.DEBUG_BTN_NAME;
		}
		// Exactly six names are passed, so fewer than six keys throws IndexOutOfRangeException
		// here.
		debugger.setProblemSetText(1, btnNames[0], btnNames[1], btnNames[2], btnNames[3], btnNames[4], btnNames[5]);

		// HARD
		btnNames = new string[hardKeys.Length];
		for (int i=0; i < hardKeys.Length; i++)
		{
			ZooData zooData = ZooLevelData.zooDictionaryHard[hardKeys[i]];
			btnNames[i] = zooData.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(2, btnNames[0], btnNames[1], btnNames[2], btnNames[3], btnNames[4], btnNames[5]);

		// EXPLORE
		string[] tempArr1 = new string[easyKeys.Length];
		string[] tempArr2 = new string[easyKeys.Length];
		for (int i=0; i < easyKeys.Length; i++)
		{
			ZooData zooData = ZooLevelData.zooDictionaryEasy[easyKeys[i]];
			tempArr1[i] = zooData.DEBUG_ANIMAL_NAME;
			tempArr2[i] = zooData.DEBUG_ITEM_NAME;
		}
		
		debugger.setProblemSetText(3, tempArr1[0] + ": RANDOM NUMBER OF " + tempArr2[0],
		                           tempArr1[1] + ": RANDOM NUMBER OF " + tempArr2[1],
		                           tempArr1[2] + ": RANDOM NUMBER OF " + tempArr2[2],
		                           tempArr1[3] + ": RANDOM NUMBER OF " + tempArr2[3],
		                           tempArr1[4] + ": RANDOM NUMBER OF " + tempArr2[4],
		                           tempArr1[5] + ": RANDOM NUMBER OF " + tempArr2[5]);
		
		// The fourth set is switched off in setDifficultyBtns and is left blank.
		debugger.setProblemSetText(4, "", "", "", "", "", "");
	}

	public override void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);

		// The two variable buttons don't pick a round. Every other button jumps to its difficulty
		// and round by ending the current round with loadRoundFromDebugger set.
		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		{
			loadRoundFromDebugger = true;
			currentDifficulty = radioBtn.btnDifficulty;
			currentRound = radioBtn.roundNum;
			// A one-shot override that InitNewRound's explore case reads and then resets to -1.
			debugExploreRound = radioBtn.roundNum;
			InitEndRound();
		}
	}

	public override void InitEndRound()
	{
		PMGameData.CAN_PLAY_TAP_VO = false;
		base.InitEndRound();

		// Clears the counter, the UI, the crates and the current animal container before anything
		// new appears. hideAllAnimals relies on currentContainer, which an earlier InitNewRound
		// has set.
		gameCounter.resetCounter();
		uiItems.reset();
		zooCrates.hideAllCrates();
		zooAnimalContainers.hideAllAnimals();

		// The debugger path keeps the chosen difficulty and round as they are and skips the streak
		// bookkeeping.
		if (loadRoundFromDebugger)
		{
			InitNewRound();
			loadRoundFromDebugger = false;
		}
		else
		{
			currentRound++;
			
			switch(currentDifficulty)
			{
			case 1:
			case 2:
				// NUM CORRECT ROUNDS
				if (userAnsweredWrong)
				{
					numCorrectRounds = 0;
				}
				else
				{
					numCorrectRounds++;
				}
				
				// DIFFICULTY
				if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
				{
					currentDifficulty = 1;
				}
				else
				{
					currentDifficulty = 2;
				}
				
				// IF NOT DONE WITH ROUNDS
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
				break;
				
			case 3:
				// KEEP PLAYING POP UP
				if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
				{
					currentRound = 0;
					CreatePopUp("pop_up_type_at_the_zoo_keep_playing");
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
		base.InitNewRound();

		// SET CURRENT DATA
		switch(currentDifficulty)
		{
		case 1:
			// currentRound must be 0 to 5 here, or easyKeys throws.
			currentZooData = ZooLevelData.zooDictionaryEasy[easyKeys[currentRound]];
			zooCrates.initCrates(currentZooData);
			zooAnimalContainers.initAnimals(currentZooData);
			break;

		case 2:
			// Reset so that the first correct crate pick of this hard round plays ROUND_START_VO_2
			// again.
			hasSelectedCorrectHardCrate = false;
			currentZooData = ZooLevelData.zooDictionaryHard[hardKeys[currentRound]];
			zooCrates.initCrates(currentZooData);
			zooAnimalContainers.initAnimals(currentZooData);
			break;

		case 3:
			int roundNum;
			if (debugExploreRound != -1)
			{
				roundNum = debugExploreRound;
				debugExploreRound = -1;
			}
			else
			{
				roundNum = currentRound;
			}
			currentZooData = ZooLevelData.zooDictionaryEasy[easyKeys[roundNum]];
			// Explore reuses an easy entry but sets difficulty 3 and a 20-item limit before the
			// crates and animals read it, since ZooAnimalContainers and ZooAnimal branch on
			// DIFFICULTY.
			currentZooData.DIFFICULTY = 3;
			currentZooData.NUM_ITEMS = 20;
			zooCrates.initCrates(currentZooData);
			zooAnimalContainers.initAnimals(currentZooData);
			break;
		}
		
		// Starts the VO chain; DifficultyIntroVOComplete follows with the round intro.
		PlayDifficultyIntroVO();

		SetDebugGameInfoText();
	}

	/// <summary>
	/// Called on a crate tap with that crate's number. Crates stay disabled while the item is
	/// dragged, and checkDragItem, checkRoundComplete or a wrong hard pick turns them back on.
	/// </summary>
	public void spawnZooDragItem(int crateNum)
	{
		SoundManager.PlaySceneSound("sticker_pull_from_bank", "Shared", true);

		// Taking an item suppresses the intro VO and pauses the inactivity timer until the drop.
		ignoreIntroStartVO = true;
		runInactiveTimer = false;

		zooCrates.canCreateDragItem(false);

		// Spawns at the pointer; the z value is the depth passed to ScreenToWorldPoint.
		Vector3 spawnPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -10.0f));
		ZooDragItem tempObj = Instantiate(zooDragItem, spawnPosition, Quaternion.identity) as ZooDragItem;
				
		if (currentDifficulty == 2)
		{
			// In hard rounds the correct crate is the one whose number equals the animal count:
			// with three animals, crate 3 is right.
			if (crateNum == currentZooData.NUM_ANIMALS)
			{
				// Only the first correct pick plays ROUND_START_VO_2; later picks from the same
				// crate just show the item.
				if (!hasSelectedCorrectHardCrate)
				{
					SoundManager.PlayVoiceOver(currentZooData.ROUND_START_VO_2 + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
					hasSelectedCorrectHardCrate = true;
					zooCrates.canCreateDragItem(true);
					tempObj.showItem(currentZooData, true);
				}
				else
				{
					tempObj.showItem(currentZooData, true);
				}
			}
			else
			{
				// A wrong crate marks the round wrong, which resets the streak in InitEndRound. A
				// number below or above the animal count plays different VO, and the spawned
				// object is not shown here.
				userAnsweredWrong = true;

				if (crateNum < currentZooData.NUM_ANIMALS)
				{
					SoundManager.PlayVoiceOver("at_the_zoo_227_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
				}
				
				if (crateNum > currentZooData.NUM_ANIMALS)
				{
					SoundManager.PlayVoiceOver("at_the_zoo_228_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
				}

				zooCrates.canCreateDragItem(true);
			}
		}
		else
		{
			// In easy and explore rounds, every crate tap shows the item.
			tempObj.showItem(currentZooData, true);
		}
	}

	/// <summary>
	/// Handles a drop; animal is null when the item lands on no animal. The drag item is destroyed
	/// and the inactivity timer restarted before anything is checked.
	/// </summary>
	public void checkDragItem(ZooDragItem dragItem, ZooAnimal animal)
	{
		zooAnimalContainers.currentContainer.disableAllGlows();

		SoundManager.PlaySceneSound("tap_sfx", "Shared", true);
	
		Destroy (dragItem.gameObject);

		ResetInactiveTimer();
		runInactiveTimer = true;

		// Only an item from the correct crate dropped on an animal counts; every other drop goes
		// to the else branch.
		if (animal != null && dragItem.fromCorrectCrate)
		{
			switch(currentDifficulty)
			{
			case 1:
				animal.showAnotherFood();
				gameCounter.addCount(1);
				uiItems.addItem();
				// Easy rounds also take one item out of crate 1's pile.
				zooCrates.zooCrate1.removeItemFromCrate();
				PlayNumberVO(gameCounter.currentCount);
				checkRoundComplete(animal);
				break;

			case 2:
				// Hard rounds allow one item per animal, so feeding an already fed animal counts
				// as wrong.
				if (animal.hasItem)
				{
					gameCounter.removeCount(0);
					userAnsweredWrong = true;
					SoundManager.PlayVoiceOver("at_the_zoo_213_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
				}
				else
				{
					animal.showAnotherFood();
					gameCounter.addCount(1);
					uiItems.addItem();
					PlayNumberVO(gameCounter.currentCount);
					animal.hasItem = true;
					checkRoundComplete(animal);
				}
				break;

			case 3:
				// Explore caps at 20 items, which matches the 20 food layers each animal hides in
				// OnEnable.
				if (gameCounter.currentCount < 20)
				{
					gameCounter.addCount(1);
					animal.showAnotherFood();
					uiItems.addItem();
					PlayNumberVO(gameCounter.currentCount);
					
					if (gameCounter.currentCount < 20)
					{
						zooCrates.canCreateDragItem(true);
					}
					
					// END OF ROUND
					if (gameCounter.currentCount == 20)
					{
						zooCrates.canCreateDragItem(false);
						runInactiveTimer = false;
						ResetInactiveTimer();
						Invoke ("endExploreRound", 1);
					}
				}
				break;
			}
			
		}
		else
		{
			// A correct item dropped on no animal just reopens the crates; an item from a wrong
			// crate also marks the round wrong.
			if (!dragItem.fromCorrectCrate)
			{
				gameCounter.removeCount(0);
				userAnsweredWrong = true;
			}

			zooCrates.canCreateDragItem(true);
		}
	}

	/// <summary>
	/// Ends an explore round, either from the 20th drop or from a tap on the animal. Crates and the
	/// timer stop so that no drop or prompt arrives during the round-end VO.
	/// </summary>
	public void endExploreRound()
	{
		PMGameData.CAN_PLAY_TAP_VO = false;
		zooCrates.canCreateDragItem(false);
		runInactiveTimer = false;
		ResetInactiveTimer();
		PlayRoundEndVO(exploreEndVO[0], 1);
	}

	private void playNextAnimalFullVO()
	{
		string voName = exploreEndVO[0] + PMGameData.CURRENT_LANGAUGE;
		SoundManager.PlayVoiceOver(voName, GetCurrentSoundManagerID());
	}

	/// <summary>
	/// An easy round ends when the count equals NUM_ITEMS: with NUM_ITEMS 4, the fourth drop plays
	/// the round-end VO after a 1.5 s delay. Until then the crates reopen after each drop. A hard
	/// round ends once every animal has an item.
	/// </summary>
	private void checkRoundComplete(ZooAnimal animal)
	{
		switch (currentDifficulty)
		{
		case 1:
			if (gameCounter.currentCount == currentZooData.NUM_ITEMS)
			{
				animal.hasItem = true;
				PlayRoundEndVO(currentZooData.ROUND_END_VO, 1.5f);
				runInactiveTimer = false;
			}
			else
			{
				zooCrates.canCreateDragItem(true);
				ResetInactiveTimer();
			}
			break;

		case 2:
			// Checks the whole container, and every animal in it is active in hard rounds.
			if (zooAnimalContainers.currentContainer.allAnimalsHaveItems())
			{
				ResetInactiveTimer();
				runInactiveTimer = false;
				PlayRoundEndVO(currentZooData.ROUND_END_VO, 1.5f);
			}
			else
			{
				zooCrates.canCreateDragItem(true);
			}
			break;

		case 3:
			if (gameCounter.currentCount >= currentZooData.NUM_ITEMS)
			{
				zooCrates.canCreateDragItem(false);
			}
			else
			{
				zooCrates.canCreateDragItem(true);
			}
			break;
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
	
	public override void HandlePopUpBtn (string btnName)
	{
		base.HandlePopUpBtn (btnName);
		
		// YesBtn reshuffles the easy order and starts another explore round with currentRound
		// already 0. NoBtn removes listeners and shows the black box, which leads to
		// LoadNextScene.
		switch(btnName)
		{
		case "YesBtn":
			ZUtils.ShuffleString(easyKeys);
			InitNewRound();
			break;
			
		case "NoBtn":
			RemoveListeners();
			blackBox.show ();
			break;
		}
	}

	public override void LoadGameVO()
	{
		base.LoadGameVO();
	}
	
	public override void UnloadGameVO()
	{
		base.UnloadGameVO();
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

		// An empty ROUND_START_VO_1 is skipped.
		if (currentZooData.ROUND_START_VO_1 != "")
		{
			SoundManager.PlayVoiceOver(currentZooData.ROUND_START_VO_1 + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
		}

		if (currentDifficulty == 3)
		{
			SoundManager.PlayVoiceOver(currentZooData.ROUND_START_EXPLORE_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
		}
		
		// After help, the intro start VO is suppressed and both timers restart.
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

		// Easy and hard share ROUND_START_VO_1; explore uses its own intro.
		if (currentDifficulty == 1 || currentDifficulty == 2)
		{
			PlayRoundIntroVO(currentZooData.ROUND_START_VO_1);
		}

		if (currentDifficulty == 3)
		{
			PlayRoundIntroVO(currentZooData.ROUND_START_EXPLORE_VO);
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
		// Stops the inactivity timer and tap VO so that no prompt cuts into the round-end VO.
		ResetInactiveTimer();
		runInactiveTimer = false;

		PMGameData.CAN_PLAY_TAP_VO = false;

		base.PlayRoundEndVO(VOName, roundEndDelay);
	}
	
	public override void RoundEndVOComplete()
	{
		base.RoundEndVOComplete();

		print ("ROUND END VO COMPLETE");
		print ("DIFFICULTY: " + currentDifficulty);
		print ("ROUND: " + currentRound);

		zooAnimalContainers.currentContainer.makeAnimalCelebrate();
		playAnimalSFX();

		// Hard waits 4 s rather than 2.5 s because each hard animal may start celebrating up to
		// 1.5 s late. This reads the data's DIFFICULTY, which is 3 in explore.
		if (currentZooData.DIFFICULTY == 2)
		{
			// Invoke finds delayForCelebration by name, so renaming that method breaks this.
			Invoke("delayForCelebration", 4f);
		}
		else
		{
			Invoke("delayForCelebration", 2.5f);
		}
	}

	private void playAnimalSFX()
	{
		string sfxName = "";

		// Turtle and any unmatched type leave sfxName empty, so nothing plays.
		switch(currentZooData.ANIMAL_TYPE)
		{
		case "monkey":
			sfxName = "monkey_sfx";
			break;

		case "bat":
			sfxName = "bat_sfx";
			break;
			
		case "bear":
			sfxName = "bear_sfx";
			break;
			
		case "sea_lion":
			sfxName = "sea_lion_sfx";
			break;

		case "prairie_dog":
			sfxName = "prairie_dog_sfx";
			break;

		case "turtle":
			sfxName = "";
			break;
		}

		if (sfxName != "")
		{
			SoundManager.PlaySceneSound(sfxName, GetCurrentSoundManagerID(), true);
		}
	}

	private void delayForCelebration()
	{
		InitEndRound();
	}
	
	public override void ResetInactiveTimer()
	{
		base.ResetInactiveTimer();
	}
	
	public override void InactiveTimerComplete()
	{
		base.InactiveTimerComplete();

		ResetInactiveTimer();

		// Explore has no default inactive VO name, so its round VO is replayed instead.
		if (currentDifficulty == 3)
		{
			PlayInactiveVO(currentZooData.ROUND_START_EXPLORE_VO);
		}
		else
		{
			PlayInactiveVO();
		}
	}
	
	public override void PlayInactiveVO(string voName="")
	{
		base.PlayInactiveVO(voName);
	}
	
	public override void InactiveVOComplete()
	{
		base.InactiveVOComplete();

		// Restarting the timer after each prompt makes the prompt repeat while the player stays
		// idle.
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
	
	public override void CreateWhiteRing()
	{
		// CREATE RING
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

	//////////////////////
	// UNITY METHODS
	/////////////////////
	private void Update()
	{
		base.Update();
	}

	private void LateUpdate()
	{
		base.LateUpdate();
	}

	private void OnGUI()
	{
		base.OnGUI();
	}

	private void OnDisable()
	{
		base.OnDisable();
	}
	
	private void OnDestroy()
	{
		base.OnDestroy();
	}
}
