/*
 * Defines the playground rounds as static dictionaries keyed by NAME. Start fills
 * playgroundDictionary with twelve PlaygroundData entries, six per SIDE; on each side the first
 * three have DIFFICULTY 1 and the last three DIFFICULTY 2. createRounds sorts every entry by SIDE
 * and DIFFICULTY into four easy and hard tables, and by SIDE alone into two explore tables that
 * each hold all six entries of their side. Each ITEM_LOCATION is the string
 * PlaygroundScroller.initNewRound switches on to pick the answer item, so the two sets of strings
 * must match. createRounds reads playgroundDictionary, so it has to run after Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaygroundLevelData : MonoBehaviour {
	/// <summary>
	/// Master table; null until Start runs on an instance of this component.
	/// </summary>
	public static Dictionary<string, PlaygroundData> playgroundDictionary;
	/// <summary>
	/// Side and difficulty subsets produced by createRounds; null until its first call, and
	/// replaced by new dictionaries on each later call.
	/// </summary>
	public static Dictionary<string, PlaygroundData> playgroundDictionaryLeftEasy;
	public static Dictionary<string, PlaygroundData> playgroundDictionaryRightEasy;
	public static Dictionary<string, PlaygroundData> playgroundDictionaryLeftHard;
	public static Dictionary<string, PlaygroundData> playgroundDictionaryRightHard;
	public static Dictionary<string, PlaygroundData> playgroundDictionaryLeftExplore;
	public static Dictionary<string, PlaygroundData> playgroundDictionaryRightExplore;
	
	/// <summary>
	/// Builds a new master table each time it runs. Dictionary.Add throws ArgumentException on a
	/// repeated key, so every NAME must stay unique. NAME is left_ or right_ plus a running number
	/// per side, while ITEM_LOCATION carries the place the scroller looks up.
	/// </summary>
	private void Start () {
		playgroundDictionary = new Dictionary<string, PlaygroundData>();
		// EASY
		// BUSHES
		PlaygroundData playgroundData = new PlaygroundData();
		playgroundData.NAME = "left_1";
		playgroundData.DEBUG_BTN_NAME = "LEFT BUSHES";
		// SIDE must be exactly "left" or "right" in lowercase. createRounds compares with ==,
		// which is case-sensitive, so any other value keeps the entry out of all six subsets.
		playgroundData.SIDE = "left";
		// DIFFICULTY 1 sends an entry to the easy table of its side and 2 sends it to the hard
		// table. No entry here uses 3, the value PlaygroundScroller.initNewRound checks before
		// running its explore branch.
		playgroundData.DIFFICULTY = 1;
		// Must equal one of the case labels in PlaygroundScroller.initNewRound; an unmatched value
		// leaves the scroller without a new answer item.
		playgroundData.ITEM_LOCATION = "bushes";
		// Only the right-side playhouse entry sets a CHARACTER_TYPE ("dee"); every other entry
		// sets it to "".
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_136_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_137_";
		// All twelve entries share this ROUND_INCORRECT_EASY_HARD_VO id, while their hint, correct
		// and explore ids differ from one entry to the next.
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_187_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_184_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// BRIDGE
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "left_2";
		playgroundData.DEBUG_BTN_NAME = "LEFT BRIDGE";
		playgroundData.SIDE = "left";
		playgroundData.DIFFICULTY = 1;
		playgroundData.ITEM_LOCATION = "bridge";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_139_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_140_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_195_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_177_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// ROCKS
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "left_3";
		playgroundData.DEBUG_BTN_NAME = "LEFT ROCKS";
		playgroundData.SIDE = "left";
		playgroundData.DIFFICULTY = 1;
		playgroundData.ITEM_LOCATION = "rocks";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_148_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_149_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_186_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_179_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// TREE
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "left_4";
		playgroundData.DEBUG_BTN_NAME = "LEFT TREE";
		playgroundData.SIDE = "left";
		playgroundData.DIFFICULTY = 2;
		// The trees are split by ITEM_LOCATION: tree_left here, and tree_right_top and
		// tree_right_bottom on the right. Each of the three matches its own item in the scroller.
		playgroundData.ITEM_LOCATION = "tree_left";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_154_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_155_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_192_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_183_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// BASKET
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "left_5";
		playgroundData.DEBUG_BTN_NAME = "LEFT PICNIC BASKET";
		playgroundData.SIDE = "left";
		playgroundData.DIFFICULTY = 2;
		playgroundData.ITEM_LOCATION = "picnic_basket";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_160_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_161_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_194_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_178_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// SLIDE
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "left_6";
		playgroundData.DEBUG_BTN_NAME = "LEFT SLIDE";
		playgroundData.SIDE = "left";
		playgroundData.DIFFICULTY = 2;
		playgroundData.ITEM_LOCATION = "slide";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_163_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_164_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_188_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_182_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		
		// EASY
		// PLAYHOUSE
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "right_1";
		playgroundData.DEBUG_BTN_NAME = "RIGHT PLAYHOUSE";
		playgroundData.SIDE = "right";
		playgroundData.DIFFICULTY = 1;
		playgroundData.ITEM_LOCATION = "playhouse";
		playgroundData.CHARACTER_TYPE = "dee";
		playgroundData.ROUND_HINT_VO = "playground_142_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_143_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_189_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_185_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// BENCH
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "right_2";
		playgroundData.DEBUG_BTN_NAME = "RIGHT BENCH";
		playgroundData.SIDE = "right";
		playgroundData.DIFFICULTY = 1;
		playgroundData.ITEM_LOCATION = "bench";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_145_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_146_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_190_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_180_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// TREE BOTTOM
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "right_3";
		playgroundData.DEBUG_BTN_NAME = "RIGHT TREE BOTTOM";
		playgroundData.SIDE = "right";
		playgroundData.DIFFICULTY = 1;
		playgroundData.ITEM_LOCATION = "tree_right_bottom";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_151_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_152_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_191_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_181_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// BOAT
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "right_4";
		playgroundData.DEBUG_BTN_NAME = "RIGHT BOAT";
		playgroundData.SIDE = "right";
		playgroundData.DIFFICULTY = 2;
		playgroundData.ITEM_LOCATION = "boat";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_157_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_158_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_193_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_174_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// TREE TOP
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "right_5";
		playgroundData.DEBUG_BTN_NAME = "RIGHT TREE TOP";
		playgroundData.SIDE = "right";
		playgroundData.DIFFICULTY = 2;
		playgroundData.ITEM_LOCATION = "tree_right_top";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_166_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_167_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_196_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_176_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
		
		// SANDBOX
		playgroundData = new PlaygroundData();
		playgroundData.NAME = "right_6";
		playgroundData.DEBUG_BTN_NAME = "RIGHT SANDBOX";
		playgroundData.SIDE = "right";
		playgroundData.DIFFICULTY = 2;
		playgroundData.ITEM_LOCATION = "sandbox";
		playgroundData.CHARACTER_TYPE = "";
		playgroundData.ROUND_HINT_VO = "playground_169_";
		playgroundData.ROUND_CORRECT_EASY_HARD_VO = "playground_170_";
		playgroundData.ROUND_INCORRECT_EASY_HARD_VO = "playground_171_";
		playgroundData.ROUND_CORRECT_EXPLORE_VO = "playground_197_";
		playgroundData.ROUND_INCORRECT_EXPLORE_VO = "playground_175_";
		playgroundDictionary.Add(playgroundData.NAME, playgroundData);
	}
	
	/// <summary>
	/// Rebuilds all six subsets from scratch, so repeated calls start empty and never hit
	/// duplicate-key errors. For each key in a snapshot of playgroundDictionary it tests SIDE and
	/// DIFFICULTY independently, so one entry can land in two tables. For example, left_1 (left, 1)
	/// goes into both playgroundDictionaryLeftEasy and playgroundDictionaryLeftExplore. With the
	/// data from Start, the easy and hard tables get three entries each and the explore tables six
	/// each.
	/// </summary>
	public static void createRounds () {
		playgroundDictionaryLeftEasy = new Dictionary<string, PlaygroundData>();
		playgroundDictionaryRightEasy = new Dictionary<string, PlaygroundData>();
		playgroundDictionaryLeftHard = new Dictionary<string, PlaygroundData>();
		playgroundDictionaryRightHard = new Dictionary<string, PlaygroundData>();
		playgroundDictionaryLeftExplore = new Dictionary<string, PlaygroundData>();
		playgroundDictionaryRightExplore = new Dictionary<string, PlaygroundData>();
		List<string> keyList = new List<string>(playgroundDictionary.Keys);
		
		for (int i = 0; i < keyList.Count; i++) {
			PlaygroundData playgroundData = playgroundDictionary[keyList[i]];
			if (playgroundData.SIDE == "left" && playgroundData.DIFFICULTY == 1) {
				playgroundDictionaryLeftEasy.Add(playgroundData.NAME, playgroundData);
			}
			if (playgroundData.SIDE == "left" && playgroundData.DIFFICULTY == 2) {
				playgroundDictionaryLeftHard.Add(playgroundData.NAME, playgroundData);
			}
			if (playgroundData.SIDE == "right" && playgroundData.DIFFICULTY == 1) {
				playgroundDictionaryRightEasy.Add(playgroundData.NAME, playgroundData);
			}
			if (playgroundData.SIDE == "right" && playgroundData.DIFFICULTY == 2) {
				playgroundDictionaryRightHard.Add(playgroundData.NAME, playgroundData);
			}
			// The explore tables ignore DIFFICULTY and take every entry of their side, including
			// any entry whose difficulty matched none of the checks above.
			if (playgroundData.SIDE == "left") {
				playgroundDictionaryLeftExplore.Add(playgroundData.NAME, playgroundData);
			}
			if (playgroundData.SIDE == "right") {
				playgroundDictionaryRightExplore.Add(playgroundData.NAME, playgroundData);
			}
		}
	}
	
	
	/// <summary>
	/// Writes four labelled lines to the Unity console through MonoBehaviour.print, which is static
	/// and so callable from this static method. data must not be null, since each line reads a
	/// field from it.
	/// </summary>
	public static void printData (PlaygroundData data) {
		print ("NAME: " + data.NAME);
		print ("DIFFICULTY: " + data.SIDE);
		print ("ITEM_LOCATION: " + data.ITEM_LOCATION);
		print ("CHARACTER_TYPE: " + data.CHARACTER_TYPE);
	}
}
