/*
 * Runs a game in which each round shows three books and the player picks the ones that match the
 * round's answer list. Once the black box has hidden, CreateRounds shuffles the keys of the easy,
 * hard and explore round tables, and InitNewRound builds the current round, fills the three
 * LibraryBook objects and starts the intro voice-over. checkAnswer receives each picked book and
 * counts correct ones, and initBookCelebration celebrates the highlighted books. Each
 * bookCelebrationComplete call counts toward hiding the books and calling InitEndRound.
 * InitEndRound advances the round, moves between easy and hard based on a streak of correct
 * rounds, switches to explore after six rounds, and in explore offers a keep-playing pop-up.
 */
using UnityEngine;
using System.Collections.Generic;

/*
Scene info:
--------------------
RND Game Name: Library Game
Date: 11/19/2013
*/

public class GameLibrary : GameBase
{
	#region data
	/// <summary>
	/// Shuffled keys of the easy table. InitNewRound indexes it with currentRound (0 to 5), and
	/// SetDebugProblemSetText reads six names, so the easy table needs at least six entries;
	/// hardKeys and exploreKeys share that debug requirement.
	/// </summary>
	private string[] easyKeys;
	private string[] hardKeys;
	private string[] exploreKeys;
	/// <summary>
	/// Cursor into exploreKeys for normal explore rounds, separate from currentRound. It wraps to
	/// zero at the end of the array and is reset only by InitScene.
	/// </summary>
	private int exploreRoundCount;
	
	/// <summary>
	/// For easy and hard this is a fresh LibraryData with cloned book arrays, so later edits and
	/// the shuffle leave the table untouched. The explore case takes the table entry without
	/// cloning BOOK_ID_NAMES, so the shuffle in InitNewRound reorders that stored array.
	/// </summary>
	public LibraryData currentLibraryData;
	
	public LibraryBook bookLeft;
	public LibraryBook bookMiddle;
	public LibraryBook bookRight;
	
	/// <summary>
	/// Both counters are reset in InitNewRound. The round ends when the number of finished
	/// celebrations reaches the number of correct picks.
	/// </summary>
	public int numCorrectAnswersThisRound;
	public int numCelebrationCompleteThisRound;
	
	/// <summary>
	/// Pool of book ids for the random extra book. InitRandomBook rebuilds it each easy or hard
	/// round, so removals never carry over between rounds.
	/// </summary>
	List<string> randomBookList;
	#endregion
	
	#region startup functions
	private void Awake()
	{
		base.Awake();
	}
	
	private void OnEnable()
	{
		base.OnEnable();
	}
	
	/// <summary>
	/// The scene index is set before base.Start. InitScene then hides the black box, and round
	/// setup waits for BlackBoxHideComplete.
	/// </summary>
	private void Start()
	{
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_LIBRARY;
		base.Start();
		InitScene();	
	}
		
	public override void InitScene()
	{
		base.InitScene();
		// Restarts the explore cursor so explore rounds begin again from the first shuffled key.
		exploreRoundCount = 0;
		
		introVOEasy = "library_74_";
		introVOHard = string.Empty;
		introVOExplore = "library_88_";
		introVOFreeplay = string.Empty;
		
		inactiveVONameEasy = string.Empty;
		inactiveVONameHard = string.Empty;
		inactiveVONameExplore = string.Empty;
		inactiveVONameFreeplay = string.Empty;
		
		// The black box is pointed at this scene before hiding so its completion callbacks reach
		// this object.
		blackBox.currentScene = gameObject;		
		blackBox.hide();
	}
	
