/*
 * Builds the static round table. Start fills zooDictionary with twelve ZooData entries keyed by
 * NAME: six with DIFFICULTY 1 and six with DIFFICULTY 2, one of each per animal type. createRounds
 * then splits that table by difficulty into zooDictionaryEasy and zooDictionaryHard, so it must be
 * called after Start, or zooDictionary is still null. printData writes an entry's main fields to
 * the console for inspection.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZooLevelData : MonoBehaviour {
	
    /// <summary>
    /// These fields are static, so every object reads the same tables, and each Start replaces
    /// zooDictionary with a new instance.
    /// </summary>
    public static Dictionary<string, ZooData> zooDictionary;	
    public static Dictionary<string, ZooData> zooDictionaryEasy;	
    public static Dictionary<string, ZooData> zooDictionaryHard;	
	
	// Use this for initialization
	void Start () {
		
		zooDictionary = new Dictionary<string, ZooData>();

		// A fresh ZooData is created before each entry's fields are set, so no entry's values
		// overwrite another's.
		ZooData newZooData;
		
		// EASY
		
		// MONKEY
		newZooData = new ZooData();
		newZooData.NAME = "easy_monkey";
		newZooData.DEBUG_BTN_NAME = "MONKEY: 6 BANANAS";
		newZooData.DEBUG_ANIMAL_NAME = "MONKEY";
		newZooData.DEBUG_ITEM_NAME = "BANANAS";
		
		// Easy entries have one animal, and NUM_ITEMS becomes the crate's starting count.
		// CRATE_NUMBERS stays empty because ZooCrates shows only crate 1 on difficulty 1.
		newZooData.DIFFICULTY = 1;
		
		newZooData.ANIMAL_TYPE = "monkey";
		newZooData.NUM_ANIMALS = 1;
		
		newZooData.ITEM_TYPE = "banana";
		newZooData.NUM_ITEMS = 6;
		newZooData.CRATE_NUMBERS = new int[]{};
		
		// Each entry carries four voice-over keys. An animal's easy and hard entries share the
		// same ROUND_START_EXPLORE_VO key, for example at_the_zoo_230_ for both monkeys.
		newZooData.ROUND_START_VO_1 = "at_the_zoo_207_";
		newZooData.ROUND_START_VO_2 = "";
		newZooData.ROUND_END_VO = "at_the_zoo_208_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_230_";
		
		// Dictionary.Add throws ArgumentException on a key already present, so every NAME must be
		// unique.
		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// BAT
		newZooData = new ZooData();
		newZooData.NAME = "easy_bat";
		newZooData.DEBUG_BTN_NAME = "BAT: 7 BANANAS";
		newZooData.DEBUG_ANIMAL_NAME = "BAT";
		newZooData.DEBUG_ITEM_NAME = "BANANAS";
		
		newZooData.DIFFICULTY = 1;
		
		newZooData.ANIMAL_TYPE = "bat";
		newZooData.NUM_ANIMALS = 1;
		
		newZooData.ITEM_TYPE = "banana";
		newZooData.NUM_ITEMS = 7;
		newZooData.CRATE_NUMBERS = new int[]{};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_209_";
		newZooData.ROUND_START_VO_2 = "";
		newZooData.ROUND_END_VO = "at_the_zoo_210_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_234_";
		
		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// BEAR
		newZooData = new ZooData();
		newZooData.NAME = "easy_bear";
		newZooData.DEBUG_BTN_NAME = "BEAR: 2 FISH";
		newZooData.DEBUG_ANIMAL_NAME = "BEAR";
		newZooData.DEBUG_ITEM_NAME = "FISH";
		
		newZooData.DIFFICULTY = 1;
		
		newZooData.ANIMAL_TYPE = "bear";
		newZooData.NUM_ANIMALS = 1;
		
		newZooData.ITEM_TYPE = "fish";
		newZooData.NUM_ITEMS = 2;
		newZooData.CRATE_NUMBERS = new int[]{};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_199_";
		newZooData.ROUND_START_VO_2 = "";
		newZooData.ROUND_END_VO = "at_the_zoo_200_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_232_";
		
		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// SEA LION
		newZooData = new ZooData();
		newZooData.NAME = "easy_sea_lion";
		newZooData.DEBUG_BTN_NAME = "SEA LION: 3 FISH";
		newZooData.DEBUG_ANIMAL_NAME = "SEA LION";
		newZooData.DEBUG_ITEM_NAME = "FISH";
		
		newZooData.DIFFICULTY = 1;
		
		newZooData.ANIMAL_TYPE = "sea_lion";
		newZooData.NUM_ANIMALS = 1;
		
		newZooData.ITEM_TYPE = "fish";
		newZooData.NUM_ITEMS = 3;
		newZooData.CRATE_NUMBERS = new int[]{};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_201_";
		newZooData.ROUND_START_VO_2 = "";
		newZooData.ROUND_END_VO = "at_the_zoo_202_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_231_";
		
		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// TURTLE
		newZooData = new ZooData();
		newZooData.NAME = "easy_turtle";
		newZooData.DEBUG_BTN_NAME = "TURTLE: 5 CARROTS";
		newZooData.DEBUG_ANIMAL_NAME = "TURTLE";
		newZooData.DEBUG_ITEM_NAME = "CARROTS";
		
		newZooData.DIFFICULTY = 1;
		
		newZooData.ANIMAL_TYPE = "turtle";
		newZooData.NUM_ANIMALS = 1;
		
		newZooData.ITEM_TYPE = "carrot";
		newZooData.NUM_ITEMS = 5;
		newZooData.CRATE_NUMBERS = new int[]{};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_205_";
		newZooData.ROUND_START_VO_2 = "";
		newZooData.ROUND_END_VO = "at_the_zoo_206_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_233_";
		
		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// PRAIRIE DOG
		newZooData = new ZooData();
		newZooData.NAME = "easy_prairie_dog";
		newZooData.DEBUG_BTN_NAME = "PRAIRIE DOG: 4 CARROTS";
		newZooData.DEBUG_ANIMAL_NAME = "PRAIRIE DOG";
		newZooData.DEBUG_ITEM_NAME = "CARROTS";
		
		newZooData.DIFFICULTY = 1;
		
		newZooData.ANIMAL_TYPE = "prairie_dog";
		newZooData.NUM_ANIMALS = 1;
		
		newZooData.ITEM_TYPE = "carrot";
		newZooData.NUM_ITEMS = 4;
		newZooData.CRATE_NUMBERS = new int[]{};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_203_";
		newZooData.ROUND_START_VO_2 = "";
		newZooData.ROUND_END_VO = "at_the_zoo_204_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_235_";
		
		zooDictionary.Add(newZooData.NAME, newZooData);
		
		
		// HARD
		
		// MONKEY
		newZooData = new ZooData();
		newZooData.NAME = "hard_monkey";
		newZooData.DEBUG_BTN_NAME = "3 MONKIES: BANANA";
		
		// Hard entries set NUM_ANIMALS equal to NUM_ITEMS and list three ascending CRATE_NUMBERS,
		// one per difficulty 2 crate. In every hard entry one of the three equals NUM_ITEMS, for
		// example 3 in {2,3,6} here.
		newZooData.DIFFICULTY = 2;
		
		newZooData.ANIMAL_TYPE = "monkey";
		newZooData.NUM_ANIMALS = 3;
		
		newZooData.ITEM_TYPE = "banana";
		newZooData.NUM_ITEMS = 3;
		newZooData.CRATE_NUMBERS = new int[]{2,3,6};
		
		// Unlike the easy entries, hard entries fill both round-start keys.
		newZooData.ROUND_START_VO_1 = "at_the_zoo_215_1_";
		newZooData.ROUND_START_VO_2 = "at_the_zoo_215_2_";
		newZooData.ROUND_END_VO = "at_the_zoo_216_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_230_";
		
		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// BAT
		newZooData = new ZooData();
		newZooData.NAME = "hard_bat";
		newZooData.DEBUG_BTN_NAME = "6 BATS: BANANA";
		
		newZooData.DIFFICULTY = 2;
		
		newZooData.ANIMAL_TYPE = "bat";
		newZooData.NUM_ANIMALS = 6;
		
		newZooData.ITEM_TYPE = "banana";
		newZooData.NUM_ITEMS = 6;
		newZooData.CRATE_NUMBERS = new int[]{3,6,9};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_223_1_";
		newZooData.ROUND_START_VO_2 = "at_the_zoo_223_2_";
		newZooData.ROUND_END_VO = "at_the_zoo_224_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_234_";

		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// BEAR
		newZooData = new ZooData();
		newZooData.NAME = "hard_bear";
		newZooData.DEBUG_BTN_NAME = "5 BEARS: FISH";

		newZooData.DIFFICULTY = 2;
		
		newZooData.ANIMAL_TYPE = "bear";
		newZooData.NUM_ANIMALS = 5;
		
		newZooData.ITEM_TYPE = "fish";
		newZooData.NUM_ITEMS = 5;
		newZooData.CRATE_NUMBERS = new int[]{3,5,8};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_217_1_";
		newZooData.ROUND_START_VO_2 = "at_the_zoo_217_2_";
		newZooData.ROUND_END_VO = "at_the_zoo_218_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_232_";

		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// SEA LION
		newZooData = new ZooData();
		newZooData.NAME = "hard_sea_lion";
		newZooData.DEBUG_BTN_NAME = "4 SEA LIONS: FISH";

		newZooData.DIFFICULTY = 2;
		
		newZooData.ANIMAL_TYPE = "sea_lion";
		newZooData.NUM_ANIMALS = 4;
		
		newZooData.ITEM_TYPE = "fish";
		newZooData.NUM_ITEMS = 4;
		newZooData.CRATE_NUMBERS = new int[]{1,4,7};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_219_1_";
		newZooData.ROUND_START_VO_2 = "at_the_zoo_219_2_";
		newZooData.ROUND_END_VO = "at_the_zoo_220_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_231_";

		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// TURTLE
		newZooData = new ZooData();
		newZooData.NAME = "hard_turtle";
		newZooData.DEBUG_BTN_NAME = "5 TURTLES: CARROT";

		newZooData.DIFFICULTY = 2;
		
		newZooData.ANIMAL_TYPE = "turtle";
		newZooData.NUM_ANIMALS = 5;
		
		newZooData.ITEM_TYPE = "carrot";
		newZooData.NUM_ITEMS = 5;
		newZooData.CRATE_NUMBERS = new int[]{4,5,10};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_221_1_";
		newZooData.ROUND_START_VO_2 = "at_the_zoo_221_2_";
		newZooData.ROUND_END_VO = "at_the_zoo_222_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_233_";

		zooDictionary.Add(newZooData.NAME, newZooData);
		
		// PRAIRIE DOG
		newZooData = new ZooData();
		newZooData.NAME = "hard_prairie_dog";
		newZooData.DEBUG_BTN_NAME = "6 PRAIRIE DOGS: CARROT";

		newZooData.DIFFICULTY = 2;
		
		newZooData.ANIMAL_TYPE = "prairie_dog";
		newZooData.NUM_ANIMALS = 6;
		
		newZooData.ITEM_TYPE = "carrot";
		newZooData.NUM_ITEMS = 6;
		newZooData.CRATE_NUMBERS = new int[]{2,6,7};
		
		newZooData.ROUND_START_VO_1 = "at_the_zoo_225_1_";
		newZooData.ROUND_START_VO_2 = "at_the_zoo_225_2_";
		newZooData.ROUND_END_VO = "at_the_zoo_226_";
		newZooData.ROUND_START_EXPLORE_VO = "at_the_zoo_235_";

		zooDictionary.Add(newZooData.NAME, newZooData);
	}
	
	
	public static void createRounds()
	{
		// Both tables are recreated on every call, so calling again does not hit duplicate-key
		// errors from Add.
		zooDictionaryEasy = new Dictionary<string, ZooData>();
		zooDictionaryHard = new Dictionary<string, ZooData>();
		
		ZooData zooData;
        // The keys are copied into a list first, and the loop only reads zooDictionary through
        // them.
        List<string> keyList = new List<string>(zooDictionary.Keys);
		for(int i=0; i<keyList.Count; i++)
		{
			zooData = zooDictionary[keyList[i]];
			
			// Entries whose DIFFICULTY is neither 1 nor 2 go into neither table. With the data
			// from Start, each table receives six entries.
			if(zooData.DIFFICULTY == 1)
			{
				zooDictionaryEasy.Add(zooData.NAME, zooData);
			}
			
			if(zooData.DIFFICULTY == 2)
			{
				zooDictionaryHard.Add(zooData.NAME, zooData);
			}
		}
	}
	
	public static void printData(ZooData data)
	{
		// print is MonoBehaviour's static logging helper, which is why this static method can call
		// it without an instance.
		print ("NAME: " + data.NAME);
		
		print ("DIFFICULTY: " + data.DIFFICULTY);
		
		print ("ANIMAL_TYPE: " + data.ANIMAL_TYPE);
		print ("NUM_ANIMALS: " + data.NUM_ANIMALS);

		print ("ITEM_TYPE: " + data.ITEM_TYPE);
		print ("NUM_ITEMS: " + data.NUM_ITEMS);
		print ("CRATE_NUMBERS: " + data.CRATE_NUMBERS);
	}
}
