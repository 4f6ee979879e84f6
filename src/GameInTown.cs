/*
 * Runs the in-town game scene on top of GameBase. Half a second after InitScene it builds the
 * rounds and starts one. Each round takes the easy, hard or explore data set, shuffles its six
 * buildings together with their answers, and hands that data to the scroller and the item UI. When
 * the round-end VO finishes, the item UI is hidden and the black box shown. InitEndRound, reached
 * through handleBlackBoxShowCompleteInTown, resets the town and moves easy to hard to explore,
 * where explore repeats. Explore rounds also drive a keep-playing pop-up that either continues or
 * leaves the scene, and debugger buttons reuse the same end-of-round path.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class GameInTown : GameBase
{
    string[] easyKeys;
    string[] hardKeys;

	/// <summary>
	/// Data set for the running round. InitNewRound reassigns it from
	/// InTownLevelData.inTownDictionary by difficulty key and fills its building and answer arrays
	/// for that round.
	/// </summary>
	public InTownData currentInTownData;
	public InTownScroller townScroller;
    public InTownItemUI itemUI;
    public InTownBird bird;

    bool beenAskedToKeepPlaying = false;
    /// <summary>
    /// Explore signs not yet handed out. InTownBuilding.randomSignName_Explore reads a copy of this
    /// list, then removes the sign it chose from this list, and resetExploreSignList refills it.
    /// </summary>
    [HideInInspector]
    public List<string> exploreSignList;

    /// <summary>
    /// Counts rounds since the last keep-playing prompt. Starting at 3 lets the prompt appear
    /// early; it is reset when the prompt shows and grows after each explore round without it.
    /// </summary>
    int numRoundsWithoutKeepPlayingPopUp = 3;

    //======================================================
    // HELPERS
    //======================================================
    public void resetExploreSignList()
    {
        // Builds a new list rather than clearing the old one, then adds the same six signs as the
        // explore sign array in InitNewRound, so each explore building has one entry to draw from.
        exploreSignList = new List<string>();

        exploreSignList.Add("in_town_sign_bus_stop");
        exploreSignList.Add("in_town_sign_ice_cream");
        exploreSignList.Add("in_town_sign_bank");
        exploreSignList.Add("in_town_sign_fire_station");
        exploreSignList.Add("in_town_sign_school");
        exploreSignList.Add("in_town_sign_gas_station");
    }

    /// <summary>
    /// Maps a building GameObject name to its sign name and removes that sign from the given list.
    /// For example, "FireStation" removes "in_town_sign_fire_station". List.Remove drops only the
    /// first match and does nothing if the sign is absent, and an unlisted building name removes
    /// nothing.
    /// </summary>
    public void removeFromSignList(List<string> signList, string buildingName)
    {
        if (buildingName == "GroceryStore")
        {
            signList.Remove("in_town_sign_groceries");
        }
        if (buildingName == "Library")
        {
            signList.Remove("in_town_sign_library");
        }
        if (buildingName == "ToyStore")
        {
            signList.Remove("in_town_sign_toy_store");
        }
        if (buildingName == "Hospital")
        {
            signList.Remove("in_town_sign_hospital");
        }
        if (buildingName == "BusStop")
        {
            signList.Remove("in_town_sign_bus_stop");
        }
        if (buildingName == "IceCreamTruck")
        {
            signList.Remove("in_town_sign_ice_cream");
        }
        if (buildingName == "PostOffice")
        {
            signList.Remove("in_town_sign_post_office");
        }
        if (buildingName == "Bank")
        {
            signList.Remove("in_town_sign_bank");
        }
        if (buildingName == "Laundromat")
        {
            signList.Remove("in_town_sign_laundromat");
        }
        if (buildingName == "FireStation")
        {
            signList.Remove("in_town_sign_fire_station");
        }
        if (buildingName == "School")
        {
            signList.Remove("in_town_sign_school");
        }
        if (buildingName == "GasStation")
        {
            signList.Remove("in_town_sign_gas_station");
        }
    }

    //======================================================
    // INIT
    //======================================================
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
        // The scene index is set before base.Start runs; InitScene then sets the VO names and
        // schedules the round start.
        PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_IN_TOWN;
		base.Start();
		
		InitScene();
	}

	public override void InitScene()
	{
		base.InitScene();

		// VO name prefixes. PlayHelpVO appends PMGameData.CURRENT_LANGAUGE to them, and because
		// the freeplay prefix is empty, help plays nothing at difficulty 4.
		introVOEasy = "in_town_384_";
        introVOHard = "in_town_393_";
        introVOExplore = "in_town_401_";
        introVOFreeplay = "";
        
		//Used to call PlayInactiveVO
		inactiveVONameEasy = "";
		inactiveVONameHard = "";
		inactiveVONameExplore = "";
		inactiveVONameFreeplay = "";
		
		//Used for controlling BlackBox
		blackBox.currentScene = this.gameObject;

        // Invoke finds delayedStart by its name string, so renaming that method stops the game
        // from starting its first round.
        Invoke("delayedStart", 0.5f);
	}

    void delayedStart()
    {
        // The order matters: CreateRounds runs InTownLevelData.createRounds before InitNewRound
        // reads InTownLevelData.inTownDictionary.
        AddListeners();

        CreateRounds();

		InitNewRound();
    }
	
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
	}
	
	public override void BlackBoxShowComplete()
	{
        base.BlackBoxShowComplete();
        // Every completed show that reaches this override leaves the scene through LoadNextScene.
        // Ending a round goes through handleBlackBoxShowCompleteInTown instead.
        LoadNextScene();
    }

    public void handleBlackBoxHideCompleteInTown()
    {
        // Opens play for the round that InitNewRound has just set up, by showing the item UI and
        // starting the town scroller.
        itemUI.showUI();
        townScroller.startScrolling();
    }

	public void handleBlackBoxShowCompleteInTown()
	{
            InitEndRound();
	}
	
	public override void CreateRounds()
	{
        base.CreateRounds();
        // The town's round data are created after the base rounds. The wrong-answer VO and the
        // debugger panels are then set up from this method.
        InTownLevelData.createRounds();

        setCorrectWrongAnswerVO();

        SetDebugProblemSetText();
        SetupDebugVariableBtns();
	}

    public override void SetDebugGameInfoText()
    {
        base.SetDebugGameInfoText();

        // Reads currentInTownData, so it has to run after InitNewRound has assigned it, which is
        // why InitNewRound calls it last.
        debugger.setGameInfoText("IN TOWN", currentDifficulty, currentRound, currentInTownData.DEBUG_BTN_NAME, numCorrectRounds);
    }

    public override void SetupDebugVariableBtns()
    {
        base.SetupDebugVariableBtns();
    }

    public override void SetDebugProblemSetText()
    {
        base.SetDebugProblemSetText();

        debugger.setDifficultyBtns(true, true, true, false);

        // Only two problem sets get titles; sets 3 and 4 are given empty text.
        debugger.setProblemSetTitles("EASY", "HARD", string.Empty, string.Empty);
        debugger.setProblemSetText(3, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public override void HandleDebugEvent(PMRadioBtn radioBtn)
    {
        base.HandleDebugEvent(radioBtn);

        // The two variable radio buttons do nothing further here. Any other button picks a round:
        // it stores the button's difficulty and round, sets loadRoundFromDebugger and shows the
        // black box, and InitEndRound then starts that round instead of advancing.
        if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
        {
            loadRoundFromDebugger = true;

            currentDifficulty = radioBtn.btnDifficulty;
            currentRound = radioBtn.roundNum;

            itemUI.hideUI();
            blackBox.showInTown();
        }
    }

	public override void InitEndRound()
	{
        base.InitEndRound();

        //Reset variables
        townScroller.resetAllBuildings();
        itemUI.reset();

		//Debug New Round
		if (loadRoundFromDebugger)
		{
			// A debugger jump starts the chosen difficulty as it is, clears the flag only after
			// InitNewRound has run, and returns before the normal advance.
			InitNewRound();
			loadRoundFromDebugger = false;
			
			//Return out of function so code below doesn't execute
			return;
		}
		 
		//Go to next level
		switch(currentDifficulty)
		{
			// Easy moves to hard, hard moves to explore, and explore repeats itself. Any other
			// difficulty value starts no new round.
			case 1: currentDifficulty = 2; InitNewRound(); break;
			case 2: currentDifficulty = 3; InitNewRound(); break;
			case 3: InitNewRound(); break;
		}
	}
	
	public override void InitNewRound()
	{
        base.InitNewRound();

        // These start as empty arrays. If currentDifficulty is outside 1 to 3, no case runs and
        // currentInTownData keeps its previous value.
        int[] buildingNum = new int[0];
        string[] buildings = new string[0];
        string[] signs = new string[0];

		switch(currentDifficulty)
		{
            case 1:
                {
                    currentInTownData = InTownLevelData.inTownDictionary["easy"];

                    // Both buildings and signs are read through the same shuffled indexes, which
                    // keeps each building paired with its answer. For example, if the shuffle puts
                    // 2 first, EASY_BUILDINGS[0] is "Hospital" and EASY_ANSWERS[0] is
                    // "in_town_sign_hospital".
                    buildingNum = new int[] { 0, 1, 2, 3, 4, 5 };
                    ZUtils.ShuffleInt(buildingNum);

                    buildings = new string[] { "GroceryStore", "PostOffice", "Hospital", "Bank", "Library", "ToyStore" };
                    signs = new string[] { "in_town_sign_groceries", "in_town_sign_post_office", "in_town_sign_hospital", "in_town_sign_bank", "in_town_sign_library", "in_town_sign_toy_store" };

                    currentInTownData.EASY_BUILDINGS = new string[6];
                    currentInTownData.EASY_ANSWERS = new string[6];

                    for (int i = 0; i < 6; i++)
                    {
                        currentInTownData.EASY_BUILDINGS[i] = buildings[buildingNum[i]];
                        currentInTownData.EASY_ANSWERS[i] = signs[buildingNum[i]];
                    }
                }
                break;

            case 2:
                {
                    currentInTownData = InTownLevelData.inTownDictionary["hard"];

                    buildingNum = new int[] { 0, 1, 2, 3, 4, 5 };
                    ZUtils.ShuffleInt(buildingNum);

                    buildings = new string[] { "GasStation", "BusStop", "FireStation", "Laundromat", "IceCreamTruck", "School" };
                    // In hard rounds the answers are letter sprites rather than signs, so
                    // GasStation pairs with in_town_letter_g and BusStop with in_town_letter_b.
                    signs = new string[] { "in_town_letter_g", "in_town_letter_b", "in_town_letter_f", "in_town_letter_l", "in_town_letter_i", "in_town_letter_s" };

                    currentInTownData.HARD_BUILDINGS = new string[6];
                    currentInTownData.HARD_ANSWERS = new string[6];

                    for (int i = 0; i < 6; i++)
                    {
                        currentInTownData.HARD_BUILDINGS[i] = buildings[buildingNum[i]];
                        currentInTownData.HARD_ANSWERS[i] = signs[buildingNum[i]];
                    }
                }
                break;

            case 3:
                {
                    currentInTownData = InTownLevelData.inTownDictionary["explore"];

                    buildingNum = new int[] { 0, 1, 2, 3, 4, 5 };
                    ZUtils.ShuffleInt(buildingNum);

                    // These are the same six buildings and signs that resetExploreSignList places
                    // in exploreSignList.
                    buildings = new string[] { "BusStop", "IceCreamTruck", "Bank", "FireStation", "School", "GasStation" };
                    signs = new string[] { "in_town_sign_bus_stop", "in_town_sign_ice_cream", "in_town_sign_bank", "in_town_sign_fire_station", "in_town_sign_school", "in_town_sign_gas_station" };

                    currentInTownData.EXPLORE_BUILDINGS = new string[6];
                    currentInTownData.EXPLORE_ANSWERS = new string[6];

                    for (int i = 0; i < 6; i++)
                    {
                        currentInTownData.EXPLORE_BUILDINGS[i] = buildings[buildingNum[i]];
                        currentInTownData.EXPLORE_ANSWERS[i] = signs[buildingNum[i]];
                    }
                }
                break;       
		}

        //Set up town
        townScroller.initNewRound(currentInTownData);
        itemUI.initNewRound(currentInTownData);
        
        blackBox.hideInTown();

		PlayDifficultyIntroVO();

		SetDebugGameInfoText();
	}
	
	public override void LoadNextScene()
	{
		base.LoadNextScene();
	}

    //======================================================
    // EVENT LISTENERS
    //======================================================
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

    //======================================================
    // POP UPS
    //======================================================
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
                    // Keep playing: scrolling was stopped when RoundEndVOComplete opened the
                    // pop-up, so it is turned back on here, and the black box is shown as after
                    // any other explore round.
                    townScroller.canScroll = true;
                    blackBox.showInTown();
				break;
				
			case "NoBtn":
                    // Leave: the listeners are removed and blackBox.show is used instead of
                    // showInTown. The BlackBoxShowComplete override in this class calls
                    // LoadNextScene.
                    RemoveListeners();

                    blackBox.show();
				break;
		}
	}

    //======================================================
    // VOICE OVERS
    //======================================================
	public override void LoadGameVO()
	{
		base.LoadGameVO();
	}
	
	public override void UnloadGameVO()
	{
		base.UnloadGameVO();
	}

    void setCorrectWrongAnswerVO()
    {
        // Installs a single wrong-answer VO prefix and sets its counter to 0. CreateRounds calls
        // this once.
        negativeVOIsRoundSpecific = true;
        negativeVOArrayCounter = 0;
        negativeVOArray = new string[] { "in_town_392_" };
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
		// Replays the current difficulty's intro prompt as help, built from the prefix plus the
		// language. DifficultyIntroVOComplete replaces introVOEasy, so after the first easy intro,
		// help plays that second prompt. Both timers are reset afterwards.
		base.PlayHelpVO();
		
		//Get current voName
		string voName = "";
		
		if(currentDifficulty == 1)
		{
			voName = introVOEasy;
		}
		if(currentDifficulty == 2)
		{
			voName = introVOHard;
		}
        if (currentDifficulty == 3)
        {
            voName = introVOExplore;
        }
		if(currentDifficulty == 4)
		{
			voName = introVOFreeplay;
		}
		
		if(voName != "")
		{
			SoundManager.PlayVoiceOver(voName + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
		}
		
		//Reset time after playing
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
		
		// The round intro is given an empty name. In easy, a follow-up prompt then plays and stays
		// stored in introVOEasy until InitScene sets the first prompt again.
		PlayRoundIntroVO(string.Empty);

        if (currentDifficulty == 1)
        {
            introVOEasy = "in_town_385_";
            SoundManager.PlayVoiceOver(introVOEasy + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID());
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
        // The inactive timer is switched off and reset before the round-end VO, so no idle help is
        // started from this round's timer while the round is ending.
        runInactiveTimer = false;
        ResetInactiveTimer();

		base.PlayRoundEndVO(VOName, roundEndDelay);
	}
	
	public override void RoundEndVOComplete()
	{ 
		base.RoundEndVOComplete();

        // Input is closed and the item UI hidden before either next step, whether that is the
        // pop-up or the black box.
        itemUI.removeListeners();
        itemUI.hideUI();

        if (currentDifficulty == 3)
        {
            // Worked example: if the constant is 5, the check needs a count of 4. The starting
            // count of 3 lets the second explore round show the pop-up. After the reset to 0, four
            // rounds raise the count to 4 and the fifth round shows the pop-up.
            if (numRoundsWithoutKeepPlayingPopUp >= PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP - 1)
            {
                CreatePopUp("pop_up_type_in_town_keep_playing");
                numRoundsWithoutKeepPlayingPopUp = 0;
                // Scrolling stays off while the pop-up is open; YesBtn turns it back on.
                townScroller.canScroll = false;
            }
            else
            {
                numRoundsWithoutKeepPlayingPopUp++;
                blackBox.showInTown();
            }
        }
        else
        {
            blackBox.showInTown();
        }
    }
	
	public override void ResetInactiveTimer()
	{
		base.ResetInactiveTimer();
	}
	
	public override void InactiveTimerComplete()
	{
		base.InactiveTimerComplete();
		
		// The timer is reset here and then again inside PlayHelpVO after the help VO starts.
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
	
	//White Ring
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

    //======================================================
    // PAUSE GAME
    //======================================================
    public override void PauseGame()
    {
        base.PauseGame();


    }
	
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
}
