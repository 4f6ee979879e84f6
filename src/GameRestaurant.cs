/*
 * Runs the restaurant game on top of GameBase. Start calls InitScene, which sets the intro
 * voice-over prefixes and hides the black box; the hide callback adds listeners, builds shuffled
 * easy, hard and explore key lists and starts the first round. Each round picks a RestaurantData
 * and hands it to the table, and the round-end voice-over leads to InitEndRound, which scores the
 * round and picks what comes next. Six easy or hard rounds share one counter, then explore rounds
 * cycle through a shuffled order until the keep-playing pop-up, whose No button shows the black
 * box and so loads the next scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameRestaurant : GameBase
{
	public RestaurantTable table;
	
	/// <summary>
	/// Dictionary keys copied and shuffled in CreateRounds; easy and hard rounds index these by
	/// currentRound, so round order is random but stays fixed until CreateRounds runs again.
	/// </summary>
	private string[] easyKeys;
	private string[] hardKeys;
	private string[] exploreKeys;
	
	/// <summary>
	/// Shuffled positions into exploreKeys; exploreRoundsArrayCount is the next position to play,
	/// and once it reaches the key count the array is rebuilt, so every explore entry is played
	/// once before any repeats.
	/// </summary>
	private int[] exploreRoundsArray;
	private int exploreRoundsArrayCount;
	
	public RestaurantData currentRestaurantData;
	/// <summary>
	/// Center animal of the previous explore round, so two explore rounds in a row never show the
	/// same animal; empty until the first one.
	/// </summary>
	private string lastRandomAnimal = string.Empty;
	
	public RestaurantFood currentlyGrabbedItem;
	
	public GameRestaurant() : base()
	{
		
	}
	
	//////////////////////////////////////////////////
	// INIT
	//////////////////////////////////////////////////
	
	private void Awake()
	{
		base.Awake();
	}
	
	private void OnEnable()
	{
		base.OnEnable();
	}
	
	// Use this for initialization
	private void Start () 
	{
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_RESTAURANT;
		
		base.Start();
		
		this.InitScene();
	}
	
	public override void InitScene()
	{
		base.InitScene();
		
		this.introVOEasy = "restaurant_32_";
		this.introVOHard = "restaurant_45_";
		this.introVOExplore = "restaurant_60_";
		this.introVOFreeplay = string.Empty;
		
		this.inactiveVONameEasy = string.Empty;
		this.inactiveVONameHard = string.Empty;
		this.inactiveVONameExplore = string.Empty;
		this.inactiveVONameFreeplay = string.Empty;
		
		// The table is cleared here so nothing from a previous round shows while the black box
		// hides.
		this.blackBox.currentScene = this.gameObject;
		this.blackBox.hide();
		
		this.table.reset();
	}
	
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		
		this.AddListeners();
		
		// Keys must exist before InitNewRound, which indexes easyKeys with currentRound.
		this.CreateRounds();
		this.InitNewRound();
	}
	
	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		
		// The keep-playing pop-up's No button shows the black box, so that path ends here with the
		// scene change.
		this.LoadNextScene();
	}
	
	//////////////////////////////////////////////////
	// GAME
	//////////////////////////////////////////////////
	
	public override void CreateRounds()
	{
		base.CreateRounds();
		
		// Fills the static dictionaries read below; each key array is then shuffled so round order
		// differs per play.
		RestaurantLevelData.createRounds();
		
		List<string> list1 = new List<string>(RestaurantLevelData.restaurantDictionaryEasy.Keys);
		this.easyKeys = list1.ToArray();
		ZUtils.ShuffleString(this.easyKeys);
		
		List<string> list2 = new List<string>(RestaurantLevelData.restaurantDictionaryHard.Keys);
		this.hardKeys = list2.ToArray();
		ZUtils.ShuffleString(this.hardKeys);
		
		List<string> list3 = new List<string>(RestaurantLevelData.restaurantDictionaryExplore.Keys);
		this.exploreKeys = list3.ToArray();
		ZUtils.ShuffleString(this.exploreKeys);
		
		this.SetDebugProblemSetText();
		this.SetupDebugVariableBtns();
	}
	
	public override void SetDebugGameInfoText()
	{
		base.SetDebugGameInfoText();
		
		// Reads currentRestaurantData, so it only works once InitNewRound has set it, which is
		// where it is called.
		this.debugger.setGameInfoText("RESTAURANT", this.currentDifficulty, this.currentRound, this.currentRestaurantData.DEBUG_BTN_NAME, this.numCorrectRounds);
	}
	
	public override void SetupDebugVariableBtns()
	{
		base.SetupDebugVariableBtns();
	}
	
	public override void SetDebugProblemSetText()
	{
		base.SetDebugProblemSetText();
		
		this.debugger.setDifficultyBtns(true, true, true, false);
		
		this.debugger.setProblemSetTitles("EASY", "HARD", string.Empty, string.Empty);
		
		// Expects at least six easy and six hard entries, since names at indexes 0 to 5 are passed
		// for each set.
		string[] temp = new string[this.easyKeys.Length];
		for(int i=0; i<this.easyKeys.Length; ++i)
		{
			RestaurantData data = RestaurantLevelData.restaurantDictionaryEasy[this.easyKeys[i]];
			temp[i] = data.DEBUG_BTN_NAME;
		}
		this.debugger.setProblemSetText(1, temp[0], temp[1], temp[2], temp[3], temp[4], temp[5]);
		
		temp = new string[this.hardKeys.Length];
		for(int i=0; i<this.hardKeys.Length; ++i)
		{
			RestaurantData data = RestaurantLevelData.restaurantDictionaryHard[this.hardKeys[i]];
			temp[i] = data.DEBUG_BTN_NAME;
		}
		this.debugger.setProblemSetText(2, temp[0], temp[1], temp[2], temp[3], temp[4], temp[5]);
		
		this.debugger.setProblemSetText(3, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		this.debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	
	public override void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);
	}
	
	public override void InitEndRound()
	{
		base.InitEndRound();
		
		// Cleared before either branch so the next round or the pop-up starts on an empty table.
		this.table.reset();
		
		// A round chosen from the debugger is set up through InitNewRound without changing the
		// round count or streak.
		if(this.loadRoundFromDebugger)
		{
			this.InitNewRound();
		}
		else
		{
			this.currentRound ++;
			
			switch(this.currentDifficulty)
			{
			case 1:
			case 2:
				// correct/incorrect
				if(this.userAnsweredWrong)
				{
					// Any wrong answer resets the streak, so the player drops back to easy until
					// enough rounds in a row are right.
					this.numCorrectRounds = 0;
				}
				else
				{
					this.numCorrectRounds ++;
				}
				
				// set the current difficutly
				if(this.numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
				{
					this.currentDifficulty = 1;
				}
				else
				{
					this.currentDifficulty = 2;
				}
				
				// move on to explore rounds when the problem sets are done
				if(this.currentRound < 6)
				{
					this.InitNewRound();
				}
				else
				{
					this.currentRound = 0;
					this.currentDifficulty = 3;
					this.InitNewRound();
				}
				break;
			case 3:
				// Moves to the next shuffled explore entry; InitNewRound rebuilds the order once
				// all have been used.
				this.exploreRoundsArrayCount ++;
				// currentRound is reused here to count explore rounds for the pop-up; on that
				// branch the next round waits for the pop-up's Yes button.
				if(this.currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
				{
					this.currentRound = 0;
					this.CreatePopUp("pop_up_type_restaurant_keep_playing");
				}
				else
				{
					this.InitNewRound();
				}
				break;
			}
		}
	}
	
	private void createNewExploreRoundsArray()
	{
		// Builds 0..n-1 for n explore entries and shuffles it, giving a fresh play order; these
		// positions map into exploreKeys, which is itself already shuffled.
		this.exploreRoundsArrayCount = 0;
		this.exploreRoundsArray = new int[RestaurantLevelData.restaurantDictionaryExplore.Count];
		for (int i=0; i<this.exploreRoundsArray.Length; ++i)
		{
			this.exploreRoundsArray[i] = i;
		}
		ZUtils.ShuffleInt(this.exploreRoundsArray);
	}
	
	public string getRandomAnimal()
	{
		// random animal
		List<string> list1 = new List<string>(RestaurantLevelData.restaurantDictionary.Keys);
		string[] temp = list1.ToArray();
		// Random.Range with ints excludes the upper bound, so any key of the full dictionary can
		// be picked; the entry's center animal (index 1) is returned.
		int rand = Random.Range(0, temp.Length);
		string key = temp[rand];
		string animalText = RestaurantLevelData.restaurantDictionary[key].ROUND_ANIMALS[1];
		
		print("RANDOM ANIMAL: " + animalText);
		
		return animalText;
	}
	
	public override void InitNewRound()
	{
		base.InitNewRound();
		
		switch(this.currentDifficulty)
		{
		case 1:
			// Easy and hard use the stored entry directly, so a food shuffle below reorders that
			// entry's own array.
			this.currentRestaurantData = RestaurantLevelData.restaurantDictionaryEasy[this.easyKeys[this.currentRound]];
			break;
		case 2:
			this.currentRestaurantData = RestaurantLevelData.restaurantDictionaryHard[this.hardKeys[this.currentRound]];
			break;
		case 3:
			// Created on the first explore round, and recreated after every entry in the current
			// order has been played.
			if(this.exploreRoundsArray == null)
			{
				this.createNewExploreRoundsArray();
			}
			else if(this.exploreRoundsArrayCount >= this.exploreKeys.Length)
			{
				this.createNewExploreRoundsArray();
			}
			
			// Explore rounds build a new RestaurantData from the chosen entry, cloning its arrays
			// so the food shuffle below leaves the stored entry unchanged, and put a random animal
			// in the center seat.
			this.currentRestaurantData = new RestaurantData();
			this.currentRestaurantData.NAME = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].NAME;
			this.currentRestaurantData.DEBUG_BTN_NAME = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].DEBUG_BTN_NAME;
			this.currentRestaurantData.DIFFICULTY = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].DIFFICULTY;
			this.currentRestaurantData.CAN_SHUFFLE_FOOD = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].CAN_SHUFFLE_FOOD;
			string randAnimal = this.getRandomAnimal();
			// Re-rolls until the animal differs from the previous explore round's.
			while(randAnimal == this.lastRandomAnimal)
			{
				print("WHILE");
				randAnimal = this.getRandomAnimal();
			}
			this.lastRandomAnimal = randAnimal;
			// Only the center seat gets an animal and a plate; chairs skip the "none" seats.
			this.currentRestaurantData.ROUND_ANIMALS = new string[3] { "none", randAnimal, "none" };
			
			this.currentRestaurantData.ROUND_PLATES = new bool[3]{false, true, false};
			this.currentRestaurantData.ROUND_FOODS = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].ROUND_FOODS.Clone() as string[];
			this.currentRestaurantData.ANSWER_FOOD_EN = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].ANSWER_FOOD_EN.Clone() as string[];
			this.currentRestaurantData.ANSWER_FOOD_ES = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].ANSWER_FOOD_ES.Clone() as string[];
			this.currentRestaurantData.ROUND_START_VO = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].ROUND_START_VO;
			this.currentRestaurantData.ROUND_END_VO = RestaurantLevelData.restaurantDictionaryExplore[this.exploreKeys[this.exploreRoundsArray[this.exploreRoundsArrayCount]]].ROUND_END_VO;
			break;
		}
		
		if(this.currentRestaurantData.CAN_SHUFFLE_FOOD)
		{
			ZUtils.ShuffleString(this.currentRestaurantData.ROUND_FOODS);
		}
		
		// The table receives the final data, with foods already shuffled, before the negative
		// voice-overs are chosen and the intro plays.
		this.table.initNewRound(this.currentRestaurantData);
		
		this.setCorrectWrongAnswerVO();
		
		// VO
		this.loadRoundFromDebugger = false;
		// The flag is cleared first so the next InitEndRound advances the round normally.
		this.PlayDifficultyIntroVO();
	
		// debug
		this.SetDebugGameInfoText();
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
		
		switch(btnName)
		{
		case "YesBtn":
			// Yes continues explore; currentRound was already set to 0 when the pop-up opened.
			this.InitNewRound();
			break;
		case "NoBtn":
			// No removes input handling and shows the black box, whose completion loads the next
			// scene.
			this.RemoveListeners();
			this.blackBox.show();
			break;
		}
	}
	
	//////////////////////////////////////////////////
	// VO
	//////////////////////////////////////////////////
	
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
		// The easy_5 round uses only this one clip, whatever the difficulty.
		if(this.currentRestaurantData.NAME == "easy_5")
		{
			this.negativeVOIsRoundSpecific = true;
			this.negativeVOArrayCounter = 0;
			this.negativeVOArray = new string[1] {"restaurant_73_"};
			ZUtils.ShuffleString(this.negativeVOArray);
			return;
		}
		
		// Each difficulty sets a fresh, shuffled list of round-specific negative clip prefixes
		// with the counter at 0; easy and hard each add one clip of their own to the shared one.
		switch(this.currentDifficulty)
		{
		case 1:
			this.negativeVOIsRoundSpecific = true;
			this.negativeVOArrayCounter = 0;
			this.negativeVOArray = new string[2] {"restaurant_58_", "restaurant_73_"};
			ZUtils.ShuffleString(this.negativeVOArray);
			break;
		case 2:
			this.negativeVOIsRoundSpecific = true;
			this.negativeVOArrayCounter = 0;
			this.negativeVOArray = new string[2] {"restaurant_59_", "restaurant_73_"};
			ZUtils.ShuffleString(this.negativeVOArray);
			break;
		case 3:
			this.negativeVOIsRoundSpecific = true;
			this.negativeVOArrayCounter = 0;
			this.negativeVOArray = new string[1] {"restaurant_73_"};
			ZUtils.ShuffleString(this.negativeVOArray);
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
	
	public override void PlayHelpVO()
	{
		base.PlayHelpVO();
		
		// Replays the round's start voice-over with the language suffix appended, if the round has
		// one.
		if(this.currentRestaurantData.ROUND_START_VO != string.Empty)
		{
			SoundManager.PlayVoiceOver(this.currentRestaurantData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, this.GetCurrentSoundManagerID(), 0.0f, false, false);
		}
		
		this.ignoreIntroStartVO = true;
		
		this.ResetWhiteRingTimer();
		this.ResetInactiveTimer();
	}
	
	public override void PlayDifficultyIntroVO()
	{
		base.PlayDifficultyIntroVO();
	}
	
	public override void DifficultyIntroVOComplete()
	{
		base.DifficultyIntroVOComplete();
		
		// The round intro follows the difficulty intro, using the data set in InitNewRound.
		this.PlayRoundIntroVO(this.currentRestaurantData.ROUND_START_VO);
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
		// fix inactive VO, basically don't play
		this.runInactiveTimer = false;
		this.ResetInactiveTimer();
		
		base.PlayRoundEndVO(VOName, roundEndDelay);
	}
	
	public override void RoundEndVOComplete()
	{
		base.RoundEndVOComplete();
		
		// The end of the round's closing voice-over is what moves the game on.
		this.InitEndRound();
	}
	
	public override void ResetInactiveTimer()
	{
		base.ResetInactiveTimer();
	}
	
	public override void InactiveTimerComplete()
	{
		base.InactiveTimerComplete();
		
		// Idle help replays the round's start voice-over through PlayHelpVO.
		this.PlayHelpVO();
		this.ResetInactiveTimer();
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
	
	//////////////////////////////////////////////////
	// MISC
	//////////////////////////////////////////////////
	
	public override void PauseGame()
	{
		base.PauseGame();
	}
	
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
