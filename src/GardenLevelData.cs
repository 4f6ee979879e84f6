/*
 * Builds a static table of garden round settings keyed by round name, then splits it into smaller
 * tables by difficulty. Start fills gardenDictionary with sixteen hand-written entries. The static
 * createRounds reads that table and rebuilds the easy, hard and explore tables from each entry's
 * DIFFICULTY, so it has to run after Start has filled the master table. All four tables are
 * static, so every instance and every caller shares the same ones. printData writes one entry's
 * fields to the Unity log.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// As a MonoBehaviour this must be on an active GameObject for Unity to call Start, but the tables
/// it fills are static and so outlive any one instance.
/// </summary>
public class GardenLevelData : MonoBehaviour {

	/// <summary>
	/// Master table of every round, keyed by NAME; it is null until Start runs and is replaced by a
	/// new dictionary each time Start runs.
	/// </summary>
	public static Dictionary<string, GardenData> gardenDictionary;
	/// <summary>
	/// Holds the DIFFICULTY 1 rounds, easy_1 to easy_6, and stays null until createRounds is
	/// called.
	/// </summary>
	public static Dictionary<string, GardenData> gardenDictionaryEasy;
	/// <summary>
	/// Holds the DIFFICULTY 2 rounds, hard_1 to hard_6, and stays null until createRounds is
	/// called.
	/// </summary>
	public static Dictionary<string, GardenData> gardenDictionaryHard;
	/// <summary>
	/// Holds the DIFFICULTY 3 rounds, explore_1 to explore_3; no subset table holds the freeplay
	/// entry.
	/// </summary>
	public static Dictionary<string, GardenData> gardenDictionaryExplore;

	/// <summary>
	/// Unity calls Start once before this component's first frame update. Each block below starts
	/// from a new GardenData, so no setting carries over from the previous block. Dictionary.Add
	/// throws ArgumentException on a repeated key, so every new round needs a NAME not used above.
	/// </summary>
	void Start() {

		// A new dictionary is created here rather than cleared, so any code still holding the
		// previous reference keeps the previous entries.
		gardenDictionary = new Dictionary<string, GardenData> ();

		// One variable is reused for every block; each block reassigns it to a new GardenData
		// before setting its fields.
		GardenData fillData;

		// Easy rounds use two rows. EXAMPLE_ARRAY has one flag per dirt slot, so its length equals
		// NUM_DIRT_ROWS times NUM_DIRT_PER_ROW: here 2 x 8 = 16, with the first row all true and
		// the second row all false.
		fillData = new GardenData ();
		fillData.NAME = "easy_1";
		fillData.DEBUG_BTN_NAME = "DUPLICATE: AB-1";
		fillData.DIFFICULTY = 1;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 8;
		fillData.PATTERN = "AB";
		fillData.PATTERN_TYPE = "DUPLICATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true,
									  false, false, false, false, false, false, false, false};
		// The four flower arrays are left empty rather than null, so loops over them, such as
		// those in printData, run zero times instead of throwing.
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_363_1_";
		fillData.ROUND_END_VO = "in_the_garden_363_2_";
		// Every easy round lists these same two wrong-answer entries, while the hard and explore
		// rounds list only one.
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_371_", "in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		// The easy blocks are added in the order 1, 3, 5, 2, 4, 6. Lookups go by key, so this
		// order does not change which entry a name returns.
		fillData = new GardenData ();
		fillData.NAME = "easy_3";
		fillData.DEBUG_BTN_NAME = "DUPLICATE: ABB-1";
		fillData.DIFFICULTY = 1;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABB";
		fillData.PATTERN_TYPE = "DUPLICATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		// A three-letter pattern gets nine slots per row, a multiple of its length, just as AB
		// gets eight. That gives 2 x 9 = 18 flags.
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true, true,
									  false, false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_364_1_";
		fillData.ROUND_END_VO = "in_the_garden_364_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_371_", "in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);
		
		fillData = new GardenData ();
		fillData.NAME = "easy_5";
		fillData.DEBUG_BTN_NAME = "DUPLICATE: ABC-1";
		fillData.DIFFICULTY = 1;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABC";
		fillData.PATTERN_TYPE = "DUPLICATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true, true,
									  false, false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_365_1_";
		fillData.ROUND_END_VO = "in_the_garden_365_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_371_", "in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);
		
		// easy_2 repeats easy_1's settings and audio names, and only NAME and DEBUG_BTN_NAME
		// differ. The same holds for easy_4 against easy_3 and for easy_6 against easy_5.
		fillData = new GardenData ();
		fillData.NAME = "easy_2";
		fillData.DEBUG_BTN_NAME = "DUPLICATE: AB-2";
		fillData.DIFFICULTY = 1;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 8;
		fillData.PATTERN = "AB";
		fillData.PATTERN_TYPE = "DUPLICATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true,
									  false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_363_1_";
		fillData.ROUND_END_VO = "in_the_garden_363_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_371_", "in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "easy_4";
		fillData.DEBUG_BTN_NAME = "DUPLICATE: ABB-2";
		fillData.DIFFICULTY = 1;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABB";
		fillData.PATTERN_TYPE = "DUPLICATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true, true,
									  false, false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_364_1_";
		fillData.ROUND_END_VO = "in_the_garden_364_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_371_", "in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "easy_6";
		fillData.DEBUG_BTN_NAME = "DUPLICATE: ABC-2";
		fillData.DIFFICULTY = 1;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABC";
		fillData.PATTERN_TYPE = "DUPLICATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true, true,
									  false, false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_365_1_";
		fillData.ROUND_END_VO = "in_the_garden_365_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_371_", "in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		// Hard rounds use a single row, so EXAMPLE_ARRAY has exactly NUM_DIRT_PER_ROW flags.
		fillData = new GardenData ();
		fillData.NAME = "hard_1";
		fillData.DEBUG_BTN_NAME = "COMPLETE: AB";
		fillData.DIFFICULTY = 2;
		fillData.NUM_DIRT_ROWS = 1;
		fillData.NUM_DIRT_PER_ROW = 8;
		fillData.PATTERN = "AB";
		fillData.PATTERN_TYPE = "COMPLETE";
		// hard_1 sets the flower flags the other way from the easy rounds, with SAME_FLOWER_TYPE
		// false and SAME_FLOWER_COLORS true. hard_4 to hard_6 and explore_3 do the same.
		fillData.SAME_FLOWER_TYPE = false;
		fillData.SAME_FLOWER_COLORS = true;
		fillData.USER_CREATES_ANSWER = false;
		// In the COMPLETE rounds the false flags sit among true ones. For example, hard_1 is false
		// only at indexes 4 and 6 of its 8 slots.
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, false, true, false, true};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_373_1_";
		fillData.ROUND_END_VO = "in_the_garden_373_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "hard_2";
		fillData.DEBUG_BTN_NAME = "COMPLETE: ABB";
		fillData.DIFFICULTY = 2;
		fillData.NUM_DIRT_ROWS = 1;
		fillData.NUM_DIRT_PER_ROW = 12;
		fillData.PATTERN = "ABB";
		fillData.PATTERN_TYPE = "COMPLETE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		// Twelve slots hold four repeats of ABB. The false flags fall at indexes 6, 7 and 9.
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, false, false, true, false, true, true};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_374_1_";
		fillData.ROUND_END_VO = "in_the_garden_374_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "hard_3";
		fillData.DEBUG_BTN_NAME = "COMPLETE: ABC";
		fillData.DIFFICULTY = 2;
		fillData.NUM_DIRT_ROWS = 1;
		fillData.NUM_DIRT_PER_ROW = 12;
		fillData.PATTERN = "ABC";
		fillData.PATTERN_TYPE = "COMPLETE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		// For hard_3 the false flags fall at indexes 6, 9 and 10 of 12.
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, false, true, true, false, false, true};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_375_1_";
		fillData.ROUND_END_VO = "in_the_garden_375_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "hard_4";
		fillData.DEBUG_BTN_NAME = "EXTEND: AB";
		fillData.DIFFICULTY = 2;
		fillData.NUM_DIRT_ROWS = 1;
		fillData.NUM_DIRT_PER_ROW = 8;
		fillData.PATTERN = "AB";
		fillData.PATTERN_TYPE = "EXTEND";
		fillData.SAME_FLOWER_TYPE = false;
		fillData.SAME_FLOWER_COLORS = true;
		fillData.USER_CREATES_ANSWER = false;
		// In the EXTEND rounds every false flag comes after all the true ones: here four true,
		// then four false.
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_366_1_";
		fillData.ROUND_END_VO = "in_the_garden_366_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_369_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "hard_5";
		fillData.DEBUG_BTN_NAME = "EXTEND: ABB";
		fillData.DIFFICULTY = 2;
		fillData.NUM_DIRT_ROWS = 1;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABB";
		fillData.PATTERN_TYPE = "EXTEND";
		fillData.SAME_FLOWER_TYPE = false;
		fillData.SAME_FLOWER_COLORS = true;
		fillData.USER_CREATES_ANSWER = false;
		// hard_5 and hard_6 both use nine slots, six true followed by three false.
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_367_1_";
		fillData.ROUND_END_VO = "in_the_garden_367_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_369_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "hard_6";
		fillData.DEBUG_BTN_NAME = "EXTEND: ABC";
		fillData.DIFFICULTY = 2;
		fillData.NUM_DIRT_ROWS = 1;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABC";
		fillData.PATTERN_TYPE = "EXTEND";
		fillData.SAME_FLOWER_TYPE = false;
		fillData.SAME_FLOWER_COLORS = true;
		fillData.USER_CREATES_ANSWER = false;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_368_1_";
		fillData.ROUND_END_VO = "in_the_garden_368_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_369_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		// The explore rounds are the only entries with USER_CREATES_ANSWER true. Their
		// EXAMPLE_ARRAY uses the same two-row layout as the easy rounds.
		fillData = new GardenData ();
		fillData.NAME = "explore_1";
		fillData.DEBUG_BTN_NAME = "TRANSLATE: AB";
		fillData.DIFFICULTY = 3;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 8;
		fillData.PATTERN = "AB";
		fillData.PATTERN_TYPE = "TRANSLATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = true;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true, 
											 false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		// explore_1 and explore_3 share one start string, while explore_2 and explore_3 share one
		// end string.
		fillData.ROUND_START_VO = "in_the_garden_381_";
		fillData.ROUND_END_VO = "in_the_garden_376_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "explore_2";
		fillData.DEBUG_BTN_NAME = "TRANSLATE: ABB";
		fillData.DIFFICULTY = 3;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABB";
		fillData.PATTERN_TYPE = "TRANSLATE";
		fillData.SAME_FLOWER_TYPE = true;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = true;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true, true,
											 false, false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_382_";
		fillData.ROUND_END_VO = "in_the_garden_378_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		fillData = new GardenData ();
		fillData.NAME = "explore_3";
		fillData.DEBUG_BTN_NAME = "TRANSLATE: ABC";
		fillData.DIFFICULTY = 3;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 9;
		fillData.PATTERN = "ABC";
		fillData.PATTERN_TYPE = "TRANSLATE";
		fillData.SAME_FLOWER_TYPE = false;
		fillData.SAME_FLOWER_COLORS = true;
		fillData.USER_CREATES_ANSWER = true;
		fillData.EXAMPLE_ARRAY = new bool[] {true, true, true, true, true, true, true, true, true,
											 false, false, false, false, false, false, false, false, false};
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "in_the_garden_381_";
		fillData.ROUND_END_VO = "in_the_garden_378_2_";
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {"in_the_garden_372_"};
		gardenDictionary.Add (fillData.NAME, fillData);

		// DIFFICULTY 4 matches none of the checks in createRounds, so freeplay can be reached only
		// through gardenDictionary.
		fillData = new GardenData ();
		fillData.NAME = "freeplay";
		fillData.DEBUG_BTN_NAME = "FREEPLAY";
		fillData.DIFFICULTY = 4;
		fillData.NUM_DIRT_ROWS = 2;
		fillData.NUM_DIRT_PER_ROW = 10;
		fillData.PATTERN = "FREEPLAY";
		fillData.PATTERN_TYPE = "FREEPLAY";
		fillData.SAME_FLOWER_TYPE = false;
		fillData.SAME_FLOWER_COLORS = false;
		fillData.USER_CREATES_ANSWER = false;
		// new bool[20] gives 2 x 10 flags, all false by default. This keeps the rule that the
		// array length equals rows times slots per row.
		fillData.EXAMPLE_ARRAY = new bool[20];
		fillData.DIRT_FLOWER_TYPES = new int[] {};
		fillData.DIRT_FLOWER_COLORS = new string[] {};
		fillData.SEED_FLOWER_TYPES = new int[] {};
		fillData.SEED_FLOWER_COLORS = new string[] {};
		fillData.ROUND_START_VO = "";
		fillData.ROUND_END_VO = "";
		// This is the only entry with an empty wrong-answer array, so code that indexes it must
		// check Length first.
		fillData.ROUND_WRONG_ANSWER_VO = new string[] {};
		gardenDictionary.Add (fillData.NAME, fillData);		

	}


	/// <summary>
	/// This needs Start to have run first; while gardenDictionary is still null, reading its Keys
	/// throws NullReferenceException. Each call discards the three previous subset tables and
	/// refills them from the current master table.
	/// </summary>
	public static void createRounds() {

		gardenDictionaryEasy = new Dictionary<string, GardenData>();

		gardenDictionaryHard = new Dictionary<string, GardenData>();

		gardenDictionaryExplore = new Dictionary<string, GardenData>();

		// The keys are copied into a list so the loop can index them. The master table is only
		// read here, never changed.
		List<string> listKeys = new List<string> (gardenDictionary.Keys);
		for (int i = 0; i < listKeys.Count; i++) {

			GardenData data = gardenDictionary[listKeys[i]];

			//Easy
			if (data.DIFFICULTY == 1) {
				// The subset key is data.NAME, which matches the master key because Start added
				// each entry under its NAME. As long as NAME is not changed afterwards, keys stay
				// unique and Add does not throw.
				gardenDictionaryEasy.Add(data.NAME, data);
			}
			
			//Hard
			if (data.DIFFICULTY == 2) {
				gardenDictionaryHard.Add(data.NAME, data);
			}
			
			//Explore
			if (data.DIFFICULTY == 3) {
				// The three checks test different DIFFICULTY values, so each entry lands in at
				// most one subset, and an entry with any other value, such as 4, lands in none.
				gardenDictionaryExplore.Add(data.NAME, data);
			}
		}
	}

	/// <summary>
	/// Logs one round's fields through Unity's print, one message per field. data and each of its
	/// arrays must be non-null, or this throws. ROUND_WRONG_ANSWER_VO is never logged.
	/// </summary>
	public static void printData(GardenData data) {
		print ("NAME: " + data.NAME);
		print ("DEBUG_BTN_NAME: " + data.DEBUG_BTN_NAME);
		print ("DIFFICULTY: " + data.DIFFICULTY);
		print ("NUM_DIRT_ROWS: " + data.NUM_DIRT_ROWS);
		print ("NUM_DIRT_PER_ROW: " + data.NUM_DIRT_PER_ROW);
		print ("PATTERN: " + data.PATTERN);
		print ("PATTERN_TYPE: " + data.PATTERN_TYPE);
		// Concatenating a bool calls bool.ToString, so these lines show True or False with a
		// capital letter.
		print ("SAME_FLOWER_TYPE: " + data.SAME_FLOWER_TYPE);
		print ("SAME_FLOWER_COLOR: " + data.SAME_FLOWER_COLORS);
		print ("USER_CREATES_ANSWER: " + data.USER_CREATES_ANSWER);
		print ("ROUND_START_VO: " + data.ROUND_START_VO);
		print ("ROUND_END_VO: " + data.ROUND_END_VO);
		
		// This loop writes lowercase true or false and adds a comma and space after every item,
		// the last one included. For hard_4 it logs "true, true, true, true, false, false, false,
		// false, ".
		string printStr = "";
		for (int i = 0; i < data.EXAMPLE_ARRAY.Length; i++) {
			if (data.EXAMPLE_ARRAY[i]) {
				printStr += "true";
			} else {
				printStr += "false";
			}
			printStr += ", ";
		}
		print ("EXAMPLE_ARRAY: " + printStr);
		
		printStr = "";
		// With the empty arrays Start assigns, this loop and the three below it never run, so each
		// of those log lines shows only its label.
		for (int i = 0; i < data.DIRT_FLOWER_TYPES.Length; i++) {
			printStr += data.DIRT_FLOWER_TYPES[i];
			printStr += ", ";
		}
		print ("DIRT_FLOWER_TYPES: " + printStr);
		
		printStr = "";
		for (int i = 0; i < data.DIRT_FLOWER_COLORS.Length; i++) {
			printStr += data.DIRT_FLOWER_COLORS[i];
			printStr += ", ";
		}
		print ("DIRT_FLOWER_COLORS: " + printStr);
		
		printStr = "";
		for (int i = 0; i < data.SEED_FLOWER_TYPES.Length; i++) {
			printStr += data.SEED_FLOWER_TYPES[i];
			printStr += ", ";
		}
		print ("SEED_FLOWER_TYPES: " + printStr);
		
		printStr = "";
		for (int i = 0; i < data.SEED_FLOWER_COLORS.Length; i++) {
			printStr += data.SEED_FLOWER_COLORS[i];
			printStr += ", ";
		}
		print ("SEED_FLOWER_COLORS: " + printStr);

	}
}
