/*
 * Runs an in-game debug panel that survives scene loads, reads optional settings from a text file
 * beside the game data, and shows the running game's difficulty, round, problem set and
 * wrong-answer state. Its setter methods fill the panel's labels and buttons. PMRadioBtn instances
 * forward their clicks to handleRadioBtnClicked. A difficulty click sets the next scene to the
 * current one, and a round or variable click is passed to the game's HandleDebugEvent. Clicks do
 * nothing until canDebug is true, and every case but the show/hide toggle needs currentGameBase to
 * be non-null. Update shows the toggle only while hiddenDebuggerEnabled is set and a game is
 * attached.
 */
using System;
using UnityEngine;
using System.IO;

public class PMDebugger : MonoBehaviour
{
	public const string version = "VERSION 2.4.13";
	public bool hiddenDebuggerEnabled = true;
	public GameBase currentGameBase;
	public bool soundMute;
	public string jumpToGame;
	
	public PMRadioBtn showHideBtn;
	public bool showDebugger;
	public bool canDebug;
	public int difficultyToLoad;
	
	public GameObject content;
	public tk2dTextMesh versionTXT;
	public GameObject containerGameInfo;
	public tk2dTextMesh gameNameTXT;
	public tk2dTextMesh currentDifficultyTXT;
	public tk2dTextMesh currentRoundTXT;
	public tk2dTextMesh currentProblemSetTXT;
	public tk2dTextMesh numRoundsCorrectTXT;
	public tk2dTextMesh answeredWrongTXT;
	
	public GameObject containerDifficultyRestart;
	public PMRadioBtn easyRadioBtn;
	public PMRadioBtn hardRadioBtn;
	public PMRadioBtn exploreRadioBtn;
	public PMRadioBtn freeplayRadioBtn;
	
	public GameObject containerProblemSets;
	public PMRadioBtn variableBtn1;
	public PMRadioBtn variableBtn2;
	
	public GameObject easyRoundsContainer;
	public tk2dTextMesh easySetTitleTXT;
	public PMRadioBtn easyRound1Btn;
	public PMRadioBtn easyRound2Btn;
	public PMRadioBtn easyRound3Btn;
	public PMRadioBtn easyRound4Btn;
	public PMRadioBtn easyRound5Btn;
	public PMRadioBtn easyRound6Btn;
	
	public GameObject hardRoundsContainer;
	public tk2dTextMesh hardSetTitleTXT;
	public PMRadioBtn hardRound1Btn;
	public PMRadioBtn hardRound2Btn;
	public PMRadioBtn hardRound3Btn;
	public PMRadioBtn hardRound4Btn;
	public PMRadioBtn hardRound5Btn;
	public PMRadioBtn hardRound6Btn;

	public GameObject exploreRoundsContainer;
	public tk2dTextMesh exploreSetTitleTXT;
	public PMRadioBtn exploreRound1Btn;
	public PMRadioBtn exploreRound2Btn;
	public PMRadioBtn exploreRound3Btn;
	public PMRadioBtn exploreRound4Btn;
	public PMRadioBtn exploreRound5Btn;
	public PMRadioBtn exploreRound6Btn;
	
	public GameObject freeplayRoundsContainer;
	public tk2dTextMesh freeplaySetTitleTXT;
	public PMRadioBtn freeplayRound1Btn;
	public PMRadioBtn freeplayRound2Btn;
	public PMRadioBtn freeplayRound3Btn;
	public PMRadioBtn freeplayRound4Btn;
	public PMRadioBtn freeplayRound5Btn;
	public PMRadioBtn freeplayRound6Btn;
	
