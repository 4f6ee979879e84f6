/*
 * Runs the in-the-car game. Once the black box hides, rounds come from shuffled easy, hard and
 * explore key lists, and each round's data drives the GPS prompt and the answer checks. When
 * carSpeed reaches the road's top speed, Update counts down timers that spawn trees and road
 * signs. Taps arrive through handleTappedSign; a correct tap stops spawning and plays the end
 * voice-over, and RoundEndVOComplete then calls InitEndRound to move on. Easy and hard share six
 * rounds, with the difficulty chosen by a streak of correct rounds; explore follows and offers a
 * keep-playing pop-up.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class GameInTheCar : GameBase {
	
	private string[] easyKeys;
	private string[] hardKeys;
	private string[] exploreKeys;
	public CarRoundData currentCarRoundData;
	/// <summary>
	/// Per-side delays that count down in Update at full speed; index 0 above zero puts spawns on
	/// the right and index 1 above zero puts them on the left.
	/// </summary>
	public float[] spawnDelay = new float[2];
	public float setSpawnDelay = 1f;
	
	public GameObject treeContainer;
	public CarTree carTree;
	
	public GameObject signContainer;
	public CarRoadSign carRoadSign;
	public int wrongSignCount;
	public int signCount;
	
	public RoadLineMask lineMask;
	public bool doSpawnLine = true;
	
	public Rabbit rabbitPrefab;
	public Bird birdPrefab;
	
	public CarGPS carGPS;
	
	public CarRoad carRoad;
	/// <summary>
	/// Gates tree and sign spawning. It is set by initTimers and cleared by a correct tap or a
	/// debug round jump, and handleTappedSign ignores taps while it is false.
	/// </summary>
	public bool runSpawnTimers;
		
	public float treeTimer;
	public float signTimer;
	
	public float carSpeed;
	
	private float lineTimer;
	
	/// <summary>
	/// Set by a RoadLineMask once it passes the bottom of the road; it ends the warm-up loop in
	/// Start.
	/// </summary>
	public bool preLinesDone;
	
	/// <summary>
	/// Last sign ID and number spawned; spawnSign uses them to avoid two identical signs in a row.
	/// </summary>
	private int previousSignID;
	private int previousSignNum;
	
	private void Awake() {
		base.Awake();
	}

	private void OnEnable() {
		base.OnEnable();
	}

	private void Start() {
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_IN_THE_CAR;
	
		base.Start();
		
		InitScene();
		
		// Before the first frame, moves every line mask on the road in steps of 0.1, so the road
		// starts covered with lines. Masks spawn new ones as they move, and the loop exits only
		// when one of them reaches the bottom and sets preLinesDone.
		preLinesDone = false;
		spawnLineMask();
		while (preLinesDone == false) {
			foreach (Transform tempObj in carRoad.transform) {
				RoadLineMask tempLine = tempObj.gameObject.GetComponent<RoadLineMask>();
				if (tempLine != null) {
					tempLine.Move(0.1f);
				}
			}
		}
		// While carSpeed is below carRoad.maxSpeed, Update spawns nothing, so spawning waits for
		// updateCarSpeed to raise it.
		carSpeed = 0;
		
		spawnTree();
	}
	
	public override void InitScene() {
		base.InitScene();
		
		introVOEasy = "in_the_car_468_";
		introVOHard = string.Empty;
		introVOExplore = "in_the_car_501_";
		introVOFreeplay = string.Empty;
		
		inactiveVONameEasy = string.Empty;
		inactiveVONameHard = string.Empty;
		inactiveVONameExplore = string.Empty;
		inactiveVONameFreeplay = string.Empty;
		
		// Hiding the black box leads to BlackBoxHideComplete, which adds listeners, builds the
		// rounds and starts the first one.
		blackBox.currentScene = this.gameObject;
		blackBox.hide();
	}
	
	public override void BlackBoxHideComplete() {
		base.BlackBoxHideComplete();
		
		AddListeners();
		
		CreateRounds();
		
		InitNewRound();
	}
	
	public override void BlackBoxShowComplete() {
		base.BlackBoxShowComplete();
		
		LoadNextScene();
	}
	
	public override void CreateRounds() {
		base.CreateRounds();
		
		// InitNewRound indexes these shuffled key arrays by currentRound, so the shuffle sets the
		// round order.
		CarLevelData.createRounds();
		
		List<string> tempList = new List<string>(CarLevelData.carDictionaryEasy.Keys);
		easyKeys = tempList.ToArray();
		ZUtils.ShuffleString(easyKeys);
		
		tempList = new List<string>(CarLevelData.carDictionaryHard.Keys);
		hardKeys = tempList.ToArray();
		
		ZUtils.ShuffleString(hardKeys);
		
		tempList = new List<string>(CarLevelData.carDictionary.Keys);
		exploreKeys = tempList.ToArray();
		
		ZUtils.ShuffleString(exploreKeys);
		
		SetDebugProblemSetText();
		
		SetupDebugVariableBtns();
	}
	
	public override void SetDebugGameInfoText() {
		base.SetDebugGameInfoText();
		
		debugger.setGameInfoText("IN THE CAR",currentDifficulty,currentRound,currentCarRoundData.DEBUG_BTN_NAME,numCorrectRounds);
	}
	
	public override void SetupDebugVariableBtns() {
		base.SetupDebugVariableBtns();
	}
	
	public override void SetDebugProblemSetText() {
		base.SetDebugProblemSetText();
		
		debugger.setDifficultyBtns(true,true,true,false);
		debugger.setProblemSetTitles("EASY","HARD",string.Empty,string.Empty);
		
		string[] tempStringArray = new string[easyKeys.Length];
		for (int i = 0; i < easyKeys.Length; i++) {
			CarRoundData tempData = CarLevelData.carDictionaryEasy[easyKeys[i]];
			tempStringArray[i] = tempData.DEBUG_BTN_NAME;
		}
		
		// Reads six entries, so the easy and hard key lists each need at least six keys, matching
		// the six rounds in InitEndRound.
		debugger.setProblemSetText(1,tempStringArray[0],tempStringArray[1],tempStringArray[2],tempStringArray[3],tempStringArray[4],tempStringArray[5]);
		
		tempStringArray = new string[hardKeys.Length];
		for (int i = 0; i < hardKeys.Length; i++) {
			CarRoundData tempData = CarLevelData.carDictionaryHard[hardKeys[i]];
			tempStringArray[i] = tempData.DEBUG_BTN_NAME;
		}
		debugger.setProblemSetText(2,tempStringArray[0],tempStringArray[1],tempStringArray[2],tempStringArray[3],tempStringArray[4],tempStringArray[5]);
		
		debugger.setProblemSetText(3,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
		
		debugger.setProblemSetText(4,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
		
	}
	
	public override void HandleDebugEvent (PMRadioBtn radioBtn) {
		base.HandleDebugEvent(radioBtn);
		
		// Any button other than the two variable buttons jumps to its difficulty and round.
		// Spawning stops, and InitEndRound sees loadRoundFromDebugger and starts that round
		// without advancing the count.
		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2") {
			
			loadRoundFromDebugger = true;
			
			currentDifficulty = radioBtn.btnDifficulty;
			
			currentRound = radioBtn.roundNum;
			
			runSpawnTimers = false;
			
			InitEndRound();
		}
	}
	
	public override void InitEndRound() {
		base.InitEndRound();
		
		// Debug jumps bypass the round count and the streak logic.
		if (loadRoundFromDebugger == true) {
			InitNewRound();
			loadRoundFromDebugger = false;
			return;
		}
		
		currentRound++;
		
		switch(currentDifficulty) {
			case 1:
			case 2:
				//for easy and hard, go to next level based on answer count
				if (userAnsweredWrong == true) {
					numCorrectRounds = 0;
				}else{
					numCorrectRounds++;
				}
				// A wrong answer resets the streak to zero and drops play back to easy; hard is
				// used only while the streak is at or above the threshold.
				if (numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY) {
					currentDifficulty = 1;
				}else{
					currentDifficulty = 2;
				}
				
				// Rounds 0 to 5 index the shuffled keys. After the sixth round currentRound
				// becomes 6, so it resets to 0 and play moves to explore.
				if (currentRound < 6) {
					InitNewRound();
				}else{
					currentRound = 0;
					currentDifficulty = 3;
					InitNewRound();
				}
				break;
			case 3:
				//for explore, offer to keep playing after a set number of rounds
				if (currentRound == PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP) {
					currentRound = 0;
					CreatePopUp("pop_up_type_in_the_car_keep_playing");
				} else {
					InitNewRound();
				}
				break;
		}
	}
	
	public override void InitNewRound() {
		base.InitNewRound();

		//reset wrong sign count
		wrongSignCount = 0;
		
		// Explore has no data entry: it gets a blank round whose only answer option is 1, and the
		// GPS is turned off; spawnSign and handleTappedSign handle difficulty 3 on their own
		// paths.
		switch(currentDifficulty) {
			case 1:
				currentCarRoundData = CarLevelData.carDictionaryEasy[easyKeys[currentRound]];
				break;
			
			case 2:
				currentCarRoundData = CarLevelData.carDictionaryHard[hardKeys[currentRound]];
				break;
			
			case 3:
				currentCarRoundData = new CarRoundData();
				currentCarRoundData.NAME = string.Empty;
				currentCarRoundData.DEBUG_BTN_NAME = string.Empty;
				currentCarRoundData.DIFFICULTY = 3;
				currentCarRoundData.ROUND_TYPE = string.Empty;
				currentCarRoundData.SIGN_ANSWER_OPTIONS = new int[1]{1};
				currentCarRoundData.ROUND_COLOR = string.Empty;
				currentCarRoundData.ROUND_SHAPE = string.Empty;
				currentCarRoundData.ROUND_NUMBER = 0;
				currentCarRoundData.ROUND_START_VO = string.Empty;
				currentCarRoundData.ROUND_END_VO = string.Empty;
				
				carGPS.turnOff();
				break;
			
		}
		
		carRoad.updateLineSpeed(2f, 7f);
		
		SetDebugGameInfoText();
		
		setCorrectWrongAnswerVO();
		
		PlayDifficultyIntroVO();
	}
	
	/// <summary>
	/// Loads the round into the GPS, shows it only for easy and hard, and arms the spawn timers.
	/// </summary>
	public void carIsAtTargetSpeed() {
		carGPS.setGPS(currentCarRoundData);
		
		if (currentDifficulty < 3) {
			carGPS.showGPS(1f);
		}
		
		initTimers();
	}
	
	private void initTimers() {
		setTreeTimer();
		setSignTimer();
		
		runSpawnTimers = true;
	}
	
	private void setTreeTimer() {
		// Float Random.Range can return either bound, giving a tree every 5 to 8 seconds and a
		// sign every 1.75 to 4 seconds of full-speed time.
		treeTimer = Random.Range(5f, 8f);
	}
	
	private void setSignTimer() {
		signTimer = Random.Range(1.75f, 4f);
	}
	
	public void spawnLineMask() {
		RoadLineMask temp = Instantiate(lineMask) as RoadLineMask;
		temp.transform.parent = carRoad.transform;
		
		temp.Init();
	}
	
	private void spawnTree() {
		string tPos = string.Empty;
		
		// Index 1 is checked last, so when both delays are running the tree goes left. With
		// neither running, tPos stays empty and initTree picks a side at random.
		if (spawnDelay[0] > 0) {
			tPos = "right";
		}
		if (spawnDelay[1] > 0) {
			tPos = "left";
		}
		
		CarTree temp = Instantiate(carTree) as CarTree;
		temp.transform.parent = treeContainer.transform;
		
		temp.initTree(tPos);
	}
	
	private void spawnRabbit(CarRoadSign sign, float delay = 0) {
		Rabbit temp = Instantiate(rabbitPrefab) as Rabbit;
		
		tk2dSprite sprite = temp.GetComponent<tk2dSprite>();
		
		if (sign.roadSide == "left") {
			temp.roadSide = -1;
		}
		if (sign.roadSide == "right") {
			temp.roadSide = 1;
		}
		
		temp.transform.parent = sign.transform;
		
		temp.delay = delay;
		
		temp.transform.localScale = Vector3.one*2;
		temp.transform.position = sign.transform.position;
		
		// Moves the rabbit 100 local units across from the sign and 1 unit back in z; a left sign
		// (roadSide -1) gives +100 on x. Right-side rabbits are mirrored.
		temp.transform.localPosition += new Vector3(-temp.roadSide*100,0,1);
		
		if (temp.roadSide == 1) {
			sprite.FlipX = true;
		}
	}
	
	private void spawnBird(CarRoadSign sign, float delay = 0, float moveX = 0) {
		Bird temp = Instantiate(birdPrefab) as Bird;
		
		tk2dSprite sprite = temp.GetComponent<tk2dSprite>();
		
		if (sign.roadSide == "left") {
			temp.roadSide = -1;
		}
		if (sign.roadSide == "right") {
			temp.roadSide = 1;
		}
		
		// Saves the prefab's own local position before parenting and restores it afterwards, so it
		// becomes an offset from the sign.
		Vector3 lPos = temp.transform.localPosition;
		
		temp.transform.parent = sign.transform;
		
		temp.delay = delay;
		temp.moveX = moveX;
		// The bird starts rising at 500 with flapDelay 0, so its first animation event flaps at
		// once.
		temp.moveY = 500;
		temp.flapDelay = 0;
		
		temp.transform.localScale = Vector3.one*1.5f;
		
		temp.transform.position = sign.transform.position;
		temp.transform.localPosition = lPos;
		
		if (temp.roadSide == 1) {
			sprite.FlipX = true;
		}
	}
	
	private void spawnSign() {
		int tSignID = 1;
		string tPos = string.Empty;
		int number = 0;
		
		if (spawnDelay[0] > 0) {
			tPos = "right";
		}
		if (spawnDelay[1] > 0) {
			tPos = "left";
		}
		
		// IDs run from 1 to max because the int Random.Range excludes its upper bound; explore
		// caps them at 10. ID 11 is the number sign, with a number from 1 to 9.
		int max = CarLevelData.carSignDictionary.Count;
		if (currentDifficulty == 3) {
			max = 10;
		}
		
		tSignID = Random.Range(1, max+1);
		if (tSignID == 11) {
			number = Random.Range(1, 10);
		}
		
		//clean up shape check
		if (currentCarRoundData.NAME == "shape_circle" && currentDifficulty != 3) {
			// Circle rounds outside explore reroll until the ID is not 6, drawing from the full
			// dictionary range.
			while(tSignID == 6) {
				tSignID = Random.Range(1, CarLevelData.carSignDictionary.Count+1);
			}
		}
		
		//make sure that you dont have the double of the same sign
		if (tSignID == previousSignID && tSignID != 11) {
			
			// A repeat moves to the next ID and wraps to 1 at max: a previous 4 with a new 4 gives
			// 5, while a repeated max gives 1.
			if (tSignID < max) {
				tSignID ++;
			}else{
				tSignID = 1;
			}
			
			Debug.Log("DUPLICATE FIX!");
		}
		
		//chosses between a shape or number if the clicked on sign is just numbers
		if (currentCarRoundData.ROUND_TYPE == "number" && Random.Range(0,2) == 0) {
			tSignID = 11;
		}
		
		// Draws a fresh number for every number sign, replacing any earlier draw.
		if (tSignID == 11) {
			Debug.Log("number!");
			number = Random.Range(1, 10);
		}
		
		//make sure that you dont have the double of the same sign the number
		if (tSignID == 11 && number == previousSignNum) {
			
			// A repeated number changes the sign to another ID by the same wrap rule; when max is
			// not above 11, that means sign 1.
			if (tSignID < max) {
				tSignID ++;
			}else{
				tSignID = 1;
			}
			
			Debug.Log("DUPLICATE FIX!");
		}
		
		if (currentDifficulty != 3) {
			//not explore round
			bool rWrong = false;
			// rWrong ends true when the sign is one of the round's answers, unless it is a number
			// sign whose number differs from the round number. wrongSignCount therefore counts
			// consecutive signs that are not answers.
			for (int i=0; i<currentCarRoundData.SIGN_ANSWER_OPTIONS.Length; i++) {
				int cOption = currentCarRoundData.SIGN_ANSWER_OPTIONS[i];
				if (tSignID == cOption) {
					rWrong = true;
				}
			}
			
			if (tSignID == 11 && number != currentCarRoundData.ROUND_NUMBER) {
				rWrong = false;
			}
			
			if (rWrong) {
				wrongSignCount = 0;
			}else{
				wrongSignCount ++;
				print("wrong: " + wrongSignCount);
			}
			
			if (wrongSignCount >= 5) {//if the user has 5 wrong signs in a row (could just be bad clicking)
				wrongSignCount = 0;
				
				// After five non-answers in a row, the options are shuffled and the first one is
				// forced; if that is the number sign, it uses the round number.
				ZUtils.ShuffleInt(currentCarRoundData.SIGN_ANSWER_OPTIONS);
				tSignID = currentCarRoundData.SIGN_ANSWER_OPTIONS[0];

				if (tSignID == 11) {
					number = currentCarRoundData.ROUND_NUMBER;
				}
				
				print("FORCE: "+tSignID+", "+number);
			}
		}
		
		// Stored after any forcing, so the next sign is compared with what was actually shown.
		previousSignID = tSignID;
		previousSignNum = number;
		
		CarSignData tempData = new CarSignData();
		// An unknown ID is logged and falls back to a new CarSignData.
		if (CarLevelData.carSignDictionary.ContainsKey(tSignID) == true) {
			tempData = CarLevelData.carSignDictionary[tSignID];
		}else{
			Debug.Log("BAD SIGN: "+tSignID);
		}
		
		CarRoadSign temp = Instantiate(carRoadSign) as CarRoadSign;
		
		// The sign keeps the round data because isCorrectSign reads the round number from it.
		temp.currentCarRoundData = currentCarRoundData;
		
		temp.transform.parent = signContainer.transform;
		
		temp.initRoadSign(tempData, number, tPos);
	}
	
	/// <summary>
	/// Removes itself from the voice-over callback, so each third explore tap triggers the pop-up
	/// once.
	/// </summary>
	private void ExploreVOComplete() {
		SoundManager.OnVOFinishCallback -= ExploreVOComplete;
		signCount = 0;
		CreatePopUp("pop_up_type_in_the_car_keep_playing");
	}
	
	public void handleTappedSign(CarRoadSign sign) {
		ResetInactiveTimer();
		
		// Taps are ignored while a pop-up is open or the spawn timers are stopped, so a round
		// counts only one correct tap.
		if (popUp != null) {
			return;
		}
		
		ignoreIntroStartVO = true;
		
		float sidePos = 0;
		
		if (sign.roadSide == "left") {
			sidePos = -1f;
		}
		if (sign.roadSide == "right") {
			sidePos = 1f;
		}
		
		if (runSpawnTimers == true) {
			// Explore plays the tapped sign's name. On the third tap the inactive timer stops, and
			// the keep-playing pop-up waits for that voice-over to finish.
			if (currentDifficulty == 3) {//explore
				
				SoundManager.PlayVoiceOverChain(new string[]{sign.currentCarSignData.SIGN_VO_NAME+PMGameData.CURRENT_LANGAUGE},GetCurrentSoundManagerID());
				
				signCount ++;
				Debug.Log(signCount);
				ResetInactiveTimer();
				if (signCount == 3) {
					runInactiveTimer = false;
					SoundManager.OnVOFinishCallback += ExploreVOComplete;
				}
			} else if (isCorrectSign(sign) == true) {//color, shape, number
				runInactiveTimer = false;
				
				SoundManager.PlaySceneSound("correct",GetCurrentSoundManagerID());
				
				runSpawnTimers = false;
				
				PlayRoundEndVO(currentCarRoundData.ROUND_END_VO, 0f);
				
				carRoad.slowDown = true;
				carRoad.speedUpDelay = 2;
				
				// The celebration is a coin flip: two rabbits half a second apart, or two birds
				// flying apart; for a right sign the first moves at +600 on x and the second at
				// -300.
				if (Random.Range(0,2) == 0) {
					spawnRabbit(sign);
					spawnRabbit(sign,0.5f);
				}else{
					spawnBird(sign,0f,600*sidePos);
					spawnBird(sign,0.15f,-300*sidePos);
				}
				
				SoundManager.PlaySceneSound("honk","InTheCar");
				
			} else {
				PlayNegativeVO();
				
				// InitEndRound reads this to reset the correct-answer streak.
				userAnsweredWrong = true;
			}
		}
	}
	
	/// <summary>
	/// Color and shape rounds are correct when the sign's ID is any answer option. Number rounds
	/// compare the sign's number with the round number stored on the sign. Any other round type
	/// returns false.
	/// </summary>
	private bool isCorrectSign(CarRoadSign sign) {
		bool isCorrect = false;
		
		for (int i=0; i<currentCarRoundData.SIGN_ANSWER_OPTIONS.Length; i++) {
			int tOption = currentCarRoundData.SIGN_ANSWER_OPTIONS[i];
			
			switch (currentCarRoundData.ROUND_TYPE) {
				case "color":
					if (sign.currentCarSignData.SIGN_ID == tOption) {
						isCorrect = true;
					}
					break;
				case "shape":
					if (sign.currentCarSignData.SIGN_ID == tOption) {
						isCorrect = true;
					}
					break;
				case "number":
					if (sign.currentCarRoundData.ROUND_NUMBER == sign.currentCarSignData.SIGN_NUMBER) {
						isCorrect = true;
					}
					break;
			}
		}
		
		return isCorrect;
	}
	
	/// <summary>
	/// Tweens the carSpeed field by name. Update and each RoadLineMask read it, so spawning and
	/// line movement follow this ramp.
	/// </summary>
	public void updateCarSpeed(float tweenTime, float targetSpeed) {
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInCubic);
		parms.Prop("carSpeed", targetSpeed);
		HOTween.To(this, tweenTime, parms);
	}
	
	public override void LoadNextScene () {
		base.LoadNextScene();
	}
	
	public override void AddListeners() {
		base.AddListeners();
	}
	
	public override void RemoveListeners() {
		base.RemoveListeners();
	}
	
	public override void HandleOnClickUIItem(tk2dUIItem obj) {
		base.HandleOnClickUIItem(obj);
	}
	
	public override void CreatePopUp(string popUpType) {
		base.CreatePopUp(popUpType);
	}
	
	public override void DestroyPopUp() {
		base.DestroyPopUp();
	}
	
	public override void HandlePopUpBtn(string btnName) {
		base.HandlePopUpBtn(btnName);
		
		// YesBtn starts another round at the current difficulty. NoBtn removes the listeners and
		// shows the black box, and BlackBoxShowComplete then loads the next scene.
		switch (btnName) {
			case "YesBtn":
				InitNewRound();
				break;
			case "NoBtn":
				RemoveListeners();
				blackBox.show();
				break;
		}
	}
	
	public override void LoadGameVO() {
		base.LoadGameVO();
	}
	
	public override void UnloadGameVO() {
		base.UnloadGameVO();
	}
	
	//POSITIVE AND NEGATIVE VO -----------------------------------------------START
	
	private void setCorrectWrongAnswerVO () {
		// Each round type gets its own shuffled set of negative voice-overs, with the counter
		// reset; explore's empty type matches no case and keeps the previous set.
		switch (currentCarRoundData.ROUND_TYPE) {
			case "shape":
				negativeVOIsRoundSpecific = true;
				negativeVOArrayCounter = 0;
				negativeVOArray = new string[3]{"in_the_car_483_","in_the_car_485_","in_the_car_487_"};
				ZUtils.ShuffleString(negativeVOArray);
				break;
			case "color":
				negativeVOIsRoundSpecific = true;
				negativeVOArrayCounter = 0;
				negativeVOArray = new string[2]{"in_the_car_483_","in_the_car_484_"};
				ZUtils.ShuffleString(negativeVOArray);
				break;
			case "number":
				negativeVOIsRoundSpecific = true;
				negativeVOArrayCounter = 0;
				negativeVOArray = new string[2]{"in_the_car_483_","in_the_car_486_"};
				ZUtils.ShuffleString(negativeVOArray);
				break;
		}
	}
	
	public override void PlayPositiveVO () {
		base.PlayPositiveVO();
	}
	
	public override void PlayNegativeVO () {
		base.PlayNegativeVO();
	}
	
	//POSITIVE AND NEGATIVE VO -----------------------------------------------END
	
	public override void PlayHelpVO() {
		base.PlayHelpVO();
		
		// Replays the round's start prompt when it has one.
		if (currentCarRoundData.ROUND_START_VO != string.Empty) {
			SoundManager.PlayVoiceOver(currentCarRoundData.ROUND_START_VO+PMGameData.CURRENT_LANGAUGE,GetCurrentSoundManagerID());
		}
		
		ignoreIntroStartVO = true;
		ResetWhiteRingTimer();
		ResetInactiveTimer();
	}
	
	public override void PlayDifficultyIntroVO() {
		base.PlayDifficultyIntroVO();
	}
	
	public override void DifficultyIntroVOComplete() {
		base.DifficultyIntroVOComplete();
		
		// Plays the round prompt right after the difficulty intro.
		PlayRoundIntroVO(currentCarRoundData.ROUND_START_VO);
	}
	
	public override void PlayRoundIntroVO(string VOName) {
		base.PlayRoundIntroVO(VOName);
	}
	
	public override void RoundIntroVOComplete() {
		base.RoundIntroVOComplete();
	}
	
	public override void PlayRoundEndVO(string VOName, float roundEndDelay = 0.1f) {
		base.PlayRoundEndVO(VOName,roundEndDelay);
	}
	
	public override void RoundEndVOComplete() {
		base.RoundEndVOComplete();
		InitEndRound();
	}
	
	public override void ResetInactiveTimer() {
		base.ResetInactiveTimer();
	}
	
	public override void InactiveTimerComplete() {
		base.InactiveTimerComplete();
		
		// Restarts the inactive timer, so help repeats for as long as the player stays idle.
		ResetInactiveTimer();
		
		PlayHelpVO();
	}
	
	public override void PlayInactiveVO(string voName = "") {
		base.PlayInactiveVO(voName);
	}
	
	public override void InactiveVOComplete() {
		base.InactiveVOComplete();
	}
	
	public override void ResetWhiteRingTimer() {
		base.ResetWhiteRingTimer();
	}
	
	public override void WhiteRingTimerComplete() {
		base.WhiteRingTimerComplete();
	}
	
	public override void CreateWhiteRing() {
		base.CreateWhiteRing();
	}
	
	public override void DestroyWhiteRing() {
		base.DestroyWhiteRing();
	}
	
	public override void PauseGame() {
		base.PauseGame();
	}
	
	private void Update() {
		base.Update();
		
		// Below carRoad.maxSpeed, the side delays and both spawn timers stay frozen.
		if (carSpeed >= carRoad.maxSpeed) {
			for (int i=0; i<2; i++) {
				if (spawnDelay[i] > 0) {
					spawnDelay[i] -= 1*Time.deltaTime;
				}
			}
			
			//SPAWN TIMERS
			if (runSpawnTimers == true) {
				// The timers tick only while at least one side's delay has run out.
				if (spawnDelay[0] <= 0 || spawnDelay[1] <= 0) {
					
					bool hasTree = false;
					if (treeTimer > 0) {
						treeTimer -= Time.deltaTime;
					}else{
						spawnTree();
						
						setTreeTimer();
						
						hasTree = true;
					}
					
					if (signTimer > 0) {
						signTimer -= Time.deltaTime;
					}else{
						// A tree spawned this frame blocks the sign, but the sign timer is still
						// rearmed; if both timers expire together, you get one tree and a fresh
						// wait for the sign.
						if (hasTree == false) {
							spawnSign();
						}
						
						setSignTimer();
					}
				}
			}
		}
	}
	
	private void LateUpdate() {
		base.LateUpdate();
	}

	private void OnGUI() {
		base.OnGUI();
	}

	private void OnDisable() {
		base.OnDisable();
	}
	
	private void OnDestroy() {
		base.OnDestroy();
	}
}
