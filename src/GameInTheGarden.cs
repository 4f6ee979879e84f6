/*
 * Runs a pattern-completion garden game in which each round fills dirt plots with a flower pattern
 * and offers six seed packets, and the player drags seeds onto plots to continue the pattern.
 * After the scene fades in, CreateRounds loads key lists from GardenLevelData, and InitNewRound
 * picks a GardenData for the current difficulty, builds its dirt and seed arrays, and hands it to
 * the dirt and seed packet containers. Seed packets call createSeed and released seeds come back
 * through releaseSeed. After allFlowersPlanted, the chain runs through the round-end voice-over, a
 * reward animation, hiding the packets and InitEndRound, which picks the next difficulty and
 * round. currentDifficulty and currentRound, shared with GameBase, steer that progression: 1 easy,
 * 2 hard, 3 explore and 4 freeplay, matching the debugger's problem-set columns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameInTheGarden : GameBase
{
	public GardenData currentGardenData;
	/// <summary>
	/// Keys into GardenLevelData's easy, hard and explore dictionaries, filled by CreateRounds and
	/// indexed by currentRound; the hard and explore lists are shuffled, while the easy list keeps
	/// the dictionary's key order.
	/// </summary>
	private string[] easyKeys;
	private string[] hardKeys;
	private string[] exploreKeys;
	/// <summary>
	/// Counts easy rounds started since the last non-easy round; InitEndRound sends a player whose
	/// six rounds were all easy straight to freeplay, skipping explore.
	/// </summary>
	private int numEasyRoundsInARow;
	public GardenDirtContainer dirtContainer;
	public GardenSeedPacketContainer seedPacketContainer;
	public GardenSeed gardenSeed;
	/// <summary>
	/// Gates createSeed; createRewardAnimation clears it so no seed can be pulled out during the
	/// reward.
	/// </summary>
	public bool canCreateSeed;
	public GardenRewardItem gardenRewardItem;
	/// <summary>
	/// Index of the next entry of rewardTypes; zeroed in Start and wrapped back to 0 by
	/// getNextRewardID.
	/// </summary>
	public int rewardCounter;
	public List<int> dirtFlowerListType = new List<int>();
	public List<string> dirtFlowerListColor = new List<string>();
	/// <summary>
	/// Reward animals are shuffled once per scene in InitScene and then handed out in turn, so
	/// eight rewards pass before any animal repeats.
	/// </summary>
	public string[] rewardTypes = new string[]
	{
		"rabbit",
		"bee",
		"penguin",
		"raccoon",
		"owl",
		"kangaroo",
		"bird",
		"chicken"
	};
	/// <summary>
	/// Pool of type and colour combinations keyed as colour followed by type, such as "blue3";
	/// rebuilt for each TRANSLATE round and emptied as seeds are drawn from it.
	/// </summary>
	public static Dictionary<string, FlowerItem> translateDictionary;
	private static Dictionary<string, int> ds;

	private void Awake()
	{
		base.Awake();
	}

	private void OnEnable()
	{
		base.OnEnable();
	}

	/// <summary>
	/// Sets the scene index and zeroes the reward counter before the base start, then initialises
	/// the scene.
	/// </summary>
	private void Start()
	{
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_IN_THE_GARDEN;
		this.rewardCounter = 0;
		base.Start();
		this.InitScene();
	}

	public override void InitScene()
	{
		base.InitScene();
		this.introVOEasy = "in_the_garden_362_";
		this.introVOHard = string.Empty;
		this.introVOExplore = string.Empty;
		this.introVOFreeplay = "in_the_garden_383_";
		this.inactiveVONameEasy = string.Empty;
		this.inactiveVONameHard = string.Empty;
		this.inactiveVONameExplore = string.Empty;
		this.inactiveVONameFreeplay = string.Empty;
		this.blackBox.currentScene = base.gameObject;
		// Fixes the reward order for this visit to the scene.
		ZUtils.ShuffleString(this.rewardTypes);
		// Hiding the black box fades the scene in; BlackBoxHideComplete then starts the first
		// round.
		this.blackBox.hide();
	}

	public override void BlackBoxHideComplete()
	{
		base.BlackBoxHideComplete();
		this.AddListeners();
		// Rounds must be created before InitNewRound, because it reads the key arrays that
		// CreateRounds fills.
		this.CreateRounds();
		this.InitNewRound();
	}

	public override void BlackBoxShowComplete()
	{
		base.BlackBoxShowComplete();
		// The black box is shown when the player declines to keep playing, so its completion leads
		// to the next scene.
		this.LoadNextScene();
	}

	public override void CreateRounds()
	{
		base.CreateRounds();
		// Must run first: the three key arrays are copied from the dictionaries this call fills.
		GardenLevelData.createRounds();
		List<string> list = new List<string>(GardenLevelData.gardenDictionaryEasy.Keys);
		this.easyKeys = list.ToArray();
		List<string> list2 = new List<string>(GardenLevelData.gardenDictionaryHard.Keys);
		this.hardKeys = list2.ToArray();
		ZUtils.ShuffleString(this.hardKeys);
		List<string> list3 = new List<string>(GardenLevelData.gardenDictionaryExplore.Keys);
		this.exploreKeys = list3.ToArray();
		ZUtils.ShuffleString(this.exploreKeys);
		this.SetDebugProblemSetText();
		this.SetupDebugVariableBtns();
	}

	public override void SetDebugGameInfoText()
	{
		base.SetDebugGameInfoText();
		// Explore rounds show the round's pattern, while the other difficulties show its debug
		// button name.
		if (this.currentDifficulty == 1 || this.currentDifficulty == 2 || this.currentDifficulty == 4)
		{
			this.debugger.setGameInfoText("IN THE GARDEN", this.currentDifficulty, this.currentRound, this.currentGardenData.DEBUG_BTN_NAME, this.numCorrectRounds);
		}
		if (this.currentDifficulty == 3)
		{
			this.debugger.setGameInfoText("IN THE GARDEN", this.currentDifficulty, this.currentRound, this.currentGardenData.PATTERN, this.numCorrectRounds);
		}
	}

	public override void SetupDebugVariableBtns()
	{
		base.SetupDebugVariableBtns();
	}

	public override void SetDebugProblemSetText()
	{
		base.SetDebugProblemSetText();
		this.debugger.setDifficultyBtns(true, true, true, true);
		this.debugger.setProblemSetTitles("EASY", "HARD", "EXPLORE", string.Empty);
		// Assumes at least six easy keys, six hard keys and three explore keys; the fixed indexes
		// below throw if a list is shorter.
		string[] array = new string[this.easyKeys.Length];
		for (int i = 0; i < this.easyKeys.Length; i++)
		{
			GardenData gardenData = GardenLevelData.gardenDictionaryEasy[this.easyKeys[i]];
			array[i] = gardenData.DEBUG_BTN_NAME;
		}
		this.debugger.setProblemSetText(1, array[0], array[1], array[2], array[3], array[4], array[5]);
		array = new string[this.hardKeys.Length];
		for (int j = 0; j < this.hardKeys.Length; j++)
		{
			GardenData gardenData2 = GardenLevelData.gardenDictionaryHard[this.hardKeys[j]];
			array[j] = gardenData2.DEBUG_BTN_NAME;
		}
		this.debugger.setProblemSetText(2, array[0], array[1], array[2], array[3], array[4], array[5]);
		array = new string[this.exploreKeys.Length];
		for (int k = 0; k < this.exploreKeys.Length; k++)
		{
			GardenData gardenData3 = GardenLevelData.gardenDictionaryExplore[this.exploreKeys[k]];
			array[k] = gardenData3.DEBUG_BTN_NAME;
		}
		this.debugger.setProblemSetText(3, array[0], array[1], array[2], string.Empty, string.Empty, string.Empty);
		// The freeplay column has no fixed problems, so all its labels are blank.
		this.debugger.setProblemSetText(4, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	public override void HandleDebugEvent(PMRadioBtn radioBtn)
	{
		base.HandleDebugEvent(radioBtn);
		// The two variable buttons are left to the base class; any other button is a round button
		// carrying its difficulty and round number.
		if (radioBtn.name != "VariableRadioBtn1" && radioBtn.name != "VariableRadioBtn2")
		{
			// This flag makes InitEndRound skip progression and load the chosen round as is;
			// InitNewRound clears it again.
			this.loadRoundFromDebugger = true;
			this.currentDifficulty = radioBtn.btnDifficulty;
			this.currentRound = radioBtn.roundNum;
			this.InitEndRound();
		}
	}

	/// <summary>
	/// Clears the finished round, then advances. Easy and hard share one round index from 0 to 5. A
	/// wrong answer in a round resets the streak and drops back to easy, and
	/// NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY correct rounds in a row switch to hard. After index
	/// 5 the game moves to three explore rounds and then freeplay, or goes straight to freeplay if
	/// all six rounds were easy.
	/// </summary>
	public override void InitEndRound()
	{
		base.InitEndRound();
		// Removes seeds still held or lying in the scene before the containers reset, so none
		// carry over into the next round.
		this.destroyAnySeedsTheUserHas();
		this.dirtContainer.reset();
		this.seedPacketContainer.reset();
		if (this.loadRoundFromDebugger)
		{
			this.InitNewRound();
			return;
		}
		// Example: after the sixth easy or hard round, currentRound becomes 6, so the branch below
		// leaves this stage.
		this.currentRound++;
		switch (this.currentDifficulty)
		{
		case 1:
		case 2:
			// userAnsweredWrong is set by releaseSeed on any rejected drop during the round.
			if (this.userAnsweredWrong)
			{
				this.numCorrectRounds = 0;
			}
			else
			{
				this.numCorrectRounds++;
			}
			if (this.numCorrectRounds < PMGameData.NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY)
			{
				this.currentDifficulty = 1;
			}
			else
			{
				this.currentDifficulty = 2;
			}
			if (this.currentRound < 6)
			{
				this.InitNewRound();
			}
			else if (this.numEasyRoundsInARow == 6)
			{
				this.currentRound = 0;
				this.currentDifficulty = 4;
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
			// Explore has three rounds, indexes 0 to 2, matching the three explore labels in the
			// debugger.
			if (this.currentRound < 3)
			{
				this.InitNewRound();
			}
			else
			{
				this.currentRound = 0;
				this.currentDifficulty = 4;
				this.InitNewRound();
			}
			break;
		case 4:
			// Freeplay keeps counting rounds; at the threshold the count restarts and a pop-up
			// asks whether to keep playing, instead of a new round starting.
			if (this.currentRound >= PMGameData.NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP)
			{
				this.currentRound = 0;
				this.CreatePopUp("pop_up_type_in_the_garden_keep_playing");
			}
			else
			{
				this.InitNewRound();
			}
			break;
		}
	}

	public override void InitNewRound()
	{
		base.InitNewRound();
		// Clears any hint ring left over from the last round.
		this.DestroyWhiteRing();
		switch (this.currentDifficulty)
		{
		case 1:
			// Each case looks up its own key list by currentRound, so currentRound must stay below
			// that list's length.
			this.numEasyRoundsInARow++;
			this.currentGardenData = GardenLevelData.gardenDictionaryEasy[this.easyKeys[this.currentRound]];
			this.createRoundData();
			break;
		case 2:
			this.numEasyRoundsInARow = 0;
			this.currentGardenData = GardenLevelData.gardenDictionaryHard[this.hardKeys[this.currentRound]];
			this.createRoundData();
			break;
		case 3:
			this.numEasyRoundsInARow = 0;
			this.currentGardenData = GardenLevelData.gardenDictionaryExplore[this.exploreKeys[this.currentRound]];
			this.createRoundData();
			break;
		case 4:
			this.numEasyRoundsInARow = 0;
			// Freeplay always uses the "freeplay" entry, then replaces its flower arrays with
			// random ones.
			this.currentGardenData = GardenLevelData.gardenDictionary["freeplay"];
			this.createFreeplayRoundData();
			break;
		}
		// The wrong-answer voice-overs come from the newly chosen round, so this must follow the
		// switch.
		this.setCorrectWrongAnswerVO();
		this.loadRoundFromDebugger = false;
		// Both containers receive the finished round data, so the arrays must be filled before
		// these calls.
		this.dirtContainer.initNewRound(this.currentGardenData);
		this.seedPacketContainer.initNewRound(this.currentGardenData);
		this.PlayDifficultyIntroVO();
		this.SetDebugGameInfoText();
	}

	/// <summary>
	/// Builds a freeplay round of twenty empty plots and six random seeds.
	/// </summary>
	private void createFreeplayRoundData()
	{
		this.currentGardenData.DIRT_FLOWER_TYPES = new int[20];
		this.currentGardenData.DIRT_FLOWER_COLORS = new string[20];
		int i = 0;
		while (i < 20)
		{
			// Type 0 with colour "none" marks an open plot, and releaseSeed accepts any seed on
			// such a plot.
			this.currentGardenData.DIRT_FLOWER_TYPES[i] = 0;
			this.currentGardenData.DIRT_FLOWER_COLORS[i] = "none";
			i++;
		}
		this.currentGardenData.SEED_FLOWER_TYPES = new int[6];
		this.currentGardenData.SEED_FLOWER_COLORS = new string[6];
		int[] array = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5
		};
		ZUtils.ShuffleInt(array);
		int[] array2 = new int[]
		{
			1,
			2,
			3,
			4
		};
		string[] array3 = new string[]
		{
			"blue",
			"purple",
			"red",
			"yellow"
		};
		ZUtils.ShuffleInt(array2);
		ZUtils.ShuffleString(array3);
		// Types come in pairs from the shuffled list; shuffled {3,1,4,2} gives 3,3,1,1,4,2.
		int[] array4 = new int[]
		{
			array2[0],
			array2[0],
			array2[1],
			array2[1],
			array2[2],
			array2[3]
		};
		// Unity's integer Random.Range excludes its upper bound, so Range(0,2) picks one of the
		// first two shuffled colours and Range(2,4) one of the last two. The two seeds of each
		// paired type therefore never share a colour, and the last two seeds may take any colour.
		string[] array5 = new string[]
		{
			array3[UnityEngine.Random.Range(0, 2)],
			array3[UnityEngine.Random.Range(2, 4)],
			array3[UnityEngine.Random.Range(0, 2)],
			array3[UnityEngine.Random.Range(2, 4)],
			array3[UnityEngine.Random.Range(0, 4)],
			array3[UnityEngine.Random.Range(0, 4)]
		};
		// The shuffled index array moves each type together with its colour, so the pairs stay
		// matched while their slots change.
		this.currentGardenData.SEED_FLOWER_TYPES = new int[]
		{
			array4[array[0]],
			array4[array[1]],
			array4[array[2]],
			array4[array[3]],
			array4[array[4]],
			array4[array[5]]
		};
		this.currentGardenData.SEED_FLOWER_COLORS = new string[]
		{
			array5[array[0]],
			array5[array[1]],
			array5[array[2]],
			array5[array[3]],
			array5[array[4]],
			array5[array[5]]
		};
	}

	/// <summary>
	/// Builds dirt and seed arrays from PATTERN and the SAME_FLOWER_TYPE or SAME_FLOWER_COLORS
	/// flag, using freshly shuffled types 1 to 4 and colours. The dirt shows the pattern once, and
	/// the six seeds hold the pieces needed to continue it plus distractors.
	/// </summary>
	private void createRoundData()
	{
		int[] array = new int[]
		{
			1,
			2,
			3,
			4
		};
		string[] array2 = new string[]
		{
			"blue",
			"purple",
			"red",
			"yellow"
		};
		ZUtils.ShuffleInt(array);
		ZUtils.ShuffleString(array2);
		// These stay empty unless PATTERN is "AB", "ABB" or "ABC" with one of the two flags set;
		// the seed indexing below needs six entries, so any other round data throws there.
		int[] array3 = new int[0];
		string[] array4 = new string[0];
		if (this.currentGardenData.PATTERN == "AB")
		{
			// Same type, alternating colours: with shuffled type 2 first and colours red then blue
			// first, the dirt shows red 2 then blue 2. The seeds are type 2 in all four colours
			// plus two other types in red and blue, so both needed seeds are present.
			if (this.currentGardenData.SAME_FLOWER_TYPE)
			{
				this.currentGardenData.DIRT_FLOWER_TYPES = new int[]
				{
					array[0],
					array[0]
				};
				this.currentGardenData.DIRT_FLOWER_COLORS = new string[]
				{
					array2[0],
					array2[1]
				};
				array3 = new int[]
				{
					array[0],
					array[0],
					array[0],
					array[0],
					array[1],
					array[2]
				};
				array4 = new string[]
				{
					array2[0],
					array2[1],
					array2[2],
					array2[3],
					array2[0],
					array2[1]
				};
			}
			// If both flags are set, this block runs second and its arrays replace the ones above.
			if (this.currentGardenData.SAME_FLOWER_COLORS)
			{
				this.currentGardenData.DIRT_FLOWER_TYPES = new int[]
				{
					array[0],
					array[1]
				};
				this.currentGardenData.DIRT_FLOWER_COLORS = new string[]
				{
					array2[0],
					array2[0]
				};
				// Every type appears once in the pattern colour, and two extra seeds repeat the
				// first two types in one of the other three colours, so they match a pattern type
				// but not its colour.
				array3 = new int[]
				{
					array[0],
					array[1],
					array[2],
					array[3],
					array[0],
					array[1]
				};
				array4 = new string[]
				{
					array2[0],
					array2[0],
					array2[0],
					array2[0],
					array2[UnityEngine.Random.Range(1, 4)],
					array2[UnityEngine.Random.Range(1, 4)]
				};
			}
		}
		// ABB repeats the second element, giving red 2, blue 2, blue 2 in the same-type case.
		if (this.currentGardenData.PATTERN == "ABB")
		{
			if (this.currentGardenData.SAME_FLOWER_TYPE)
			{
				this.currentGardenData.DIRT_FLOWER_TYPES = new int[]
				{
					array[0],
					array[0],
					array[0]
				};
				this.currentGardenData.DIRT_FLOWER_COLORS = new string[]
				{
					array2[0],
					array2[1],
					array2[1]
				};
				array3 = new int[]
				{
					array[0],
					array[0],
					array[0],
					array[0],
					array[1],
					array[2]
				};
				// The last two seeds may take any colour; their types already differ from the
				// pattern's.
				array4 = new string[]
				{
					array2[0],
					array2[1],
					array2[2],
					array2[3],
					array2[UnityEngine.Random.Range(0, 4)],
					array2[UnityEngine.Random.Range(0, 4)]
				};
			}
			if (this.currentGardenData.SAME_FLOWER_COLORS)
			{
				this.currentGardenData.DIRT_FLOWER_TYPES = new int[]
				{
					array[0],
					array[1],
					array[1]
				};
				this.currentGardenData.DIRT_FLOWER_COLORS = new string[]
				{
					array2[0],
					array2[0],
					array2[0]
				};
				array3 = new int[]
				{
					array[0],
					array[1],
					array[2],
					array[3],
					array[0],
					array[1]
				};
				array4 = new string[]
				{
					array2[0],
					array2[0],
					array2[0],
					array2[0],
					array2[UnityEngine.Random.Range(1, 4)],
					array2[UnityEngine.Random.Range(1, 4)]
				};
			}
		}
		if (this.currentGardenData.PATTERN == "ABC")
		{
			if (this.currentGardenData.SAME_FLOWER_TYPE)
			{
				this.currentGardenData.DIRT_FLOWER_TYPES = new int[]
				{
					array[0],
					array[0],
					array[0]
				};
				this.currentGardenData.DIRT_FLOWER_COLORS = new string[]
				{
					array2[0],
					array2[1],
					array2[2]
				};
				array3 = new int[]
				{
					array[0],
					array[0],
					array[0],
					array[0],
					array[1],
					array[2]
				};
				// For ABC the extra seeds use only the three pattern colours, so they differ from
				// the needed seeds by type alone.
				array4 = new string[]
				{
					array2[0],
					array2[1],
					array2[2],
					array2[3],
					array2[UnityEngine.Random.Range(0, 3)],
					array2[UnityEngine.Random.Range(0, 3)]
				};
			}
			if (this.currentGardenData.SAME_FLOWER_COLORS)
			{
				this.currentGardenData.DIRT_FLOWER_TYPES = new int[]
				{
					array[0],
					array[1],
					array[2]
				};
				this.currentGardenData.DIRT_FLOWER_COLORS = new string[]
				{
					array2[0],
					array2[0],
					array2[0]
				};
				array3 = new int[]
				{
					array[0],
					array[1],
					array[2],
					array[3],
					array[0],
					array[1]
				};
				array4 = new string[]
				{
					array2[0],
					array2[0],
					array2[0],
					array2[0],
					array2[UnityEngine.Random.Range(1, 4)],
					array2[UnityEngine.Random.Range(1, 4)]
				};
			}
		}
		int[] array5 = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5
		};
		// One shuffled index order moves types and colours together so each seed keeps its pair;
		// the USER_CREATES_ANSWER block reuses the same order.
		ZUtils.ShuffleInt(array5);
		this.currentGardenData.SEED_FLOWER_TYPES = new int[]
		{
			array3[array5[0]],
			array3[array5[1]],
			array3[array5[2]],
			array3[array5[3]],
			array3[array5[4]],
			array3[array5[5]]
		};
		this.currentGardenData.SEED_FLOWER_COLORS = new string[]
		{
			array4[array5[0]],
			array4[array5[1]],
			array4[array5[2]],
			array4[array5[3]],
			array4[array5[4]],
			array4[array5[5]]
		};
		// Rounds where the player makes up the answer discard the pattern seeds and use a random
		// mix built like freeplay's: two type pairs plus two singles, with each pair's colours
		// drawn from different halves of the shuffled colours.
		if (this.currentGardenData.USER_CREATES_ANSWER)
		{
			int[] array6 = new int[]
			{
				1,
				2,
				3,
				4
			};
			string[] array7 = new string[]
			{
				"blue",
				"purple",
				"red",
				"yellow"
			};
			ZUtils.ShuffleInt(array6);
			ZUtils.ShuffleString(array7);
			int[] array8 = new int[]
			{
				array6[0],
				array6[0],
				array6[1],
				array6[1],
				array6[2],
				array6[3]
			};
			string[] array9 = new string[]
			{
				array7[UnityEngine.Random.Range(0, 2)],
				array7[UnityEngine.Random.Range(2, 4)],
				array7[UnityEngine.Random.Range(0, 2)],
				array7[UnityEngine.Random.Range(2, 4)],
				array7[UnityEngine.Random.Range(0, 4)],
				array7[UnityEngine.Random.Range(0, 4)]
			};
			this.currentGardenData.SEED_FLOWER_TYPES = new int[]
			{
				array8[array5[0]],
				array8[array5[1]],
				array8[array5[2]],
				array8[array5[3]],
				array8[array5[4]],
				array8[array5[5]]
			};
			this.currentGardenData.SEED_FLOWER_COLORS = new string[]
			{
				array9[array5[0]],
				array9[array5[1]],
				array9[array5[2]],
				array9[array5[3]],
				array9[array5[4]],
				array9[array5[5]]
			};
		}
		// TRANSLATE rounds replace every seed with a combination that never appears among the dirt
		// flowers.
		if (this.currentGardenData.PATTERN_TYPE == "TRANSLATE")
		{
			this.createFullFlowerTypesColorsDictionary();
			for (int i = 0; i < this.currentGardenData.DIRT_FLOWER_TYPES.Length; i++)
			{
				int num = this.currentGardenData.DIRT_FLOWER_TYPES[i];
				string flowerColor = this.currentGardenData.DIRT_FLOWER_COLORS[i];
				int num2 = num;
				// Builds the same colour-plus-type key as createFullFlowerTypesColorsDictionary,
				// so "red" and 2 give "red2"; a repeated dirt flower just removes an already
				// missing key.
				string text = flowerColor + num2;
				GameInTheGarden.translateDictionary.Remove(text);
			}
			for (int j = 0; j < this.currentGardenData.SEED_FLOWER_TYPES.Length; j++)
			{
				List<string> list = new List<string>(GameInTheGarden.translateDictionary.Keys);
				string[] array10 = list.ToArray();
				UnityEngine.MonoBehaviour.print(array10.Length);
				// Draws uniformly from the remaining keys and removes the drawn one, so the six
				// seeds are distinct; of 16 combinations at most 3 are removed for the dirt,
				// leaving at least 13.
				int num3 = UnityEngine.Random.Range(0, GameInTheGarden.translateDictionary.Keys.Count);
				string key = array10[num3];
				FlowerItem flowerItem = GameInTheGarden.translateDictionary[key];
				this.currentGardenData.SEED_FLOWER_TYPES[j] = flowerItem.FLOWER_TYPE;
				this.currentGardenData.SEED_FLOWER_COLORS[j] = flowerItem.FLOWER_COLOR;
				GameInTheGarden.translateDictionary.Remove(key);
			}
		}
	}

	/// <summary>
	/// Fills the static pool with all 16 combinations of types 1 to 4 and the four colours,
	/// replacing any earlier pool.
	/// </summary>
	private void createFullFlowerTypesColorsDictionary()
	{
		int[] array = new int[]
		{
			1,
			2,
			3,
			4
		};
		string[] array2 = new string[]
		{
			"blue",
			"purple",
			"red",
			"yellow"
		};
		GameInTheGarden.translateDictionary = new Dictionary<string, FlowerItem>();
		for (int i = 0; i < array.Length; i++)
		{
			int num = array[i];
			for (int j = 0; j < array2.Length; j++)
			{
				string text = array2[j];
				FlowerItem flowerItem = new FlowerItem();
				flowerItem.NAME = text + num;
				flowerItem.FLOWER_TYPE = num;
				flowerItem.FLOWER_COLOR = text;
				GameInTheGarden.translateDictionary.Add(flowerItem.NAME, flowerItem);
			}
		}
	}

	/// <summary>
	/// Stops both timers so no hint or help plays while the round changes.
	/// </summary>
	public void handleSeedPacketsHidden()
	{
		this.runWhiteRingTimer = false;
		this.runInactiveTimer = false;
		this.InitEndRound();
	}

	/// <summary>
	/// Spawns a draggable seed for a tapped packet at the pointer. canGrabSeed stays false until
	/// releaseSeed runs, so only one seed is held at a time.
	/// </summary>
	public void createSeed(GardenSeedPacket seedPacket)
	{
		if (!this.canCreateSeed)
		{
			return;
		}
		this.ResetInactiveTimer();
		if (this.whiteRing != null)
		{
			this.whiteRing.hideRing(0.5f);
		}
		SoundManager.PlaySceneSound("tap_sfx", "Shared", true, false, 0f);
		int flowerIDNum = seedPacket.flowerIDNum;
		string flowerColor = seedPacket.flowerColor;
		// Converts the pointer to world space at z -5.
		Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -5f));
		GardenSeed gardenSeed = UnityEngine.Object.Instantiate(this.gardenSeed, position, Quaternion.identity) as GardenSeed;
		gardenSeed.freeplaySoundID = seedPacket.freeplaySoundID;
		gardenSeed.initSeed(flowerIDNum, flowerColor);
		gardenSeed.stuckToMouse = true;
		this.seedPacketContainer.canGrabSeed = false;
	}

	/// <summary>
	/// Used for the first seed dropped on an unset plot: marks its packet as used, records the
	/// seed's type and colour as that plot's answer, grows the plot's flower and plants the seed.
	/// </summary>
	public void updateDirtUserAnswers(GardenSeed seed)
	{
		GardenSeedPacket seedPacketFromSeed = this.seedPacketContainer.getSeedPacketFromSeed(seed);
		seedPacketFromSeed.hasBeenUsedToSetDirt = true;
		GardenDirt currentDirt = seed.currentDirt;
		this.dirtContainer.setDirtFlowerAnswers(currentDirt, seed.seedID, seed.seedColor);
		GardenFlower componentInChildren = currentDirt.GetComponentInChildren<GardenFlower>();
		componentInChildren.initFlower(seed.seedID, seed.seedColor);
		currentDirt.moveSeedToPlantingPosition(seed);
		this.DestroyWhiteRing();
	}

	/// <summary>
	/// A seed dropped off any plot, or on a plot that has grown or is busy, is destroyed without
	/// penalty. An unset plot takes it as the answer if its packet has not set another plot. A set
	/// plot takes it only on a type and colour match, and an open freeplay plot takes any seed.
	/// Every other case counts as a wrong answer, and each rejected drop restarts the hint ring
	/// timer.
	/// </summary>
	public void releaseSeed(GardenSeed seed)
	{
		this.ResetInactiveTimer();
		GardenDirt currentDirt = seed.currentDirt;
		this.seedPacketContainer.canGrabSeed = true;
		if (currentDirt != null)
		{
			currentDirt.freeplaySoundID = seed.freeplaySoundID;
			this.ignoreIntroStartVO = true;
			if (!currentDirt.flowerHasGrown && !currentDirt.processingSeed)
			{
				if (!currentDirt.flowerIsSet)
				{
					GardenSeedPacket seedPacketFromSeed = this.seedPacketContainer.getSeedPacketFromSeed(seed);
					// One packet can define only one plot's answer; reusing it on a second unset
					// plot counts as wrong.
					if (!seedPacketFromSeed.hasBeenUsedToSetDirt)
					{
						this.updateDirtUserAnswers(seed);
					}
					else
					{
						this.PlayNegativeVO();
						this.userAnsweredWrong = true;
						seed.hideAndDestroy();
						this.ResetWhiteRingTimer();
						this.runWhiteRingTimer = true;
					}
				}
				else if (currentDirt.flowerID == seed.seedID && currentDirt.flowerColor == seed.seedColor)
				{
					GardenFlower componentInChildren = currentDirt.GetComponentInChildren<GardenFlower>();
					componentInChildren.initFlower(seed.seedID, seed.seedColor);
					currentDirt.moveSeedToPlantingPosition(seed);
					this.DestroyWhiteRing();
					// A correct seed also stops the hint ring timer.
					this.runWhiteRingTimer = false;
				}
				else if (currentDirt.flowerID == 0 && currentDirt.flowerColor == "none")
				{
					GardenFlower componentInChildren2 = currentDirt.GetComponentInChildren<GardenFlower>();
					componentInChildren2.initFlower(seed.seedID, seed.seedColor);
					currentDirt.moveSeedToPlantingPosition(seed);
				}
				else
				{
					this.PlayNegativeVO();
					this.userAnsweredWrong = true;
					seed.hideAndDestroy();
					this.ResetWhiteRingTimer();
					this.runWhiteRingTimer = true;
				}
			}
			else
			{
				seed.hideAndDestroy();
				this.ResetWhiteRingTimer();
				this.runWhiteRingTimer = true;
			}
		}
		else
		{
			seed.hideAndDestroy();
			this.ResetWhiteRingTimer();
			this.runWhiteRingTimer = true;
		}
	}

	public void handleFlowerGrown()
	{
		this.ResetInactiveTimer();
		// Moves the dirt container on to the next plot needing an answer, which CreateWhiteRing
		// uses as the hint position.
		this.dirtContainer.findNextAvailableAnswer();
	}

	public void handleSeedPlanted()
	{
		this.ResetInactiveTimer();
	}

	/// <summary>
	/// Ends input for the round, stopping and resetting both timers, before the round-end
	/// voice-over; RoundEndVOComplete then starts the reward.
	/// </summary>
	public void allFlowersPlanted()
	{
		PMGameData.CAN_PLAY_TAP_VO = false;
		this.seedPacketContainer.canGrabSeed = false;
		this.runWhiteRingTimer = false;
		this.ResetWhiteRingTimer();
		this.runInactiveTimer = false;
		this.ResetInactiveTimer();
		this.seedPacketContainer.removeListeners();
		this.PlayRoundEndVO(string.Empty, 0.1f);
	}

	/// <summary>
	/// Blocks new seeds, cuts any voice-over and spawns the reward item under the dirt container
	/// with the next animal and the dirt container's reward data.
	/// </summary>
	private void createRewardAnimation()
	{
		this.canCreateSeed = false;
		this.seedPacketContainer.canGrabSeed = false;
		SoundManager.StopVoiceOver(true);
		this.ignoreIntroStartVO = true;
		GardenRewardItem gardenRewardItem = UnityEngine.Object.Instantiate<GardenRewardItem>(this.gardenRewardItem);
		gardenRewardItem.transform.parent = this.dirtContainer.transform;
		gardenRewardItem.initRewardItem(this.getNextRewardID(), this.dirtContainer.getDirtRewards());
		this.ResetInactiveTimer();
		this.runInactiveTimer = false;
	}

	/// <summary>
	/// Example: with counter 7, the eighth entry is returned and the counter wraps to 0.
	/// </summary>
	private string getNextRewardID()
	{
		string result = this.rewardTypes[this.rewardCounter];
		this.rewardCounter++;
		if (this.rewardCounter >= this.rewardTypes.Length)
		{
			this.rewardCounter = 0;
		}
		return result;
	}

	public void rewardAnimationComplete()
	{
		// Finds the reward item in the scene by type and destroys it before the packets are
		// hidden.
		GardenRewardItem gardenRewardItem = UnityEngine.Object.FindObjectOfType(typeof(GardenRewardItem)) as GardenRewardItem;
		UnityEngine.Object.Destroy(gardenRewardItem.gameObject);
		this.seedPacketContainer.hideSeedPackets();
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

	/// <summary>
	/// YesBtn starts another freeplay round at once, with currentRound already zeroed by
	/// InitEndRound; NoBtn removes listeners and shows the black box, whose completion loads the
	/// next scene.
	/// </summary>
	public override void HandlePopUpBtn(string btnName)
	{
		base.HandlePopUpBtn(btnName);
		string text = btnName;
		if (text != null)
		{
			if (text == "YesBtn")
			{
				this.currentDifficulty = 4;
				this.InitNewRound();
				return;
			}
			if (text == "NoBtn")
			{
				this.RemoveListeners();
				this.blackBox.show();
				return;
			}
		}
	}

	private void destroyAnySeedsTheUserHas()
	{
		// Destroys every seed object in the scene, held or not.
		GardenSeed[] array = UnityEngine.Object.FindObjectsOfType(typeof(GardenSeed)) as GardenSeed[];
		GardenSeed[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			GardenSeed gardenSeed = array2[i];
			UnityEngine.Object.Destroy(gardenSeed.gameObject);
		}
	}

	private void setCorrectWrongAnswerVO()
	{
		// Switches negative voice-over to the round's own wrong-answer list, shuffled, starting
		// from its first entry.
		this.negativeVOIsRoundSpecific = true;
		this.negativeVOArrayCounter = 0;
		this.negativeVOArray = this.currentGardenData.ROUND_WRONG_ANSWER_VO;
		ZUtils.ShuffleString(this.negativeVOArray);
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

	/// <summary>
	/// After the base help, freeplay replays its intro and any round with a start voice-over
	/// replays that, each name with the current language code appended; both timers then restart.
	/// </summary>
	public override void PlayHelpVO()
	{
		base.PlayHelpVO();
		if (this.currentDifficulty == 4)
		{
			SoundManager.PlayVoiceOver(this.introVOFreeplay + PMGameData.CURRENT_LANGAUGE, this.GetCurrentSoundManagerID(), 0f, false, false);
		}
		if (this.currentGardenData.ROUND_START_VO != string.Empty)
		{
			SoundManager.PlayVoiceOver(this.currentGardenData.ROUND_START_VO + PMGameData.CURRENT_LANGAUGE, this.GetCurrentSoundManagerID(), 0f, false, false);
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
		// The round's start voice-over follows the difficulty intro.
		this.PlayRoundIntroVO(this.currentGardenData.ROUND_START_VO);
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
		// Tap voice-overs are switched off before the base schedules the round end.
		PMGameData.CAN_PLAY_TAP_VO = false;
		base.PlayRoundEndVO(VOName, roundEndDelay);
	}

	public override void RoundEndVOComplete()
	{
		base.RoundEndVOComplete();
		this.createRewardAnimation();
	}

	public override void ResetInactiveTimer()
	{
		base.ResetInactiveTimer();
	}

	/// <summary>
	/// When the player is idle, help voice-over plays and the idle timer starts over.
	/// </summary>
	public override void InactiveTimerComplete()
	{
		base.InactiveTimerComplete();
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

	/// <summary>
	/// Places the hint ring under the dirt container at the next plot needing an answer, offset 100
	/// units lower on z, then sets up its scale and alpha animation and starts it.
	/// </summary>
	public override void CreateWhiteRing()
	{
		base.CreateWhiteRing();
		this.whiteRing.transform.parent = this.dirtContainer.transform;
		Vector3 localPosition = this.dirtContainer.nextDirtAnswer.transform.localPosition;
		this.whiteRing.transform.localPosition = new Vector3(localPosition.x, localPosition.y, localPosition.z - 100f);
		this.whiteRing.setupScale(0f, 0.75f, 1f);
		this.whiteRing.setupAlpha(true, 0f, 0.25f, 1f);
		this.whiteRing.runAnimation(0f);
	}

	public override void DestroyWhiteRing()
	{
		base.DestroyWhiteRing();
	}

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