	void Start()
	{
		// Kept alive across scene loads, so fields such as difficultyToLoad and soundMute outlive
		// the scene that set them.
		DontDestroyOnLoad(gameObject);
		
		// The settings file is optional; without it soundMute keeps its serialized value and
		// jumpToGame is left as it was.
		string path = Path.Combine(Application.dataPath, "debugParams.txt");
		
		if(File.Exists(path))
		{
			
			string fileContent = File.ReadAllText(path);
			// One key=value pair per line: the line mute=true sets soundMute to true, and a jumpTo
			// line stores its value in jumpToGame.
			string[] parameters = fileContent.Split('\n');
			
			
			foreach( string tempParam in parameters )
			{
				print("DEBUG: " + tempParam);
				string[] pair = tempParam.Split('=');
				// Lines starting with // and lines without an '=' are skipped, and unknown keys
				// fall through the switch; only the text between the first and second '=' is used
				// as the value.
				if(!pair[0].StartsWith("//") && pair.Length > 1)
				{
					switch(pair[0])
					{
						case "mute":
							// TryParse sets soundMute to false when the text is not a boolean.
							bool.TryParse(pair[1], out soundMute);
							break;
						case "jumpTo":
							jumpToGame = pair[1];
							print("jumpToGame: " + jumpToGame);
							break;
					}
				}
			}
			
			// Finds an active PMDebugger in the scene and turns its hidden debugger on whenever
			// the settings file exists.
			PMDebugger debugger = FindObjectOfType(typeof(PMDebugger)) as PMDebugger;
			if(debugger)
			{
				debugger.hiddenDebuggerEnabled = true;
			}
			
		}
		// Applied whether or not the file was read; it pauses audio while soundMute is true.
		AudioListener.pause = soundMute;
	}
	
	
	/// <summary>
	/// Returns the panel to a detached state: no game, debugging off, content hidden and variable
	/// buttons cleared. Because canDebug becomes false, every non-variable PMRadioBtn switches
	/// itself off on its next Update.
	/// </summary>
	public void reset() 
	{
		this.canDebug = false;
		this.currentGameBase = null;
		this.content.gameObject.SetActive(false);
		this.resetVariableBtns();
		this.showHideBtn.toggleBtnOff();
		this.versionTXT.text = PMDebugger.version;
		// Round buttons carry zero-based indices, so Round1Btn of each difficulty gets 0 and
		// Round6Btn gets 5, the same zero-based form that setGameInfoText displays plus one.
		this.easyRound1Btn.roundNum = 0; this.hardRound1Btn.roundNum = 0; this.exploreRound1Btn.roundNum = 0; this.freeplayRound1Btn.roundNum = 0;
		this.easyRound2Btn.roundNum = 1; this.hardRound2Btn.roundNum = 1; this.exploreRound2Btn.roundNum = 1; this.freeplayRound2Btn.roundNum = 1;
		this.easyRound3Btn.roundNum = 2; this.hardRound3Btn.roundNum = 2; this.exploreRound3Btn.roundNum = 2; this.freeplayRound3Btn.roundNum = 2;
		this.easyRound4Btn.roundNum = 3; this.hardRound4Btn.roundNum = 3; this.exploreRound4Btn.roundNum = 3; this.freeplayRound4Btn.roundNum = 3;
		this.easyRound5Btn.roundNum = 4; this.hardRound5Btn.roundNum = 4; this.exploreRound5Btn.roundNum = 4; this.freeplayRound5Btn.roundNum = 4;
		this.easyRound6Btn.roundNum = 5; this.hardRound6Btn.roundNum = 5; this.exploreRound6Btn.roundNum = 5; this.freeplayRound6Btn.roundNum = 5;
		
		// Re-applies the mute flag so the audio pause state matches soundMute after each reset.
		AudioListener.pause = soundMute;
	}
	
