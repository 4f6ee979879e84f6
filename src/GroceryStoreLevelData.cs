/*
 * Builds a static table of grocery-store rounds keyed by round name, then sorts it into easy, hard
 * and explore tables. Start fills groceryStoreDictionary with eighteen GroceryStoreData entries,
 * six at each DIFFICULTY of 1, 2 and 3. createRounds then reads that table and copies each entry
 * into the table for its difficulty. Because the tables are static, every instance shares them,
 * and createRounds can only run after Start has filled the master table. printData writes one
 * entry's name and difficulty to the log.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroceryStoreLevelData : MonoBehaviour {

	/// <summary>
	/// Master table keyed by each entry's NAME. It is null until Start runs, and each run of Start
	/// on any instance replaces it with a new table.
	/// </summary>
	public static Dictionary<string, GroceryStoreData> groceryStoreDictionary;
	/// <summary>
	/// These three tables are null until createRounds runs, which fills them with the master
	/// entries whose DIFFICULTY is 1, 2 and 3 respectively.
	/// </summary>
	public static Dictionary<string, GroceryStoreData> groceryStoreDictionaryEasy;
	public static Dictionary<string, GroceryStoreData> groceryStoreDictionaryHard;
	public static Dictionary<string, GroceryStoreData> groceryStoreDictionaryExplore;
	
	
	// Use this for initialization
	void Start () {
	
		// A fresh table is built here so the Add calls below never meet keys left from an earlier
		// Start. Dictionary.Add throws ArgumentException on a duplicate key, so each NAME below
		// has to stay unique.
		groceryStoreDictionary = new Dictionary<string, GroceryStoreData>();
		
		//EASY 1

		GroceryStoreData data = new GroceryStoreData();
		// Easy rounds (DIFFICULTY 1) each target one ITEM with no letter and no explore answers.
		// The data variable is pointed at a new object for each entry, so each dictionary value is
		// a separate instance.
		data.NAME 					= "easy_1";
		data.DEBUG_BTN_NAME 		= "FRESH EGGS";
		data.DIFFICULTY 			= 1;
		data.ITEM 					= "fresh_eggs";
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string[]{};
		// Each easy or hard round pairs a ROUND_START_VO id with a ROUND_END_VO id, here 102 and
		// 103. The easy rounds that follow step by two, from 104/105 up to 112/113.
		data.ROUND_START_VO 		= "grocery_store_102_";
		data.ROUND_END_VO 			= "grocery_store_103_";
		
		groceryStoreDictionary.Add(data.NAME, data);
		
		//EASY 2

		data = new GroceryStoreData();
		data.NAME 					= "easy_2";
		data.DEBUG_BTN_NAME 		= "ORANGE JUICE";
		data.DIFFICULTY 			= 1;
		data.ITEM 					= "orange_juice";
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_104_";
		data.ROUND_END_VO 			= "grocery_store_105_";
		
		groceryStoreDictionary.Add(data.NAME, data);
		
		//EASY 3

		data = new GroceryStoreData();
		data.NAME 					= "easy_3";
		data.DEBUG_BTN_NAME 		= "GREEN BEANS";
		data.DIFFICULTY 			= 1;
		data.ITEM 					= "green_beans";
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_106_";
		data.ROUND_END_VO 			= "grocery_store_107_";
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//EASY 4

		data = new GroceryStoreData();
		data.NAME 					= "easy_4";
		data.DEBUG_BTN_NAME 		= "CHICKEN NOODLE SOUP";
		data.DIFFICULTY 			= 1;
		data.ITEM 					= "chicken_noodle_soup";
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_108_";
		data.ROUND_END_VO 			= "grocery_store_109_";
		
		groceryStoreDictionary.Add(data.NAME, data);

		//EASY 5

		data = new GroceryStoreData();
		data.NAME 					= "easy_5";
		data.DEBUG_BTN_NAME 		= "CHOCOLATE ICE CREAM";
		data.DIFFICULTY 			= 1;
		data.ITEM 					= "chocolate_ice_cream";
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_110_";
		data.ROUND_END_VO 			= "grocery_store_111_";
		
		groceryStoreDictionary.Add(data.NAME, data);
		
		//EASY 6

		data = new GroceryStoreData();
		data.NAME 					= "easy_6";
		data.DEBUG_BTN_NAME 		= "RED RASPBERRY JELLY";
		data.DIFFICULTY 			= 1;
		data.ITEM 					= "red_raspberry_jelly";
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_112_";
		data.ROUND_END_VO 			= "grocery_store_113_";
		
		groceryStoreDictionary.Add(data.NAME, data);
		
		//HARD 1
		
		data = new GroceryStoreData();
		// Hard rounds (DIFFICULTY 2) add an ITEM_LETTER, and in each of the six the letter occurs
		// in the item's name, e.g. O in noodles, R in graham_crackers. Their id pairs run from
		// 115/116 to 125/126.
		data.NAME 					= "hard_1";
		data.DEBUG_BTN_NAME 		= "NOODLES: O";
		data.DIFFICULTY 			= 2;
		data.ITEM 					= "noodles";
		data.ITEM_LETTER 			= "O";
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_115_";
		data.ROUND_END_VO 			= "grocery_store_116_";
		
		groceryStoreDictionary.Add(data.NAME, data);
		
		//HARD 2
		
		data = new GroceryStoreData();
		data.NAME 					= "hard_2";
		data.DEBUG_BTN_NAME 		= "CHEESE: E";
		data.DIFFICULTY 			= 2;
		data.ITEM 					= "cheese";
		data.ITEM_LETTER 			= "E";
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_117_";
		data.ROUND_END_VO 			= "grocery_store_118_";
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//HARD 3
		
		data = new GroceryStoreData();
		data.NAME 					= "hard_3";
		data.DEBUG_BTN_NAME 		= "APPLE SAUCE: A";
		data.DIFFICULTY 			= 2;
		data.ITEM 					= "apple_sauce";
		data.ITEM_LETTER 			= "A";
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_119_";
		data.ROUND_END_VO 			= "grocery_store_120_";
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//HARD 4
		
		data = new GroceryStoreData();
		data.NAME 					= "hard_4";
		data.DEBUG_BTN_NAME 		= "PEANUT BUTTER: T";
		data.DIFFICULTY 			= 2;
		data.ITEM 					= "peanut_butter";
		data.ITEM_LETTER 			= "T";
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_121_";
		data.ROUND_END_VO 			= "grocery_store_122_";
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//HARD 5
		
		data = new GroceryStoreData();
		data.NAME 					= "hard_5";
		data.DEBUG_BTN_NAME 		= "PINEAPPLE: P";
		data.DIFFICULTY 			= 2;
		data.ITEM 					= "pineapple";
		data.ITEM_LETTER 			= "P";
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_123_";
		data.ROUND_END_VO 			= "grocery_store_124_";
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//HARD 6
		
		data = new GroceryStoreData();
		data.NAME 					= "hard_6";
		data.DEBUG_BTN_NAME 		= "GRAHAM CRACKERS: R";
		data.DIFFICULTY 			= 2;
		data.ITEM 					= "graham_crackers";
		data.ITEM_LETTER 			= "R";
		data.EXPLORE_ANSWERS 		= new string[]{};
		data.ROUND_START_VO 		= "grocery_store_125_";
		data.ROUND_END_VO 			= "grocery_store_126_";
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//EXPLORE breakfast
		
		data = new GroceryStoreData();
		// Explore rounds (DIFFICULTY 3) have no single ITEM or letter. Each instead lists the same
		// thirteen answers and has only a start id, with ROUND_END_VO left empty.
		data.NAME 					= "explore_breakfast";
		data.DEBUG_BTN_NAME 		= "BREAKFAST";
		data.DIFFICULTY 			= 3;
		data.ITEM 					= string.Empty;
		data.ITEM_LETTER 			= string.Empty;
		// The thirteen answers, in alphabetical order, are the twelve easy and hard ITEM values
		// plus bread, which no easy or hard round uses as its ITEM.
		data.EXPLORE_ANSWERS 		= new string [13]{
			"apple_sauce",
			"bread",
			"cheese",
			"chicken_noodle_soup",
			"chocolate_ice_cream",
			"fresh_eggs",
			"graham_crackers",
			"green_beans",
			"noodles",
			"orange_juice",
			"peanut_butter",
			"pineapple",
			"red_raspberry_jelly"
		};
		data.ROUND_START_VO 		= "grocery_store_128_";
		data.ROUND_END_VO 			= string.Empty;
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//EXPLORE lunch
		
		data = new GroceryStoreData();
		data.NAME 					= "explore_lunch";
		data.DEBUG_BTN_NAME 		= "LUNCH";
		data.DIFFICULTY 			= 3;
		data.ITEM 					= string.Empty;
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string [13]{
			"apple_sauce",
			"bread",
			"cheese",
			"chicken_noodle_soup",
			"chocolate_ice_cream",
			"fresh_eggs",
			"graham_crackers",
			"green_beans",
			"noodles",
			"orange_juice",
			"peanut_butter",
			"pineapple",
			"red_raspberry_jelly"
		};
		data.ROUND_START_VO 		= "grocery_store_129_";
		data.ROUND_END_VO 			= string.Empty;
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//EXPLORE snacks
		
		data = new GroceryStoreData();
		data.NAME 					= "explore_snacks";
		data.DEBUG_BTN_NAME 		= "SNACKS";
		data.DIFFICULTY 			= 3;
		data.ITEM 					= string.Empty;
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string [13]{
			"apple_sauce",
			"bread",
			"cheese",
			"chicken_noodle_soup",
			"chocolate_ice_cream",
			"fresh_eggs",
			"graham_crackers",
			"green_beans",
			"noodles",
			"orange_juice",
			"peanut_butter",
			"pineapple",
			"red_raspberry_jelly"
		};
		data.ROUND_START_VO 		= "grocery_store_130_";
		data.ROUND_END_VO 			= string.Empty;
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//EXPLORE dessert
		
		data = new GroceryStoreData();
		data.NAME 					= "explore_dessert";
		data.DEBUG_BTN_NAME 		= "DESSERT";
		data.DIFFICULTY 			= 3;
		data.ITEM 					= string.Empty;
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string [13]{
			"apple_sauce",
			"bread",
			"cheese",
			"chicken_noodle_soup",
			"chocolate_ice_cream",
			"fresh_eggs",
			"graham_crackers",
			"green_beans",
			"noodles",
			"orange_juice",
			"peanut_butter",
			"pineapple",
			"red_raspberry_jelly"
		};
		data.ROUND_START_VO 		= "grocery_store_131_";
		data.ROUND_END_VO 			= string.Empty;
		
		groceryStoreDictionary.Add(data.NAME, data);
		
		//EXPLORE picnic
		
		data = new GroceryStoreData();
		data.NAME 					= "explore_picnic";
		data.DEBUG_BTN_NAME 		= "PICNIC";
		data.DIFFICULTY 			= 3;
		data.ITEM 					= string.Empty;
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string [13]{
			"apple_sauce",
			"bread",
			"cheese",
			"chicken_noodle_soup",
			"chocolate_ice_cream",
			"fresh_eggs",
			"graham_crackers",
			"green_beans",
			"noodles",
			"orange_juice",
			"peanut_butter",
			"pineapple",
			"red_raspberry_jelly"
		};
		data.ROUND_START_VO 		= "grocery_store_132_";
		data.ROUND_END_VO 			= string.Empty;
		
		groceryStoreDictionary.Add(data.NAME, data);		
		
		//EXPLORE dinner
		
		data = new GroceryStoreData();
		data.NAME 					= "explore_dinner";
		data.DEBUG_BTN_NAME 		= "DINNER";
		data.DIFFICULTY 			= 3;
		data.ITEM 					= string.Empty;
		data.ITEM_LETTER 			= string.Empty;
		data.EXPLORE_ANSWERS 		= new string [13]{
			"apple_sauce",
			"bread",
			"cheese",
			"chicken_noodle_soup",
			"chocolate_ice_cream",
			"fresh_eggs",
			"graham_crackers",
			"green_beans",
			"noodles",
			"orange_juice",
			"peanut_butter",
			"pineapple",
			"red_raspberry_jelly"
		};
		data.ROUND_START_VO 		= "grocery_store_133_";
		data.ROUND_END_VO 			= string.Empty;
		
		groceryStoreDictionary.Add(data.NAME, data);		
	}	
	
	/// <summary>
	/// Splits the master table by DIFFICULTY into three new tables, replacing any from an earlier
	/// call. Start has to have run first, because reading Keys while groceryStoreDictionary is
	/// still null throws NullReferenceException.
	/// </summary>
	public static void createRounds()
	{
		groceryStoreDictionaryEasy = new Dictionary<string, GroceryStoreData>();
		groceryStoreDictionaryHard = new Dictionary<string, GroceryStoreData>();
		groceryStoreDictionaryExplore = new Dictionary<string, GroceryStoreData>();
		
		// Keys are copied into a list so the loop can index them, and each key then fetches its
		// entry from the master table.
		List<string> groceryStoreList = new List<string>(groceryStoreDictionary.Keys);
		
		for(int i = 0; i < groceryStoreList.Count; i++)
		{
			GroceryStoreData data = groceryStoreDictionary[groceryStoreList[i]];
			
			// The three checks are separate, but an entry has one DIFFICULTY, so it lands in at
			// most one table. An entry with any other value, such as 0 or 4, is left out of all
			// three. These Adds meet no duplicate as long as each entry's NAME still matches the
			// key it was stored under.
			if(data.DIFFICULTY == 1)
				groceryStoreDictionaryEasy.Add(data.NAME, data);
			if(data.DIFFICULTY == 2)
				groceryStoreDictionaryHard.Add(data.NAME, data);
			if(data.DIFFICULTY == 3)
				groceryStoreDictionaryExplore.Add(data.NAME, data);
		}
		
	}
	
	/// <summary>
	/// Logs only NAME and DIFFICULTY through MonoBehaviour.print, which goes to Debug.Log. A null
	/// data throws NullReferenceException on the first line.
	/// </summary>
	public static void printData(GroceryStoreData data)
	{
		print("NAME: " + data.NAME);
		print("DIFFICULTY: " + data.DIFFICULTY);
	}

}