	/// <summary>
	/// Order matters: CreateRounds must fill the key arrays before InitNewRound indexes them.
	/// </summary>
	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		AddListeners();
		CreateRounds();
		InitNewRound();
	}
	
	/// <summary>
	/// Reached after the pop-up's NoBtn shows the black box; the scene then moves on.
	/// </summary>
	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		LoadNextScene();
	}
	#endregion

	#region game functions	
	/// <summary>
	/// LibraryLevelData.createRounds fills the three dictionaries. Their keys are copied and
	/// shuffled so round order varies per run, and the debug panel is built last because it reads
	/// these arrays.
	/// </summary>
	public override void CreateRounds()
	{
		base.CreateRounds();
		LibraryLevelData.createRounds();
		
		List<string> tempEasyKeys = new List<string>(LibraryLevelData.libraryDictionaryEasy.Keys);
		easyKeys = tempEasyKeys.ToArray();
		ZUtils.ShuffleString(easyKeys);
		
		List<string> tempHardKeys = new List<string>(LibraryLevelData.libraryDictionaryHard.Keys);
		hardKeys = tempHardKeys.ToArray();
		ZUtils.ShuffleString(hardKeys);
		
		List<string> tempExploreKeys = new List<string>(LibraryLevelData.libraryDictionaryExplore.Keys);
		exploreKeys = tempExploreKeys.ToArray();
		ZUtils.ShuffleString(exploreKeys);
		
		SetDebugProblemSetText();
		SetupDebugVariableBtns();
	}

	public override void SetDebugGameInfoText()
	{
		base.SetDebugGameInfoText();
		debugger.setGameInfoText("LIBRARY", currentDifficulty, currentRound, currentLibraryData.DEBUG_BTN_NAME, numCorrectRounds);
	}

	public override void SetupDebugVariableBtns()
	{
		base.SetupDebugVariableBtns();		
	}
	
	public override void SetDebugProblemSetText()
	{
		base.SetDebugProblemSetText();

		debugger.setDifficultyBtns(true, true, true, false);
		string p1 = "EASY";
		string p2 = "HARD";
		string p3 = "EXPLORE";
		string p4 = string.Empty;
		debugger.setProblemSetTitles(p1, p2, p3, p4);

		string[] pArray;
		
		pArray = new string[easyKeys.Length];
		for(int i = 0; i < easyKeys.Length; i++)
		{
			// This local variable shadows the field, so filling the debug names does not change
			// the current round.
			LibraryData currentLibraryData = LibraryLevelData.libraryDictionaryEasy[easyKeys[i]];
			pArray[i] = currentLibraryData.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(1, pArray[0], pArray[1], pArray[2], pArray[3], pArray[4], pArray[5]);
		
		pArray = new string[hardKeys.Length];
		for(int i = 0; i < hardKeys.Length; i++)
		{
			LibraryData currentLibraryData = LibraryLevelData.libraryDictionaryHard[hardKeys[i]];
			pArray[i] = currentLibraryData.DEBUG_BTN_NAME;
		}		
		debugger.setProblemSetText(2, pArray[0], pArray[1], pArray[2], pArray[3], pArray[4], pArray[5]);
		
		pArray = new string[exploreKeys.Length];
		for(int i = 0; i < exploreKeys.Length; i++)
		{
			LibraryData currentLibraryData = LibraryLevelData.libraryDictionaryExplore[exploreKeys[i]];
			pArray[i] = currentLibraryData.DEBUG_BTN_NAME;
		}		
		debugger.setProblemSetText(3, pArray[0], pArray[1], pArray[2], pArray[3], pArray[4], pArray[5]);
		
		debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	/// <summary>
	/// Any button other than the two variable buttons selects a specific round. The flag makes
	/// InitEndRound start that round directly instead of advancing counters or the streak.
	/// </summary>
	public override void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);

		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		{
			loadRoundFromDebugger = true;
			currentDifficulty = radioBtn.btnDifficulty;
			currentRound = radioBtn.roundNum;
			removeBookListeners();
			InitEndRound();
		}
	}

	/// <summary>
	/// For example, in easy or hard the sixth round raises currentRound from 5 to 6, so it is reset
	/// to 0 and difficulty becomes explore.
	/// </summary>
	public override void InitEndRound()
	{
		base.InitEndRound();
		
		if (loadRoundFromDebugger)
		{
			InitNewRound();
			loadRoundFromDebugger = false;
			return;
		}
		
		currentRound++;

		switch(currentDifficulty)
		{
			case PMGameData.DIFFICULTY_EASY:
			case PMGameData.DIFFICULTY_HARD:
				
				// One wrong pick in a round zeroes the streak, so the next round is easy. Reaching
				// the threshold of consecutive correct rounds gives hard, which lasts while the
				// streak continues.
				if (userAnsweredWrong == true)
				{
					numCorrectRounds = 0;
				}else{
					numCorrectRounds++;
				}
				
				//determine difficulty
				if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
				{
					currentDifficulty = PMGameData.DIFFICULTY_EASY;
				}else{
					currentDifficulty = PMGameData.DIFFICULTY_HARD;
				}
				
				//determine when to change difficulty
				if (currentRound < 6)
				{
					InitNewRound();
				}else{
					currentRound = 0;
					currentDifficulty = PMGameData.DIFFICULTY_EXPLORE;
					InitNewRound();
				}
				break;
				
			// Here currentRound counts explore rounds since the last pop-up. It is reset before
			// the pop-up, so YesBtn starts counting again from 0.
			case PMGameData.DIFFICULTY_EXPLORE:
				//check for end of rounds
				if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP){
					currentRound = 0;
					CreatePopUp("pop_up_type_library_keep_playing");
				}else{
					InitNewRound();
				}
				break;
		}
	}

	public override void InitNewRound()
	{
		base.InitNewRound();
		
		numCorrectAnswersThisRound = 0;
		numCelebrationCompleteThisRound = 0;
				
		//create the rounds
		switch(currentDifficulty)
		{
			case PMGameData.DIFFICULTY_EASY:
				
				//create currentData
				currentLibraryData = new LibraryData();
				// Each field is copied from the table entry chosen by the shuffled key; the arrays
				// are cloned so the edits below stay local to this round.
				currentLibraryData.NAME = LibraryLevelData.libraryDictionaryEasy[easyKeys[currentRound]].NAME;
				currentLibraryData.DEBUG_BTN_NAME = LibraryLevelData.libraryDictionaryEasy[easyKeys[currentRound]].DEBUG_BTN_NAME;
				currentLibraryData.DIFFICULTY = LibraryLevelData.libraryDictionaryEasy[easyKeys[currentRound]].DIFFICULTY;
				currentLibraryData.BOOK_ID_NAMES = LibraryLevelData.libraryDictionaryEasy[easyKeys[currentRound]].BOOK_ID_NAMES.Clone() as string[];
				currentLibraryData.BOOK_ID_ANSWER_NAMES = LibraryLevelData.libraryDictionaryEasy[easyKeys[currentRound]].BOOK_ID_ANSWER_NAMES.Clone() as string[];
				currentLibraryData.ROUND_START_VO = LibraryLevelData.libraryDictionaryEasy[easyKeys[currentRound]].ROUND_START_VO;
				currentLibraryData.ROUND_END_VO = LibraryLevelData.libraryDictionaryEasy[easyKeys[currentRound]].ROUND_END_VO;
				
				// In easy, slots 1 and 2 keep the table's books and are removed from the pool
				// along with set-specific names. Slot 0 becomes a random book, written to both the
				// shown list and answer slot 0, so that random book is the one correct pick.
				InitRandomBook();
				RemoveRandomBook(currentLibraryData.BOOK_ID_NAMES[1]);
				RemoveRandomBook(currentLibraryData.BOOK_ID_NAMES[2]);
				if (currentLibraryData.DEBUG_BTN_NAME == "ALPHABET")	RemoveRandomBook("banana");
				if (currentLibraryData.DEBUG_BTN_NAME == "SPORTS") RemoveRandomBook("hats");	
				if (currentLibraryData.DEBUG_BTN_NAME == "COOKING") RemoveRandomBook("salad");	
				currentLibraryData.BOOK_ID_NAMES[0] = currentLibraryData.BOOK_ID_ANSWER_NAMES[0] = PickRandomBook();
				
				break;
				
			case PMGameData.DIFFICULTY_HARD:
				
				//create currentData
				currentLibraryData = new LibraryData();
				currentLibraryData.NAME = LibraryLevelData.libraryDictionaryHard[hardKeys[currentRound]].NAME;
				currentLibraryData.DEBUG_BTN_NAME = LibraryLevelData.libraryDictionaryHard[hardKeys[currentRound]].DEBUG_BTN_NAME;
				currentLibraryData.DIFFICULTY = LibraryLevelData.libraryDictionaryHard[hardKeys[currentRound]].DIFFICULTY;
				currentLibraryData.BOOK_ID_NAMES = LibraryLevelData.libraryDictionaryHard[hardKeys[currentRound]].BOOK_ID_NAMES.Clone() as string[];
				currentLibraryData.BOOK_ID_ANSWER_NAMES = LibraryLevelData.libraryDictionaryHard[hardKeys[currentRound]].BOOK_ID_ANSWER_NAMES.Clone() as string[];
				currentLibraryData.ROUND_START_VO = LibraryLevelData.libraryDictionaryHard[hardKeys[currentRound]].ROUND_START_VO;
				currentLibraryData.ROUND_END_VO = LibraryLevelData.libraryDictionaryHard[hardKeys[currentRound]].ROUND_END_VO;
				
				// In hard, slots 0 and 1 keep the table's books and only slot 2 is replaced by a
				// random book outside the excluded names. The answer list is not changed.
				InitRandomBook();
				RemoveRandomBook(currentLibraryData.BOOK_ID_NAMES[0]);
				RemoveRandomBook(currentLibraryData.BOOK_ID_NAMES[1]);
				
				if (currentLibraryData.DEBUG_BTN_NAME =="EAT")
				{
					RemoveRandomBook("banana");
					RemoveRandomBook("cake");
					RemoveRandomBook("fruit");
				}
				
				if (currentLibraryData.DEBUG_BTN_NAME == "EXPLORING") RemoveRandomBook("airplane");
				if (currentLibraryData.DEBUG_BTN_NAME == "FLY")
				{
					RemoveRandomBook("duck");
					RemoveRandomBook("owls");
				}
				
				if (currentLibraryData.DEBUG_BTN_NAME == "ANIMALS")
				{
					RemoveRandomBook("duck");
					RemoveRandomBook("owls");
					RemoveRandomBook("dog");	
					RemoveRandomBook("octopus");
					RemoveRandomBook("frog");
					RemoveRandomBook("sharks");
					RemoveRandomBook("butterflies");
				}
				
				currentLibraryData.BOOK_ID_NAMES[2] = PickRandomBook();
				break;
				
			// A debugger pick uses currentRound directly. Otherwise the cursor cycles; with four
			// explore keys it yields 0, 1, 2, 3, 0.
			case PMGameData.DIFFICULTY_EXPLORE:
				
				//create currentData
				if (loadRoundFromDebugger)
				{
					loadRoundFromDebugger = false;
					currentLibraryData = LibraryLevelData.libraryDictionaryExplore[exploreKeys[currentRound]];
				}else{
					currentLibraryData = LibraryLevelData.libraryDictionaryExplore[exploreKeys[exploreRoundCount]];
					exploreRoundCount++;
					if (exploreRoundCount >= exploreKeys.Length) exploreRoundCount = 0;
				}
				break;
		}
		
		//print out info
		LibraryLevelData.printData(currentLibraryData);
		
		//create the answer positions
		ZUtils.ShuffleString(currentLibraryData.BOOK_ID_NAMES);

		//create the books
		bookLeft.initBook(LibraryBookLevelData.libraryBookDictionary[currentLibraryData.BOOK_ID_NAMES[0]]);
		// The books are built after BOOK_ID_NAMES is shuffled, so the answers can sit in any of
		// the three positions. Every id must be a key of libraryBookDictionary.
		bookMiddle.initBook(LibraryBookLevelData.libraryBookDictionary[currentLibraryData.BOOK_ID_NAMES[1]]);
		bookRight.initBook(LibraryBookLevelData.libraryBookDictionary[currentLibraryData.BOOK_ID_NAMES[2]]);

		//reveal the books
		bookLeft.showBook(1.0f);
		bookMiddle.showBook(1.0f);
		bookRight.showBook(1.0f);
		
		//start timers
		SetDebugGameInfoText();
		// The debug text reads currentLibraryData, so it must follow round setup.
		// DifficultyIntroVOComplete later chains the round's start voice-over.
		PlayDifficultyIntroVO();
	}
	
	private void InitRandomBook()
	{
		randomBookList = new List<string>(LibraryBookLevelData.libraryBookDictionary.Keys);
	}
	
	private void ClearRandomBook()
	{
		randomBookList.Clear();
	}
	
	private void AddRandomBook(string wantedBook){
			randomBookList.Add(wantedBook);
	}
	
	private void RemoveRandomBook(string unwantedBook){
		randomBookList.Remove(unwantedBook);
	}
	
	/// <summary>
	/// Random.Range with integers excludes the upper bound, giving 0 to Count-1, so the pool must
	/// not be empty. The pick is removed so a second pick from the same pool differs.
	/// </summary>
	private string PickRandomBook()
	{
		int randomIndex = UnityEngine.Random.Range(0, randomBookList.Count);
		string randomBook = randomBookList[randomIndex];
		randomBookList.Remove(randomBook);
		return randomBook;
	}
	
	/// <summary>
	/// Draws from every book id with no exclusions and leaves no pool changed.
	/// </summary>
	private string getRandomBookIDName()
	{
		List<string> bookKeys = new List<string>(LibraryBookLevelData.libraryBookDictionary.Keys);
		return bookKeys[UnityEngine.Random.Range(0, bookKeys.Count)];
	}
	
	public void removeBookListeners()
	{
		bookLeft.removeListeners();
		bookMiddle.removeListeners();
		bookRight.removeListeners();	
	}
	
	/// <summary>
	/// Any pick restarts the inactivity timer. The book's ID_NAME is compared with every answer
	/// name; a match highlights the book and removes its listeners, so it cannot be counted twice.
	/// </summary>
	public void checkAnswer(LibraryBook book)
	{
		ResetInactiveTimer();
		runInactiveTimer = true;
		
		ignoreIntroStartVO = true;
		
		bool correctAnswer = false;
		
		for(int i = 0; i < currentLibraryData.BOOK_ID_ANSWER_NAMES.Length; i++)
		{
			string currentAnswer = currentLibraryData.BOOK_ID_ANSWER_NAMES[i];
			if (book.currentLibraryBookData.ID_NAME == currentAnswer)
				correctAnswer = true;
		}
		
		if (correctAnswer)
		{
			book.bookHighlight.gameObject.SetActive(true);
			book.removeListeners();
			numCorrectAnswersThisRound++;
			checkRoundComplete();
		}else{
			// The flag feeds InitEndRound, where it zeroes the correct-round streak.
			userAnsweredWrong = true;
			PlayNegativeVO();
		}
	}
	
	//	called from checkAnswer
	public void checkRoundComplete()
	{	
		runInactiveTimer = false;
		ResetInactiveTimer();

		switch(currentDifficulty)
		{
			case (PMGameData.DIFFICULTY_EASY):
			case (PMGameData.DIFFICULTY_EXPLORE):
				if (currentLibraryData.ROUND_END_VO == string.Empty)
					PlayPositiveVO();
				
				if (numCorrectAnswersThisRound >= 1)				
					initBookCelebration();
				break;
				
			case (PMGameData.DIFFICULTY_HARD):
				if (numCorrectAnswersThisRound >= 2)
				{
					initBookCelebration();
					if (currentLibraryData.ROUND_END_VO == string.Empty)
						PlayPositiveVO();
				}
				break;
		}
	}
	
	/// <summary>
	/// Listeners come off all three books so no more picks count during the celebration. Only
	/// highlighted books, which are the correctly picked ones, celebrate, and the end voice-over is
	/// delayed by 0.75 seconds.
	/// </summary>
	private void initBookCelebration()
	{
		runInactiveTimer = false;
		ResetInactiveTimer();
		
		SoundManager.PlaySceneSound("correct", "Shared", true, false, 0.0f);
		
		removeBookListeners();
		
		PlayRoundEndVO(currentLibraryData.ROUND_END_VO, 0.75f);
		
		if (bookLeft.bookHighlight.gameObject.activeInHierarchy) {
			bookLeft.playCelebration();
		}
		
		if (bookMiddle.bookHighlight.gameObject.activeInHierarchy) {
			bookMiddle.playCelebration();
		}
		
		if (bookRight.bookHighlight.gameObject.activeInHierarchy) {
			bookRight.playCelebration();
		}
	}
	
	/// <summary>
	/// For example, a hard round with two correct picks hides the books only on the second
	/// completion call.
	/// </summary>
	public void bookCelebrationComplete()
	{
		numCelebrationCompleteThisRound++;
		if (numCelebrationCompleteThisRound == numCorrectAnswersThisRound)
		{
			//init new round
			endRoundHideBooks();
		}
	}
	
	public override void LoadNextScene()
	{
		base.LoadNextScene();
	}
	#endregion
	
	#region listener functions
	public override void AddListeners()
	{
		base.AddListeners();
	}
	
	public override void RemoveListeners()
	{
		base.RemoveListeners();
	}
		
	public override void HandleOnClickUIItem (tk2dUIItem obj)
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
	
	/// <summary>
	/// YesBtn starts another explore round with currentRound already reset. NoBtn removes listeners
	/// and shows the black box, whose completion loads the next scene.
	/// </summary>
	public override void HandlePopUpBtn(string btnName)
	{
		base.HandlePopUpBtn(btnName);
		
		switch(btnName)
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
	#endregion
	
	#region animation events
	public void endRoundHideBooks()
	{
		bookLeft.hideBook(0.75f);
		bookMiddle.hideBook(0.75f);
		bookRight.hideBook(0.75f);
		// The delay matches the hide duration so the next round starts after the books are gone.
		// Invoke finds the method by its name string, so it must match finishRound.
		Invoke("finishRound", 0.75f);
	}
	
	void finishRound()
	{
		InitEndRound();
	}
	#endregion
	
	#region VO functions
	//MAKE GAME SPECIFIC CALLS HERE
	
	public override void LoadGameVO()
	{ 
		base.LoadGameVO(); 
	}
	
	public override void UnloadGameVO()
	{ 
		base.UnloadGameVO(); 
	}
	
	/// <summary>
	/// Easy and hard defer to the base line. Explore picks one of two explore lines with
	/// ZUtils.getRandomBool(.5f), adding the language suffix.
	/// </summary>
	public override void PlayPositiveVO()
	{ 
		if(currentDifficulty == PMGameData.DIFFICULTY_EASY || currentDifficulty == PMGameData.DIFFICULTY_HARD)
			base.PlayPositiveVO();
		
		if(currentDifficulty == PMGameData.DIFFICULTY_EXPLORE)
		{
			if (ZUtils.getRandomBool(.5f)) {
				SoundManager.PlayVoiceOver("library_99_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0.0f, false, false);
			} else {
				SoundManager.PlayVoiceOver("library_100_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0.0f, false, false);
			}
		} 
	}
		
	/// <summary>
	/// Only easy and hard play a negative line; a wrong pick in explore stays silent.
	/// </summary>
	public override void PlayNegativeVO()
	{
		ResetInactiveTimer();
		if(currentDifficulty == PMGameData.DIFFICULTY_EASY || currentDifficulty == PMGameData.DIFFICULTY_HARD) {
			SoundManager.PlayVoiceOver("library_87_" + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0.0f, false, false);
		}
	}
		
	/// <summary>
	/// Replays the round's start prompt when it has one, then restarts the white ring and
	/// inactivity timers.
	/// </summary>
	public override void PlayHelpVO()
	{
		base.PlayHelpVO();
		
		if(currentLibraryData.ROUND_START_VO != string.Empty) {
			SoundManager.PlayVoiceOver(currentLibraryData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, GetCurrentSoundManagerID(), 0.0f, false, false);
		}
		
		ignoreIntroStartVO = true;
		ResetWhiteRingTimer();
		ResetInactiveTimer();
	}
	
	public override void PlayDifficultyIntroVO()
	{ 
		base.PlayDifficultyIntroVO(); 
	}
	
	/// <summary>
	/// Chains the round-specific start voice-over after the difficulty intro.
	/// </summary>
	public override void DifficultyIntroVOComplete()
	{ 
		base.DifficultyIntroVOComplete(); 
		
		PlayRoundIntroVO(currentLibraryData.ROUND_START_VO);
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
	}

	public override void ResetInactiveTimer()
	{ 
		base.ResetInactiveTimer(); 
	}

	/// <summary>
	/// Inactivity restarts the timer and replays the round prompt through PlayHelpVO.
	/// </summary>
	public override void InactiveTimerComplete()
	{ 
		base.InactiveTimerComplete(); 
		
		ResetInactiveTimer();
		PlayHelpVO();
	}
	
	public override void PlayInactiveVO(string voName="")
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
	#endregion


	public override void PauseGame()
	{
		base.PauseGame();
	}


	#region update
	private void Update()
	{
		base.Update();
	}
	#endregion
	
	#region late update
	private void LateUpdate()
	{
		base.LateUpdate();
	}
	#endregion
	
	#region gui update
	private void OnGUI()
	{
		base.OnGUI();
	}
	#endregion
	
	#region destroy
	private void OnDisable()
	{
		base.OnDisable();
	}
	
	private void OnDestroy()
	{
		base.OnDestroy();
	}
	#endregion
}