	/// <summary>
	/// Unchecks, blanks and hides both variable buttons. setProblemSetText only touches round
	/// buttons, so they stay hidden until something else reactivates them.
	/// </summary>
	public void resetVariableBtns()
	{
		this.variableBtn1.toggleBtnOff();
		this.variableBtn2.toggleBtnOff();
		this.variableBtn1.setAllTextTo(string.Empty);
		this.variableBtn2.setAllTextTo(string.Empty);
		this.variableBtn1.gameObject.SetActive(false);
		this.variableBtn2.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Unchecking the show/hide toggle keeps its state in line with the hidden content.
	/// </summary>
	public void closeDebugger()
	{
		this.content.gameObject.SetActive(false);
		this.showHideBtn.toggleBtnOff();	
	}
	
	/// <summary>
	/// roundDifficulty uses 1 easy, 2 hard, 3 explore and 4 freeplay; any other value leaves the
	/// previous difficulty text. roundNum is zero-based, so roundNum 0 is shown as CURRENT ROUND:
	/// 1.
	/// </summary>
	public void setGameInfoText(string gameName, int roundDifficulty, int roundNum, string problemSetName, int numCorrectRounds)
	{
		this.gameNameTXT.text = gameName;
		
		if(roundDifficulty == 1) { this.currentDifficultyTXT.text = "CURRENT DIFFICULTY: EASY"; }
		if(roundDifficulty == 2) { this.currentDifficultyTXT.text = "CURRENT DIFFICULTY: HARD"; }
		if(roundDifficulty == 3) { this.currentDifficultyTXT.text = "CURRENT DIFFICULTY: EXPLORE"; }
		if(roundDifficulty == 4) { this.currentDifficultyTXT.text = "CURRENT DIFFICULTY: FREEPLAY"; }
		
		this.currentRoundTXT.text = "CURRENT ROUND: " + (roundNum + 1).ToString();
		this.currentProblemSetTXT.text = "CURRENT PROBLEM SET: " + problemSetName;
		this.numRoundsCorrectTXT.text = "NUMBER OF CONSECUTIVE ROUNDS CORRECT: " + numCorrectRounds.ToString();
	}
	
	/// <summary>
	/// Buttons a game does not offer are hidden by deactivating their GameObjects.
	/// </summary>
	public void setDifficultyBtns(bool showEasy, bool showHard, bool showExplore, bool showFreeplay)
	{
		this.easyRadioBtn.gameObject.SetActive(showEasy);
		this.hardRadioBtn.gameObject.SetActive(showHard);
		this.exploreRadioBtn.gameObject.SetActive(showExplore);
		this.freeplayRadioBtn.gameObject.SetActive(showFreeplay);
	}
	
	public void setProblemSetTitles(string easyTitle, string hardTitle, string exploreTitle, string freeplayTitle)
	{
		this.easySetTitleTXT.text = easyTitle;
		this.hardSetTitleTXT.text = hardTitle;
		this.exploreSetTitleTXT.text = exploreTitle;
		this.freeplaySetTitleTXT.text = freeplayTitle;
	}
	
	/// <summary>
	/// Labels up to six round buttons for one difficulty from 1 to 4; any other difficulty falls
	/// back to the easy buttons through the initial assignments. Every button is first shown and
	/// relabelled, then each one with an empty name is hidden. For example, setProblemSetText(2,
	/// "A", "B") shows hard rounds 1 and 2 and hides hard rounds 3 to 6.
	/// </summary>
	public void setProblemSetText(int difficulty, string btn1Name = "", string btn2Name = "", string btn3Name = "", string btn4Name = "", string btn5Name = "", string btn6Name = "")
	{
		PMRadioBtn btn1 = this.easyRound1Btn;
		PMRadioBtn btn2 = this.easyRound2Btn;
		PMRadioBtn btn3 = this.easyRound3Btn;
		PMRadioBtn btn4 = this.easyRound4Btn;
		PMRadioBtn btn5 = this.easyRound5Btn;
		PMRadioBtn btn6 = this.easyRound6Btn;
		
		switch(difficulty)
		{
			case 1:
				btn1 = this.easyRound1Btn;
				btn2 = this.easyRound2Btn;
				btn3 = this.easyRound3Btn;
				btn4 = this.easyRound4Btn;
				btn5 = this.easyRound5Btn;
				btn6 = this.easyRound6Btn;
				break;
			
			case 2:
				btn1 = this.hardRound1Btn;
				btn2 = this.hardRound2Btn;
				btn3 = this.hardRound3Btn;
				btn4 = this.hardRound4Btn;
				btn5 = this.hardRound5Btn;
				btn6 = this.hardRound6Btn;
				break;
			
			case 3:
				btn1 = this.exploreRound1Btn;
				btn2 = this.exploreRound2Btn;
				btn3 = this.exploreRound3Btn;
				btn4 = this.exploreRound4Btn;
				btn5 = this.exploreRound5Btn;
				btn6 = this.exploreRound6Btn;
				break;
			
			case 4:
				btn1 = this.freeplayRound1Btn;
				btn2 = this.freeplayRound2Btn;
				btn3 = this.freeplayRound3Btn;
				btn4 = this.freeplayRound4Btn;
				btn5 = this.freeplayRound5Btn;
				btn6 = this.freeplayRound6Btn;
				break;
		}
		
		btn1.gameObject.SetActive(true);
		btn2.gameObject.SetActive(true);
		btn3.gameObject.SetActive(true);
		btn4.gameObject.SetActive(true);
		btn5.gameObject.SetActive(true);
		btn6.gameObject.SetActive(true);
		
		btn1.setAllTextTo(btn1Name);
		btn2.setAllTextTo(btn2Name);
		btn3.setAllTextTo(btn3Name);
		btn4.setAllTextTo(btn4Name);
		btn5.setAllTextTo(btn5Name);
		btn6.setAllTextTo(btn6Name);
		
		if(btn1Name == string.Empty) { btn1.gameObject.SetActive(false); }
		if(btn2Name == string.Empty) { btn2.gameObject.SetActive(false); }
		if(btn3Name == string.Empty) { btn3.gameObject.SetActive(false); }
		if(btn4Name == string.Empty) { btn4.gameObject.SetActive(false); }
		if(btn5Name == string.Empty) { btn5.gameObject.SetActive(false); }
		if(btn6Name == string.Empty) { btn6.gameObject.SetActive(false); }
	}
	
	/// <summary>
	/// Cases are chosen by the clicked button's GameObject name, so a button renamed in the scene
	/// no longer matches any case.
	/// </summary>
	public void handleRadioBtnClicked(PMRadioBtn radioBtn)
	{
		if(!this.canDebug) { return; }
		switch(radioBtn.name)
		{
			case "ShowHideRadioBtn":
				// The button has already flipped isActive before this call, so the content follows
				// the button's new state.
				if(radioBtn.isActive) { this.content.gameObject.SetActive(true); } else { this.content.gameObject.SetActive(false); }
				break;
			
			case "EasyRadioBtn":
				this.difficultyToLoad = 1;
				// Sets the next scene to the current one and shows the game's blackBox;
				// difficultyToLoad uses the same 1 to 4 codes as setGameInfoText.
				PMGameData.NEXT_SCENE_INDEX = PMGameData.CURRENT_SCENE_INDEX;
				this.currentGameBase.blackBox.show();
				break;
			
			case "HardRadioBtn":
				this.difficultyToLoad = 2;
				PMGameData.NEXT_SCENE_INDEX = PMGameData.CURRENT_SCENE_INDEX;
				this.currentGameBase.blackBox.show();
				break;
				
			case "ExploreRadioBtn":
				this.difficultyToLoad = 3;
				PMGameData.NEXT_SCENE_INDEX = PMGameData.CURRENT_SCENE_INDEX;
				this.currentGameBase.blackBox.show();
				break;
				
			case "FreeplayRadioBtn":
				difficultyToLoad = 4;
				PMGameData.NEXT_SCENE_INDEX = PMGameData.CURRENT_SCENE_INDEX;
				this.currentGameBase.blackBox.show();
				break;
			
			case "EasyRound1Btn": case "EasyRound2Btn": case "EasyRound3Btn": case "EasyRound4Btn": case "EasyRound5Btn": case "EasyRound6Btn":
			case "HardRound1Btn": case "HardRound2Btn": case "HardRound3Btn": case "HardRound4Btn": case "HardRound5Btn": case "HardRound6Btn": 
			case "ExploreRound1Btn": case "ExploreRound2Btn": case "ExploreRound3Btn": case "ExploreRound4Btn": case "ExploreRound5Btn": case "ExploreRound6Btn": 
			case "FreeplayRound1Btn": case "FreeplayRound2Btn": case "FreeplayRound3Btn": case "FreeplayRound4Btn": case "FreeplayRound5Btn": case "FreeplayRound6Btn": 
				// Round buttons reach the game with the roundNum set in reset, and the panel
				// closes after the pick.
				this.currentGameBase.HandleDebugEvent(radioBtn);
				this.closeDebugger();
				break;
				
			case "VariableRadioBtn1":
			case "VariableRadioBtn2":
				// Variable buttons also go to the game but leave the panel open, so both can be
				// toggled in turn.
				this.currentGameBase.HandleDebugEvent(radioBtn);
				break;
		}
	}
	
	/// <summary>
	/// Runs every frame: it refreshes the wrong-answer line from the attached game and shows the
	/// toggle only while the hidden debugger is enabled and a game is attached; otherwise it hides
	/// the toggle.
	/// </summary>
	void Update()
	{
		if (hiddenDebuggerEnabled)
		{
			
			if(this.currentGameBase != null )
			{
				// The text is only assigned when it differs, so an unchanged count causes no
				// write.
				if(this.answeredWrongTXT.text != "ANSWERED WRONG THIS ROUND: " + this.currentGameBase.userAnsweredWrong.ToString())
				{
					this.answeredWrongTXT.text = "ANSWERED WRONG THIS ROUND: " + this.currentGameBase.userAnsweredWrong.ToString();
				}
				
				if(!showHideBtn.gameObject.activeInHierarchy)
				{
					this.showHideBtn.gameObject.SetActive(true);
				}
			}
			else
			{
				if(this.showHideBtn.gameObject.activeInHierarchy)
				{
					this.showHideBtn.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			if (this.showHideBtn.gameObject.activeInHierarchy)
			{
				this.showHideBtn.gameObject.SetActive(false);
			}
		}
	}
}
