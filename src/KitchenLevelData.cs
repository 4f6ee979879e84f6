/*
 * Builds a fixed catalogue of eighteen smoothie-kitchen rounds in Start and stores them in a
 * static dictionary keyed by round name. createRounds then splits that catalogue into easy, hard
 * and explore dictionaries by each round's DIFFICULTY value. Start must have run on an instance
 * before createRounds is called, because createRounds reads kitchenDictionary and fails while it
 * is still null. Each round lists up to six ingredient slots, each with its candidate items and an
 * arrow side, plus arrow colors and counts and voice-over clip names. printData writes a summary
 * of one round to the Unity console.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All data lives in static fields, so every script reads the same dictionaries, and a second
/// instance running Start would replace kitchenDictionary with a newly built one.
/// </summary>
public class KitchenLevelData : MonoBehaviour {

	/// <summary>
	/// Master catalogue of all rounds, keyed by NAME; it stays null until Start runs, and each run
	/// of Start replaces it with a new dictionary holding the same eighteen entries.
	/// </summary>
	public static Dictionary<string, KitchenData> kitchenDictionary;
	
	// these are the lists that will be used during round selection
	public static Dictionary<string, KitchenData> kitchenDictionaryEasy;
	public static Dictionary<string, KitchenData> kitchenDictionaryHard;
	public static Dictionary<string, KitchenData> kitchenDictionaryExplore;
	
	// Use this for initialization
	void Start () {

		// A new dictionary is made on each Start, so running it again cannot collide with entries
		// added by an earlier run.
		kitchenDictionary = new Dictionary<string, KitchenData>();

		// One local is reused for every round, and each block below begins with new KitchenData so
		// no field value carries over from the round before it.
		KitchenData t_data = new KitchenData();

		// NAME doubles as the dictionary key, and Dictionary.Add throws ArgumentException on a
		// repeated key, so every round name in this method must be unique.
		t_data.NAME = "easy_round_1";
		// DEBUG_BTN_NAME is a readable label of the recipe; it is set for every round, but
		// printData does not print it.
		t_data.DEBUG_BTN_NAME = "1 YELLOW FRUIT + 2 RED FRUIT";
		// DIFFICULTY decides which split dictionary createRounds puts the round into: 1 for easy,
		// 2 for hard, 3 for explore; any other value leaves the round only in kitchenDictionary.
		t_data.DIFFICULTY = 1;
		t_data.SMOOTHIE_COLOR = "orange";
		// Each ITEM_n_OPTIONS array lists the candidate items for slot n; here slot 1 has three
		// candidates while slots 2 and 3 share the same two.
		t_data.ITEM_1_OPTIONS = new string[] {"banana", "lemon", "pear"};
		t_data.ITEM_2_OPTIONS = new string[] {"strawberry", "watermelon"};
		t_data.ITEM_3_OPTIONS = new string[] {"strawberry", "watermelon"};
		// Unused slots get an empty array rather than null, which keeps the Length reads in
		// printData from throwing.
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		// Every filled slot has an arrow side and every empty slot gets string.Empty; in this
		// round one slot points left and two point right.
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "right";
		t_data.ITEM_3_ARROW = "right";
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		// The arrow counts match the number of slots on each side: ITEM_1_ARROW is left, giving
		// ARROW_LEFT_COUNT 1, and ITEM_2 and ITEM_3 are right, giving ARROW_RIGHT_COUNT 2, so
		// adding or removing a slot means updating the matching count too.
		t_data.ARROW_LEFT_COLOR = "yellow";
		t_data.ARROW_LEFT_COUNT = 1;
		t_data.ARROW_RIGHT_COLOR = "red";
		t_data.ARROW_RIGHT_COUNT = 2;
		// Easy and hard rounds leave ROUND_START_VO empty and fill the two numbered start clips
		// instead, while explore rounds do the reverse.
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_309_1_";
		t_data.ROUND_START_VO_2 = "kitchen_309_2_";
		t_data.ROUND_END_VO = "kitchen_312_";
		
		// The key is read from NAME, so the key and the stored NAME cannot drift apart.
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "easy_round_2";
		t_data.DEBUG_BTN_NAME = "1 RED VEGETABLE + 1 GREEN VEGETABLE";
		t_data.DIFFICULTY = 1;
		t_data.SMOOTHIE_COLOR = "green";
		// A one-item array leaves slot 1 with pepper_red as its only candidate.
		t_data.ITEM_1_OPTIONS = new string[] {"pepper_red"};
		t_data.ITEM_2_OPTIONS = new string[] {"lettuce", "pepper_green", "zucchini"};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "right";
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "red";
		t_data.ARROW_LEFT_COUNT = 1;
		t_data.ARROW_RIGHT_COLOR = "green";
		t_data.ARROW_RIGHT_COUNT = 1;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_313_1_";
		t_data.ROUND_START_VO_2 = "kitchen_313_2_";
		t_data.ROUND_END_VO = "kitchen_315_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "easy_round_3";
		t_data.DEBUG_BTN_NAME = "2 YELLOW FRUIT + 1 RED FRUIT";
		t_data.DIFFICULTY = 1;
		t_data.SMOOTHIE_COLOR = "orange";
		t_data.ITEM_1_OPTIONS = new string[] {"banana", "lemon", "pear"};
		t_data.ITEM_2_OPTIONS = new string[] {"banana", "lemon", "pear"};
		t_data.ITEM_3_OPTIONS = new string[] {"strawberry", "watermelon"};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "right";
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "yellow";
		t_data.ARROW_LEFT_COUNT = 2;
		t_data.ARROW_RIGHT_COLOR = "red";
		t_data.ARROW_RIGHT_COUNT = 1;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_316_1_";
		t_data.ROUND_START_VO_2 = "kitchen_316_2_";
		t_data.ROUND_END_VO = "kitchen_318_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);

		t_data = new KitchenData();
		
		t_data.NAME = "easy_round_4";
		t_data.DEBUG_BTN_NAME = "1 GREEN VEGETABLE + 1 ORANGE";
		t_data.DIFFICULTY = 1;
		t_data.SMOOTHIE_COLOR = "green";
		t_data.ITEM_1_OPTIONS = new string[] {"lettuce", "pepper_green", "zucchini"};
		t_data.ITEM_2_OPTIONS = new string[] {"orange"};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "right";
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "green";
		t_data.ARROW_LEFT_COUNT = 1;
		t_data.ARROW_RIGHT_COLOR = "orange";
		t_data.ARROW_RIGHT_COUNT = 1;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_319_1_";
		t_data.ROUND_START_VO_2 = "kitchen_319_2_";
		t_data.ROUND_END_VO = "kitchen_321_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);

		t_data = new KitchenData();
		
		t_data.NAME = "easy_round_5";
		t_data.DEBUG_BTN_NAME = "1 ORANGE + 3 STRAWBERRIES";
		t_data.DIFFICULTY = 1;
		t_data.SMOOTHIE_COLOR = "red";
		t_data.ITEM_1_OPTIONS = new string[] {"orange"};
		t_data.ITEM_2_OPTIONS = new string[] {"strawberry"};
		t_data.ITEM_3_OPTIONS = new string[] {"strawberry"};
		// The same item may fill several slots; three single-candidate strawberry slots on the
		// right make ARROW_RIGHT_COUNT 3 against one left slot.
		t_data.ITEM_4_OPTIONS = new string[] {"strawberry"};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "right";
		t_data.ITEM_3_ARROW = "right";
		t_data.ITEM_4_ARROW = "right";
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "orange";
		t_data.ARROW_LEFT_COUNT = 1;
		t_data.ARROW_RIGHT_COLOR = "red";
		t_data.ARROW_RIGHT_COUNT = 3;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_322_1_";
		t_data.ROUND_START_VO_2 = "kitchen_322_2_";
		t_data.ROUND_END_VO = "kitchen_324_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);

		t_data = new KitchenData();
		
		t_data.NAME = "easy_round_6";
		t_data.DEBUG_BTN_NAME = "3 YELLOW FRUIT + 1 GREEN VEGETABLE";
		t_data.DIFFICULTY = 1;
		t_data.SMOOTHIE_COLOR = "yellow";
		t_data.ITEM_1_OPTIONS = new string[] {"banana", "lemon", "pear"};
		t_data.ITEM_2_OPTIONS = new string[] {"banana", "lemon", "pear"};
		t_data.ITEM_3_OPTIONS = new string[] {"banana", "lemon", "pear"};
		t_data.ITEM_4_OPTIONS = new string[] {"lettuce", "pepper_green", "zucchini"};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "left";
		t_data.ITEM_4_ARROW = "right";
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "yellow";
		// Three left slots plus one right slot give the counts 3 and 1; like easy_round_5, this
		// round fills four of the six slots.
		t_data.ARROW_LEFT_COUNT = 3;
		t_data.ARROW_RIGHT_COLOR = "green";
		t_data.ARROW_RIGHT_COUNT = 1;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_325_1_";
		t_data.ROUND_START_VO_2 = "kitchen_325_2_";
		t_data.ROUND_END_VO = "kitchen_327_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		/*====================================================*/

		t_data = new KitchenData();
		
		// This hard round fills all six slots, three on each side, matching both arrow counts of
		// 3.
		t_data.NAME = "hard_round_1";
		t_data.DEBUG_BTN_NAME = "3 GREEN VEGETABLES + 3 RED FRUIT";
		t_data.DIFFICULTY = 2;
		t_data.SMOOTHIE_COLOR = "green";
		t_data.ITEM_1_OPTIONS = new string[] {"lettuce", "pepper_green", "zucchini"};
		t_data.ITEM_2_OPTIONS = new string[] {"lettuce", "pepper_green", "zucchini"};
		t_data.ITEM_3_OPTIONS = new string[] {"lettuce", "pepper_green", "zucchini"};
		t_data.ITEM_4_OPTIONS = new string[] {"strawberry", "watermelon"};
		t_data.ITEM_5_OPTIONS = new string[] {"strawberry", "watermelon"};
		t_data.ITEM_6_OPTIONS = new string[] {"strawberry", "watermelon"};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "left";
		t_data.ITEM_4_ARROW = "right";
		t_data.ITEM_5_ARROW = "right";
		t_data.ITEM_6_ARROW = "right";
		t_data.ARROW_LEFT_COLOR = "green";
		t_data.ARROW_LEFT_COUNT = 3;
		t_data.ARROW_RIGHT_COLOR = "red";
		t_data.ARROW_RIGHT_COUNT = 3;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_330_1_";
		t_data.ROUND_START_VO_2 = "kitchen_330_2_";
		t_data.ROUND_END_VO = "kitchen_332_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "hard_round_2";
		t_data.DEBUG_BTN_NAME = "4 FRUIT + 1 VEGETABLE";
		t_data.DIFFICULTY = 2;
		// SMOOTHIE_COLOR here is the string random instead of a fixed color, and hard_round_2, 4,
		// 5 and 6 and every explore round use it too.
		t_data.SMOOTHIE_COLOR = "random";
		// Slots 1 to 4 each offer the same eight fruits, so one fruit can be a candidate for
		// several slots at once.
		t_data.ITEM_1_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_2_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_3_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_4_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_5_OPTIONS = new string[] {"lettuce", "pepper_green", "pepper_red", "zucchini"};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "left";
		t_data.ITEM_4_ARROW = "left";
		t_data.ITEM_5_ARROW = "right";
		t_data.ITEM_6_ARROW = string.Empty;
		// White is the arrow color on sides whose candidates span several colors, as with these
		// eight fruits, while sides limited to one color elsewhere use that color.
		t_data.ARROW_LEFT_COLOR = "white";
		t_data.ARROW_LEFT_COUNT = 4;
		t_data.ARROW_RIGHT_COLOR = "white";
		t_data.ARROW_RIGHT_COUNT = 1;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_333_1_";
		t_data.ROUND_START_VO_2 = "kitchen_333_2_";
		t_data.ROUND_END_VO = "kitchen_335_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "hard_round_3";
		t_data.DEBUG_BTN_NAME = "3 STRAWBERRIES + 2 ROUND FRUIT";
		t_data.DIFFICULTY = 2;
		t_data.SMOOTHIE_COLOR = "red";
		t_data.ITEM_1_OPTIONS = new string[] {"strawberry"};
		t_data.ITEM_2_OPTIONS = new string[] {"strawberry"};
		t_data.ITEM_3_OPTIONS = new string[] {"strawberry"};
		t_data.ITEM_4_OPTIONS = new string[] {"grapes", "orange", "watermelon"};
		t_data.ITEM_5_OPTIONS = new string[] {"grapes", "orange", "watermelon"};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "left";
		t_data.ITEM_4_ARROW = "right";
		t_data.ITEM_5_ARROW = "right";
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "red";
		t_data.ARROW_LEFT_COUNT = 3;
		// The right side is white because slots 4 and 5 share a list mixing grapes, orange and
		// watermelon, while the all-strawberry left side is red.
		t_data.ARROW_RIGHT_COLOR = "white";
		t_data.ARROW_RIGHT_COUNT = 2;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_336_1_";
		t_data.ROUND_START_VO_2 = "kitchen_336_2_";
		t_data.ROUND_END_VO = "kitchen_338_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "hard_round_4";
		t_data.DEBUG_BTN_NAME = "2 VEGETABLES + 2 FRUIT";
		t_data.DIFFICULTY = 2;
		t_data.SMOOTHIE_COLOR = "random";
		// Only four slots are filled here, two vegetable slots on the left and two fruit slots on
		// the right, so a hard round can use as few slots as an easy one.
		t_data.ITEM_1_OPTIONS = new string[] {"lettuce", "pepper_green", "pepper_red", "zucchini"};
		t_data.ITEM_2_OPTIONS = new string[] {"lettuce", "pepper_green", "pepper_red", "zucchini"};
		t_data.ITEM_3_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_4_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "right";
		t_data.ITEM_4_ARROW = "right";
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "white";
		t_data.ARROW_LEFT_COUNT = 2;
		t_data.ARROW_RIGHT_COLOR = "white";
		t_data.ARROW_RIGHT_COUNT = 2;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_339_1_";
		t_data.ROUND_START_VO_2 = "kitchen_339_2_";
		t_data.ROUND_END_VO = "kitchen_341_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "hard_round_5";
		t_data.DEBUG_BTN_NAME = "5 FRUIT + 1 LONG VEGETABLE";
		t_data.DIFFICULTY = 2;
		t_data.SMOOTHIE_COLOR = "random";
		t_data.ITEM_1_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_2_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_3_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_4_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		t_data.ITEM_5_OPTIONS = new string[] {"banana", "grapes", "lemon", "lime", "orange", "pear", "strawberry", "watermelon"};
		// Slot 6 is the lone right-hand slot, with zucchini as its only candidate, which gives
		// ARROW_RIGHT_COUNT 1 against five left slots.
		t_data.ITEM_6_OPTIONS = new string[] {"zucchini"};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "left";
		t_data.ITEM_4_ARROW = "left";
		t_data.ITEM_5_ARROW = "left";
		t_data.ITEM_6_ARROW = "right";
		t_data.ARROW_LEFT_COLOR = "white";
		t_data.ARROW_LEFT_COUNT = 5;
		t_data.ARROW_RIGHT_COLOR = "white";
		t_data.ARROW_RIGHT_COUNT = 1;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_342_1_";
		t_data.ROUND_START_VO_2 = "kitchen_342_2_";
		t_data.ROUND_END_VO = "kitchen_344_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "hard_round_6";
		t_data.DEBUG_BTN_NAME = "2 ROUND FOOD + 3 GREEN FOOD";
		t_data.DIFFICULTY = 2;
		t_data.SMOOTHIE_COLOR = "random";
		// Lettuce appears in both the left and the right lists, so the candidate sets of the two
		// sides can overlap.
		t_data.ITEM_1_OPTIONS = new string[] {"grapes", "lettuce", "orange", "watermelon"};
		t_data.ITEM_2_OPTIONS = new string[] {"grapes", "lettuce", "orange", "watermelon"};
		t_data.ITEM_3_OPTIONS = new string[] {"lettuce", "lime", "pepper_green", "zucchini"};
		t_data.ITEM_4_OPTIONS = new string[] {"lettuce", "lime", "pepper_green", "zucchini"};
		t_data.ITEM_5_OPTIONS = new string[] {"lettuce", "lime", "pepper_green", "zucchini"};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = "left";
		t_data.ITEM_2_ARROW = "left";
		t_data.ITEM_3_ARROW = "right";
		t_data.ITEM_4_ARROW = "right";
		t_data.ITEM_5_ARROW = "right";
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = "white";
		t_data.ARROW_LEFT_COUNT = 2;
		t_data.ARROW_RIGHT_COLOR = "green";
		t_data.ARROW_RIGHT_COUNT = 3;
		t_data.ROUND_START_VO = string.Empty;
		t_data.ROUND_START_VO_1 = "kitchen_345_1_";
		t_data.ROUND_START_VO_2 = "kitchen_345_2_";
		t_data.ROUND_END_VO = "kitchen_347_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		/*====================================================*/
		
		t_data = new KitchenData();
		
		// Explore rounds set DIFFICULTY 3 and fill no slots: every option array is empty, every
		// arrow and arrow color is string.Empty, and both counts are 0.
		t_data.NAME = "explore_1";
		t_data.DEBUG_BTN_NAME = "EXPLORE 1";
		t_data.DIFFICULTY = 3;
		t_data.SMOOTHIE_COLOR = "random";
		t_data.ITEM_1_OPTIONS = new string[] {};
		t_data.ITEM_2_OPTIONS = new string[] {};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = string.Empty;
		t_data.ITEM_2_ARROW = string.Empty;
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = string.Empty;
		t_data.ARROW_LEFT_COUNT = 0;
		t_data.ARROW_RIGHT_COLOR = string.Empty;
		t_data.ARROW_RIGHT_COUNT = 0;
		// Explore rounds carry a single start clip in ROUND_START_VO and leave both numbered start
		// clips empty.
		t_data.ROUND_START_VO = "kitchen_348_";
		t_data.ROUND_START_VO_1 = string.Empty;
		t_data.ROUND_START_VO_2 = string.Empty;
		t_data.ROUND_END_VO = "kitchen_349_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "explore_2";
		t_data.DEBUG_BTN_NAME = "EXPLORE 2";
		t_data.DIFFICULTY = 3;
		t_data.SMOOTHIE_COLOR = "random";
		t_data.ITEM_1_OPTIONS = new string[] {};
		t_data.ITEM_2_OPTIONS = new string[] {};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = string.Empty;
		t_data.ITEM_2_ARROW = string.Empty;
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = string.Empty;
		t_data.ARROW_LEFT_COUNT = 0;
		t_data.ARROW_RIGHT_COLOR = string.Empty;
		t_data.ARROW_RIGHT_COUNT = 0;
		t_data.ROUND_START_VO = "kitchen_350_";
		t_data.ROUND_START_VO_1 = string.Empty;
		t_data.ROUND_START_VO_2 = string.Empty;
		t_data.ROUND_END_VO = "kitchen_351_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "explore_3";
		t_data.DEBUG_BTN_NAME = "EXPLORE 3";
		t_data.DIFFICULTY = 3;
		t_data.SMOOTHIE_COLOR = "random";
		t_data.ITEM_1_OPTIONS = new string[] {};
		t_data.ITEM_2_OPTIONS = new string[] {};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = string.Empty;
		t_data.ITEM_2_ARROW = string.Empty;
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = string.Empty;
		t_data.ARROW_LEFT_COUNT = 0;
		t_data.ARROW_RIGHT_COLOR = string.Empty;
		t_data.ARROW_RIGHT_COUNT = 0;
		t_data.ROUND_START_VO = "kitchen_352_";
		t_data.ROUND_START_VO_1 = string.Empty;
		t_data.ROUND_START_VO_2 = string.Empty;
		t_data.ROUND_END_VO = "kitchen_353_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "explore_4";
		t_data.DEBUG_BTN_NAME = "EXPLORE 4";
		t_data.DIFFICULTY = 3;
		t_data.SMOOTHIE_COLOR = "random";
		t_data.ITEM_1_OPTIONS = new string[] {};
		t_data.ITEM_2_OPTIONS = new string[] {};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = string.Empty;
		t_data.ITEM_2_ARROW = string.Empty;
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = string.Empty;
		t_data.ARROW_LEFT_COUNT = 0;
		t_data.ARROW_RIGHT_COLOR = string.Empty;
		t_data.ARROW_RIGHT_COUNT = 0;
		t_data.ROUND_START_VO = "kitchen_354_";
		t_data.ROUND_START_VO_1 = string.Empty;
		t_data.ROUND_START_VO_2 = string.Empty;
		t_data.ROUND_END_VO = "kitchen_355_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "explore_5";
		t_data.DEBUG_BTN_NAME = "EXPLORE 5";
		t_data.DIFFICULTY = 3;
		t_data.SMOOTHIE_COLOR = "random";
		t_data.ITEM_1_OPTIONS = new string[] {};
		t_data.ITEM_2_OPTIONS = new string[] {};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = string.Empty;
		t_data.ITEM_2_ARROW = string.Empty;
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = string.Empty;
		t_data.ARROW_LEFT_COUNT = 0;
		t_data.ARROW_RIGHT_COLOR = string.Empty;
		t_data.ARROW_RIGHT_COUNT = 0;
		t_data.ROUND_START_VO = "kitchen_356_";
		t_data.ROUND_START_VO_1 = string.Empty;
		t_data.ROUND_START_VO_2 = string.Empty;
		t_data.ROUND_END_VO = "kitchen_357_";
		
		kitchenDictionary.Add(t_data.NAME, t_data);
		
		t_data = new KitchenData();
		
		t_data.NAME = "explore_6";
		t_data.DEBUG_BTN_NAME = "EXPLORE 6";
		t_data.DIFFICULTY = 3;
		t_data.SMOOTHIE_COLOR = "random";
		t_data.ITEM_1_OPTIONS = new string[] {};
		t_data.ITEM_2_OPTIONS = new string[] {};
		t_data.ITEM_3_OPTIONS = new string[] {};
		t_data.ITEM_4_OPTIONS = new string[] {};
		t_data.ITEM_5_OPTIONS = new string[] {};
		t_data.ITEM_6_OPTIONS = new string[] {};
		t_data.ITEM_1_ARROW = string.Empty;
		t_data.ITEM_2_ARROW = string.Empty;
		t_data.ITEM_3_ARROW = string.Empty;
		t_data.ITEM_4_ARROW = string.Empty;
		t_data.ITEM_5_ARROW = string.Empty;
		t_data.ITEM_6_ARROW = string.Empty;
		t_data.ARROW_LEFT_COLOR = string.Empty;
		t_data.ARROW_LEFT_COUNT = 0;
		t_data.ARROW_RIGHT_COLOR = string.Empty;
		t_data.ARROW_RIGHT_COUNT = 0;
		t_data.ROUND_START_VO = "kitchen_358_";
		t_data.ROUND_START_VO_1 = string.Empty;
		t_data.ROUND_START_VO_2 = string.Empty;
		t_data.ROUND_END_VO = "kitchen_359_";
		
		// After this last Add the catalogue holds eighteen rounds, six at each DIFFICULTY value.
		kitchenDictionary.Add(t_data.NAME, t_data);
	}
	
	/// <summary>
	/// Splits the catalogue into three dictionaries by DIFFICULTY; it reads kitchenDictionary, so
	/// it must run after Start has filled it, and each call discards the previous split.
	/// </summary>
	public static void createRounds() {
		
		// Making new dictionaries on every call keeps a repeated call from adding the same names
		// twice, which Add would reject with an exception.
		kitchenDictionaryEasy = new Dictionary<string, KitchenData>();
		kitchenDictionaryHard = new Dictionary<string, KitchenData>();
		kitchenDictionaryExplore = new Dictionary<string, KitchenData>();
		
		// The keys are copied into a list so the loop can walk them by index.
		List<string> l_keys = new List<string>(kitchenDictionary.Keys);
		for (int k = 0; k < l_keys.Count; k++) {
			
			// Lookups use the key from l_keys, but the split dictionaries are keyed by
			// t_data.NAME; the two match because Start keyed each entry by its own NAME.
			KitchenData t_data = kitchenDictionary[l_keys[k]] ;
			
			// The three checks are independent, so a round whose DIFFICULTY is not 1, 2 or 3 lands
			// in none of them; easy_round_4, for example, has DIFFICULTY 1 and goes only into
			// kitchenDictionaryEasy.
			if (t_data.DIFFICULTY == 1) {
				kitchenDictionaryEasy.Add(t_data.NAME, t_data);
			}
			
			if (t_data.DIFFICULTY == 2) {
				kitchenDictionaryHard.Add(t_data.NAME, t_data);
			}
			
			if (t_data.DIFFICULTY == 3) {
				kitchenDictionaryExplore.Add(t_data.NAME, t_data);
			}
		}
	}
	
	/// <summary>
	/// Writes one round's name, difficulty, smoothie color and the candidate count of each slot to
	/// the Unity console through MonoBehaviour.print; arrows, arrow colors, counts and clip names
	/// are not printed.
	/// </summary>
	public static void printData(KitchenData data) {
		
		print("NAME: " + data.NAME);
		print("DIFFICULTY: " + data.DIFFICULTY);
		print("SMOOTHIE_COLOR: " + data.SMOOTHIE_COLOR);
		// For easy_round_1 the six length lines read 3, 2, 2, 0, 0, 0; a round whose option arrays
		// were null would throw here, which every entry built in Start avoids by using empty
		// arrays.
		print("ITEM_1_OPTIONS.Length: " + data.ITEM_1_OPTIONS.Length);
		print("ITEM_2_OPTIONS.Length: " + data.ITEM_2_OPTIONS.Length);
		print("ITEM_3_OPTIONS.Length: " + data.ITEM_3_OPTIONS.Length);
		print("ITEM_4_OPTIONS.Length: " + data.ITEM_4_OPTIONS.Length);
		print("ITEM_5_OPTIONS.Length: " + data.ITEM_5_OPTIONS.Length);
		print("ITEM_6_OPTIONS.Length: " + data.ITEM_6_OPTIONS.Length);
		
	}
	
}
