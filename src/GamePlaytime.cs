/*
 * Runs a sorting scene in which dropped items are checked against the left or right bin of the
 * current round, across easy, hard and explore difficulties. Start sets the scene index and calls
 * InitScene, which sets the intro VO names and hides the black box. BlackBoxHideComplete then adds
 * listeners, builds shuffled key arrays from the four PlaytimeLevelData dictionaries and opens the
 * first round. Each round looks up a PlaytimeData by difficulty and currentRound, passes it to
 * roundsContainer and plays its intro VO. When the round-end VO completes, InitEndRound picks the
 * next difficulty and round, and showing the black box again leads to LoadNextScene.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GamePlaytime : GameBase
{
    // Difficulty Arrays
    private string[] easyKeys;
    private string[] hardKeys;
    private string[] exploreKeys1;
    private string[] exploreKeys2;
    
    /// <summary>
    /// Chooses which explore set (1 or 2) explore rounds draw from; changeExplorerIndex flips it.
    /// </summary>
    private int explorerIndex = 1;
    
    public PlaytimeData currentPlaytimeData;
    public PlaytimeRoundsContainer roundsContainer;

    public PlaytimeBinItem currentlyGrabbedItem;
           
    //
    // INIT
    //
    void Awake()
    {
        // USE ANY AWAKE FUNCTIONS IN BASE CLASS
        base.Awake();
    }

    // Use this for initialization
    void OnEnable()
    {
        // USE ANY ONENABLE FUNCTIONS IN BASE CLASS
        base.OnEnable();
    }

    // Use this for initialization
    void Start()
    {
        // USE ANY START FUNCTIONS IN BASE CLASS
        PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_PLAY_TIME;
        base.Start();

        // Round setup is not done here; it waits for BlackBoxHideComplete, after the black box
        // hide.
        InitScene();
    }
    
    //
    // SCENE START
    //
    public override void InitScene()
    {
        base.InitScene();

        // PLAYTIME Intro VO
        introVOEasy = "playtime_277_";
        introVOHard = "playtime_289_";
        introVOExplore = "playtime_299_";
        // The Freeplay intro VO is left empty.
        introVOFreeplay = string.Empty;

        // PLAYTIME Inactive VO
        inactiveVONameEasy = string.Empty;
        inactiveVONameHard = string.Empty;
        inactiveVONameExplore = string.Empty;
        inactiveVONameFreeplay = string.Empty;

        // INIT BLACK BOX
        blackBox.currentScene = gameObject;
        blackBox.hide();
    }
    
    public override void BlackBoxHideComplete()
    {
        base.BlackBoxHideComplete();
        
        // The order matters: CreateRounds must fill the key arrays before InitNewRound indexes
        // them with currentRound.
        AddListeners();

        CreateRounds();
        
        InitNewRound();
    }

    public override void BlackBoxShowComplete()
    {
        base.BlackBoxShowComplete();
        
        // Reached once the black box has been shown, for example after the NoBtn choice in
        // HandlePopUpBtn.
        LoadNextScene();
    }
    
    //
    // ROUNDS / DIFFICULTIES
    //
    public override void CreateRounds()
    {
        base.CreateRounds();

        // Fills the static dictionaries that are read just below, so it must run before their keys
        // are copied.
        PlaytimeLevelData.createRounds();

        // Easy
        List<string> tmpEasyKeys = new List<string>(PlaytimeLevelData.playtimeDictionaryEasy.Keys);
        easyKeys = new string[tmpEasyKeys.Count];
        for (int i = 0; i < tmpEasyKeys.Count; i++)
        {
            easyKeys[i] = tmpEasyKeys[i];
        }
        ZUtils.ShuffleString(easyKeys);
        
        // Hard
        List<string> tmpHardKeys = new List<string>(PlaytimeLevelData.playtimeDictionaryHard.Keys);
        hardKeys = new string[tmpHardKeys.Count];
        for (int i = 0; i < tmpHardKeys.Count; i++)
        {
            hardKeys[i] = tmpHardKeys[i];
        }
        ZUtils.ShuffleString(hardKeys);
        
        // Explore
        List<string> tmpExploreKeys1 = new List<string>(PlaytimeLevelData.playtimeDictionaryExplore1.Keys);
        exploreKeys1 = new string[tmpExploreKeys1.Count];
        for (int i = 0; i < tmpExploreKeys1.Count; i++)
        {
            exploreKeys1[i] = tmpExploreKeys1[i];
        }
        ZUtils.ShuffleString(exploreKeys1);
        
        List<string> tmpExploreKeys2 = new List<string>(PlaytimeLevelData.playtimeDictionaryExplore2.Keys);
        exploreKeys2 = new string[tmpExploreKeys2.Count];
        for (int i = 0; i < tmpExploreKeys2.Count; i++)
        {
            exploreKeys2[i] = tmpExploreKeys2[i];
        }
        ZUtils.ShuffleString(exploreKeys2);

        // Runs after shuffling, so the debug labels follow the shuffled round order.
        SetDebugProblemSetText();
        SetupDebugVariableBtns();
    }

    //
    // DEBUGGING
    //
    public override void SetDebugGameInfoText()
    {
        base.SetDebugGameInfoText();
        
        // Reads currentPlaytimeData, so it is only called at the end of InitNewRound, once that
        // field is set.
        debugger.setGameInfoText("PLAYTIME", currentDifficulty, currentRound, currentPlaytimeData.DEBUG_BTN_NAME, numCorrectRounds);
    }
    
    public override void SetupDebugVariableBtns()
    {
        base.SetupDebugVariableBtns();
    }

    public override void SetDebugProblemSetText()
    {
        base.SetDebugProblemSetText();

        // Only the first three difficulty buttons are shown (easy, hard, explore).
        debugger.setDifficultyBtns(true, true, true, false);

        debugger.setProblemSetTitles("EASY", "HARD", "EXPLORE", string.Empty);

        // Reads indices 0 to 5 below, so easyKeys and hardKeys must each hold at least six keys or
        // indexing throws.
        string[] tmpStrings = new string[easyKeys.Length];
        for (int i = 0; i < easyKeys.Length; i++)
        {
            PlaytimeData tmpData = PlaytimeLevelData.playtimeDictionaryEasy[easyKeys[i]];
            tmpStrings[i] = tmpData.DEBUG_BTN_NAME;
        }
        debugger.setProblemSetText(1, tmpStrings[0], tmpStrings[1], tmpStrings[2], tmpStrings[3], tmpStrings[4], tmpStrings[5]);

        tmpStrings = new string[hardKeys.Length];
        for (int i = 0; i < hardKeys.Length; i++)
        {
            PlaytimeData tmpData = PlaytimeLevelData.playtimeDictionaryHard[hardKeys[i]];
            tmpStrings[i] = tmpData.DEBUG_BTN_NAME;
        }
        debugger.setProblemSetText(2, tmpStrings[0], tmpStrings[1], tmpStrings[2], tmpStrings[3], tmpStrings[4], tmpStrings[5]);

        tmpStrings = new string[exploreKeys1.Length];
        for (int i = 0; i < exploreKeys1.Length; i++)
        {
            PlaytimeData tmpData = PlaytimeLevelData.playtimeDictionaryExplore1[exploreKeys1[i]];
            tmpStrings[i] = tmpData.DEBUG_BTN_NAME;
        }
        // The explore problem-set slots 3 and 4 are left blank.
        debugger.setProblemSetText(3, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }
    
    public override void HandleDebugEvent(PMRadioBtn radioBtn)
    {
        base.HandleDebugEvent(radioBtn);

        // The two variable radio buttons do not jump to a round. Any other button carries a
        // difficulty and a round number to load directly.
        if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
        {
            // Tells InitEndRound to reload the chosen round rather than advance and rescore.
            loadRoundFromDebugger = true;

            currentDifficulty = radioBtn.btnDifficulty;
            currentRound = radioBtn.roundNum;

            InitEndRound();
        }
    }
    
    public void changeExplorerIndex()
    {
        // Toggles between the two explore sets and restarts at round 0. For example, 1 becomes 2
        // and 2 becomes 1.
        if (explorerIndex == 1)
        {
            explorerIndex = 2;
        }
        else
        {
            explorerIndex = 1;
        }

        currentRound = 0;
    }
    
    public override void InitEndRound()
    {
        base.InitEndRound();
        
        // Hides the finished round's object before the next round is chosen.
        roundsContainer.currentRound.gameObject.SetActive(false);
        
        if (loadRoundFromDebugger)
        {
            InitNewRound();
            loadRoundFromDebugger = false;
        }
        else
        {
            // currentRound is shared by easy and hard, so both difficulties step through their
            // shuffled arrays at the same index.
            currentRound += 1;

            switch (currentDifficulty)
            {
                case 1:
                case 2:
                    // Update numCorrectRounds
                    if (userAnsweredWrong)
                    {
                        numCorrectRounds = 0;
                    }
                    else
                    {
                        numCorrectRounds += 1;
                    }

                    // Check to see if user needs to come back and do this round easier
                    if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
                    {
                        currentDifficulty = 1;
                    }
                    else
                    {
                        currentDifficulty = 2;
                    }

                    // After six easy or hard rounds in total (indices 0 to 5), play moves to
                    // explore, starting at round 0.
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
                    // In explore, when currentRound reaches the pop-up count, a keep-playing
                    // pop-up is shown instead of the next round, and HandlePopUpBtn takes the
                    // answer.
                    if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
                    {
                        CreatePopUp("pop_up_type_playtime_keep_playing");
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

        switch (currentDifficulty)
        {
            case 1:
                // Easy and hard read their arrays at currentRound without wrapping, which the cap
                // of six rounds above keeps in range.
                currentPlaytimeData = PlaytimeLevelData.playtimeDictionaryEasy[easyKeys[currentRound]];
                break;

            case 2:
                currentPlaytimeData = PlaytimeLevelData.playtimeDictionaryHard[hardKeys[currentRound]];
                break;

            case 3:
                // The index wraps to 0 at the size of explore set 1. The same bound is used when
                // reading explore set 2.
                if (currentRound >= PlaytimeLevelData.playtimeDictionaryExplore1.Count)
                {
                    currentRound = 0;
                }

                if (explorerIndex == 1)
                {
                    currentPlaytimeData = PlaytimeLevelData.playtimeDictionaryExplore1[exploreKeys1[currentRound]];
                }

                if (explorerIndex == 2)
                {
                    currentPlaytimeData = PlaytimeLevelData.playtimeDictionaryExplore2[exploreKeys2[currentRound]];
                }
                break;
        }
        
        // Idle prompts in explore repeat this round's start VO.
        inactiveVONameExplore = currentPlaytimeData.ROUND_START_VO;      
        
        // The container shows this round's layout before the intro VO and the debug text use the
        // same data.
        roundsContainer.initCurrentRound(currentPlaytimeData);
        
        PlayDifficultyIntroVO();
        
        SetDebugGameInfoText();
    }
    
    //
    // ROUND FUNCTIONS
    //
    public void checkBinItem(PlaytimeBinItem binItem)
    {
        // Any drop counts as activity: it restarts the idle timer and suppresses the intro start
        // VO.
        ResetInactiveTimer();
        ignoreIntroStartVO = true;
        
        bool isCorrectBin = false;
        
        // The item is correct when its name appears in the list for the bin it landed in. A bin
        // with any other name leaves isCorrectBin false.
        if (binItem.currentBin.name == "PlaytimeBinLeft")
        {
            for (int i = 0; i < currentPlaytimeData.BIN_ITEMS_LEFT.Length; i++)
            {
                string tmpBin = currentPlaytimeData.BIN_ITEMS_LEFT[i];

                if (tmpBin == binItem.name)
                {
                    isCorrectBin = true;
                }
            }
        }
        
        if (binItem.currentBin.name == "PlaytimeBinRight")
        {
            for (int i = 0; i < currentPlaytimeData.BIN_ITEMS_RIGHT.Length; i++)
            {
                string tmpBin = currentPlaytimeData.BIN_ITEMS_RIGHT[i];

                if (tmpBin == binItem.name)
                {
                    isCorrectBin = true;
                }
            }
        }

        // Explore rounds (DIFFICULTY 3) accept an item in either bin, so they never count as
        // wrong.
        if (currentPlaytimeData.DIFFICULTY == 3)
        {
            SoundManager.PlaySceneSound("tap_sfx", "Shared", true, false, 0f);
            binItem.dropItemInBin();
        }
        else if (isCorrectBin)
        {
            SoundManager.PlaySceneSound("tap_sfx", "Shared", true, false, 0f);
            binItem.dropItemInBin();
        }
        else
        {
            // Marks the round as wrong for the streak in InitEndRound, sends the item back over
            // 0.4 s and plays the round's wrong VO.
            userAnsweredWrong = true;
            binItem.tweenToStartingPos(0.4f);
            PlayNegativeVO();
        }
    }
    
    public void checkRoundCompelte()
    {
        // Acts only once the current round reports that it is complete.
        if (roundsContainer.currentRound.checkRoundComplete())
        {
            SoundManager.PlaySceneSound("correct", "Shared", true, false, 0f);
            PMGameData.CAN_PLAY_TAP_VO = false;

            // Stops the idle timer so no inactive VO plays over the round-end audio.
            runInactiveTimer = false;
            ResetInactiveTimer(); 

            string[] tmpVONames = new string[]{};
            switch (currentDifficulty)
            {
                case 1:
                    tmpVONames = new string[]{
                        "playtime_284_",
                        "playtime_285_"
                    };
                    break;

                case 2:
                    tmpVONames = new string[]{
                        "playtime_296_",
                        "playtime_297_"
                    };
                    break;

                case 3:
                    if (explorerIndex == 1)
                    {
                        tmpVONames = new string[]{
                            "playtime_306_"
                        };
                    }
                    if (explorerIndex == 2)
                    {
                        tmpVONames = new string[]{
                            "playtime_307_"
                        };
                    }
                    break;
            }
            // Random.Range with integers excludes its maximum, so for two names it returns index 0
            // or 1.
            string tmpVOName = tmpVONames[UnityEngine.Random.Range(0, tmpVONames.Length)];

            // currentRound has not been advanced yet, so 2 means the third explore round. That
            // round plays the explore-set VO, and other explore rounds play a positive VO and then
            // call RoundEndVOComplete after 1 s.
            if (currentDifficulty == 3 && currentRound != 2)
            {
                PlayPositiveVO();
                Invoke("RoundEndVOComplete", 1f);
            }
            else
            {
                PlayRoundEndVO(tmpVOName, 0.5f);
            }
        }
    }
    
    //
    // SCENE END
    //
    public override void LoadNextScene()
    {
        base.LoadNextScene();
    }

    //
    // LISTENERS
    //
    public override void AddListeners()
    {
        base.AddListeners();
    }
    
    public override void RemoveListeners()
    {
        base.RemoveListeners();
    }

    //
    // CLICK HANDLER
    //
    public override void HandleOnClickUIItem(tk2dUIItem obj)
    {
        base.HandleOnClickUIItem(obj);
    }

    //
    // POP UP
    //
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
            // Yes switches to the other explore set and starts its round 0.
            case "YesBtn":
                changeExplorerIndex();
                InitNewRound();
                break;
            // No removes listeners and shows the black box, which leads to LoadNextScene in
            // BlackBoxShowComplete.
            case "NoBtn":
                RemoveListeners();
                blackBox.show();
                break;
        }
    }

    //
    // VOS
    //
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
        // Does not call the base. It plays the round's own wrong VO, with the current language
        // string appended to the name.
        SoundManager.PlayVoiceOver(currentPlaytimeData.ROUND_WRONG_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0f, false, false);
    }
    
    public override void PlayHelpVO()
    {
        base.PlayHelpVO();
        
        // Skipped when the round has no start VO name.
        if (currentPlaytimeData.ROUND_START_VO != string.Empty)
        {
            SoundManager.PlayVoiceOver(currentPlaytimeData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0f, false, false);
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

        // The difficulty intro is followed by the round's own start VO.
        PlayRoundIntroVO(currentPlaytimeData.ROUND_START_VO);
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
        
        // The end of the round-end VO is what moves the game on to the next round.
        InitEndRound();
    }

    //
    // INACTIVE TIMER
    //
    public override void ResetInactiveTimer()
    {
        base.ResetInactiveTimer();
    }
    
    public override void InactiveTimerComplete()
    {
        base.InactiveTimerComplete();
        
        ResetInactiveTimer();
        // Restarts the idle timer and repeats the round's start VO as the inactive prompt.
        PlayInactiveVO(currentPlaytimeData.ROUND_START_VO);
    }
    
    public override void PlayInactiveVO(string voName = "")
    {
        base.PlayInactiveVO(voName);
    }
    
    public override void InactiveVOComplete()
    {
        base.InactiveVOComplete();
    }

    //
    // WHITE RING TIMER
    //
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

    // PAUSE GAME
    //
    public override void PauseGame()
    {
        base.PauseGame();
    }
    
    // Update is called once per frame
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
