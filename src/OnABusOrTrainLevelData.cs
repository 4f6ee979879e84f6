/*
 * Holds the game's level data in static dictionaries. Start fills the master dictionary with
 * twelve entries keyed by NAME, six easy and six hard, and createRounds splits it into easy, hard
 * and explore pools. Because createRounds reads the master dictionary, Start must have run first;
 * GameOnABusOrTrain calls createRounds on setup and again whenever its explore pool is emptied.
 * Each entry carries a vehicle id and voice-over prefixes, which GameOnABusOrTrain completes with
 * the language code.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnABusOrTrainLevelData : MonoBehaviour 

{
	/// <summary>
	/// Master list keyed by NAME; Add throws if two entries share a NAME.
	/// </summary>
	public static Dictionary<string, OnABusOrTrainData> onABusOrTrainDictionary;
	public static Dictionary<string, OnABusOrTrainData> onABusOrTrainDictionaryEasy;
	public static Dictionary<string, OnABusOrTrainData> onABusOrTrainDictionaryHard;
	/// <summary>
	/// The explore pool takes every entry regardless of difficulty, and GameOnABusOrTrain removes
	/// entries from it as they are drawn.
	/// </summary>
	public static Dictionary<string, OnABusOrTrainData> onABusOrTrainDictionaryExplore;
	
	public OnABusOrTrainLevelData()

	{
	}
	
	private void Start()
	
	{
		onABusOrTrainDictionary = new Dictionary<string, OnABusOrTrainData>();
		
		OnABusOrTrainData data;
		
		// EASY
		data = new OnABusOrTrainData();
		// Easy entries carry a ROUND_START_VO that PlayHelpVO replays, while hard entries leave it
		// empty. Every entry leaves ROUND_START_EXPLORE_VO empty.
		data.NAME = "easy_1";
		data.DEBUG_BTN_NAME = "BICYCLE";
		data.DIFFICULTY = 1;
		data.VEHICLE = "bicycle";
		data.ROUND_START_VO = "bus_train_410_";
		data.ROUND_END_VO = "bus_train_412_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_458_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "easy_2";
		data.DEBUG_BTN_NAME = "SAILBOAT";
		data.DIFFICULTY = 1;
		data.VEHICLE = "sailboat";
		data.ROUND_START_VO = "bus_train_413_";
		data.ROUND_END_VO = "bus_train_415_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_460_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "easy_3";
		data.DEBUG_BTN_NAME = "RACE CAR";
		data.DIFFICULTY = 1;
		data.VEHICLE = "race_car";
		data.ROUND_START_VO = "bus_train_416_";
		data.ROUND_END_VO = "bus_train_418_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_462_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "easy_4";
		data.DEBUG_BTN_NAME = "TRAIN";
		data.DIFFICULTY = 1;
		data.VEHICLE = "train";
		data.ROUND_START_VO = "bus_train_419_";
		data.ROUND_END_VO = "bus_train_421_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_464_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "easy_5";
		data.DEBUG_BTN_NAME = "SCHOOL BUS";
		data.DIFFICULTY = 1;
		data.VEHICLE = "school_bus";
		data.ROUND_START_VO = "bus_train_422_";
		data.ROUND_END_VO = "bus_train_424_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_466_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "easy_6";
		data.DEBUG_BTN_NAME = "HELICOPTER";
		data.DIFFICULTY = 1;
		data.VEHICLE = "helicopter";
		data.ROUND_START_VO = "bus_train_425_";
		data.ROUND_END_VO = "bus_train_427_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_468_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		
		// HARD
		data = new OnABusOrTrainData();
		// DIFFICULTY 2 sends these six to the hard pool. VEHICLE must match a case in
		// OnABusOrTrainAnimationLayouts.initNewRound for its prefab to load.
		data.NAME = "hard_1";
		data.DEBUG_BTN_NAME = "ROCKET";
		data.DIFFICULTY = 2;
		data.VEHICLE = "rocket";
		data.ROUND_START_VO = string.Empty;
		data.ROUND_END_VO = "bus_train_431_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_446_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "hard_2";
		data.DEBUG_BTN_NAME = "DUMP TRUCK";
		data.DIFFICULTY = 2;
		data.VEHICLE = "dump_truck";
		data.ROUND_START_VO = string.Empty;
		data.ROUND_END_VO = "bus_train_434_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_448_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "hard_3";
		data.DEBUG_BTN_NAME = "SUBMARINE";
		data.DIFFICULTY = 2;
		data.VEHICLE = "submarine";
		data.ROUND_START_VO = string.Empty;
		data.ROUND_END_VO = "bus_train_436_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_450_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "hard_4";
		data.DEBUG_BTN_NAME = "POLICE CAR";
		data.DIFFICULTY = 2;
		data.VEHICLE = "police_car";
		data.ROUND_START_VO = string.Empty;
		data.ROUND_END_VO = "bus_train_438_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_452_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "hard_5";
		data.DEBUG_BTN_NAME = "FIRE ENGINE";
		data.DIFFICULTY = 2;
		data.VEHICLE = "fire_engine";
		data.ROUND_START_VO = string.Empty;
		data.ROUND_END_VO = "bus_train_440_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_454_";
		onABusOrTrainDictionary.Add(data.NAME, data);
		
		data = new OnABusOrTrainData();
		data.NAME = "hard_6";
		data.DEBUG_BTN_NAME = "BULLDOZER";
		data.DIFFICULTY = 2;
		data.VEHICLE = "bulldozer";
		data.ROUND_START_VO = string.Empty;
		data.ROUND_END_VO = "bus_train_442_";
		data.ROUND_START_EXPLORE_VO = string.Empty;
		data.ROUND_END_EXPLORE_VO = "bus_train_456_";
		onABusOrTrainDictionary.Add(data.NAME, data);
	}
	
	public static void createRounds()

	{
		// Fresh dictionaries are made on each call, so repeated calls rebuild the pools rather
		// than adding duplicates.
		onABusOrTrainDictionaryEasy = new Dictionary<string, OnABusOrTrainData>();
		onABusOrTrainDictionaryHard = new Dictionary<string, OnABusOrTrainData>();
		onABusOrTrainDictionaryExplore = new Dictionary<string, OnABusOrTrainData>();
		
		List<string> keys = new List<string>(onABusOrTrainDictionary.Keys);
		
		for(int i = 0; i < keys.Count; i++)
		
		{
			OnABusOrTrainData data = onABusOrTrainDictionary[keys[i]];
			
			// An entry whose DIFFICULTY is neither 1 nor 2 appears only in the explore pool.
			if (data.DIFFICULTY == 1)
			{
				onABusOrTrainDictionaryEasy.Add(data.NAME, data);
			}
			
			if (data.DIFFICULTY == 2)
			{
				onABusOrTrainDictionaryHard.Add(data.NAME, data);
			}
			
			// Every entry also lands in explore, which gives 12 explore rounds from the data
			// above.
			onABusOrTrainDictionaryExplore.Add(data.NAME, data);
		}
	}
	
	/// <summary>
	/// Logs only the name, difficulty and vehicle.
	/// </summary>
	public static void printData(OnABusOrTrainData data)

	{
		print ("NAME: " + data.NAME);
		print ("DIFFICULTY: " + data.DIFFICULTY);
		print ("VEHICLE:" + data.VEHICLE);
	}
}
