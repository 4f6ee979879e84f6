/*
 * Builds a static catalog of the twelve bath-time rounds in Start and splits it into difficulty
 * dictionaries on demand. Each entry's NAME also prefixes its character prefabs, and its LETTER
 * selects the traced letter, so both must match those assets. createRounds reads the catalog, so
 * it only works after this component's Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class BathTimeLevelData : MonoBehaviour 
{
	/// <summary>
	/// Keyed by NAME. Dictionary.Add throws on a repeated key, so each entry's NAME must be unique.
	/// </summary>
	public static Dictionary<string, BathTimeData> bathTimeDictionary;
	public static Dictionary<string, BathTimeData> bathTimeDictionaryEasy;
	public static Dictionary<string, BathTimeData> bathTimeDictionaryHard;
	public static Dictionary<string, BathTimeData> bathTimeDictionaryExplore;

	void Start () 
	{
		bathTimeDictionary = new Dictionary<string, BathTimeData>();
		
		BathTimeData data;
		
		// Six entries have DIFFICULTY 1 (S, W, D, K, H, F) and six have DIFFICULTY 2 (A, J, B, T,
		// M, P). The VO strings are stored exactly as given.
		data = new BathTimeData();
		data.NAME = "Seahorse";
		data.DEBUG_BTN_NAME = "SEAHORSE: S";
		data.LETTER = "S";
		data.DIFFICULTY = 1;
		data.ROUND_START_VO = "bath_time_14_";
		data.ROUND_END_VO = "bath_time_15_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Walrus";
		data.DEBUG_BTN_NAME = "WALRUS: W";
		data.LETTER = "W";
		data.DIFFICULTY = 1;
		data.ROUND_START_VO = "bath_time_12_";
		data.ROUND_END_VO = "bath_time_13_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Duck";
		data.DEBUG_BTN_NAME = "DUCK: D";
		data.LETTER = "D";
		data.DIFFICULTY = 1;
		data.ROUND_START_VO = "bath_time_6_";
		data.ROUND_END_VO = "bath_time_7_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Kayak";
		data.DEBUG_BTN_NAME = "KAYAK: K";
		data.LETTER = "K";
		data.DIFFICULTY = 1;
		data.ROUND_START_VO = "bath_time_8_";
		data.ROUND_END_VO = "bath_time_9_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Hippo";
		data.DEBUG_BTN_NAME = "HIPPO: H";
		data.LETTER = "H";
		data.DIFFICULTY = 1;
		data.ROUND_START_VO = "bath_time_10_";
		data.ROUND_END_VO = "bath_time_11_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Fish";
		data.DEBUG_BTN_NAME = "FISH: F";
		data.LETTER = "F";
		data.DIFFICULTY = 1;
		data.ROUND_START_VO = "bath_time_4_";
		data.ROUND_END_VO = "bath_time_5_";
		bathTimeDictionary.Add(data.NAME, data);
		
		// Entries with DIFFICULTY 2 start here, and createRounds routes them to the hard
		// dictionary.
		data = new BathTimeData();
		data.NAME = "Alligator";
		data.DEBUG_BTN_NAME = "ALLIGATOR: A";
		data.LETTER = "A";
		data.DIFFICULTY = 2;
		data.ROUND_START_VO = "bath_time_18_";
		data.ROUND_END_VO = "bath_time_19_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Jellyfish";
		data.DEBUG_BTN_NAME = "JELLYFISH: J";
		data.LETTER = "J";
		data.DIFFICULTY = 2;
		data.ROUND_START_VO = "bath_time_20_";
		data.ROUND_END_VO = "bath_time_21_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Ball";
		data.DEBUG_BTN_NAME = "BALL: B";
		data.LETTER = "B";
		data.DIFFICULTY = 2;
		data.ROUND_START_VO = "bath_time_26_";
		data.ROUND_END_VO = "bath_time_27_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Turtle";
		data.DEBUG_BTN_NAME = "TURTLE: T";
		data.LETTER = "T";
		data.DIFFICULTY = 2;
		data.ROUND_START_VO = "bath_time_16_";
		data.ROUND_END_VO = "bath_time_17_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Monster";
		data.DEBUG_BTN_NAME = "MONSTER: M";
		data.LETTER = "M";
		data.DIFFICULTY = 2;
		data.ROUND_START_VO = "bath_time_24_";
		data.ROUND_END_VO = "bath_time_25_";
		bathTimeDictionary.Add(data.NAME, data);
		
		data = new BathTimeData();
		data.NAME = "Penguin";
		data.DEBUG_BTN_NAME = "PENGUIN: P";
		data.LETTER = "P";
		data.DIFFICULTY = 2;
		data.ROUND_START_VO = "bath_time_22_";
		data.ROUND_END_VO = "bath_time_23_";
		bathTimeDictionary.Add(data.NAME, data);
	}

	/// <summary>
	/// Rebuilds all three dictionaries fresh on each call, so repeated calls don't duplicate
	/// entries. Easy holds DIFFICULTY 1, hard holds DIFFICULTY 2, and explore holds every entry
	/// whatever its difficulty. With the data above, that gives 6, 6 and 12 entries.
	/// </summary>
	public static void createRounds()
	{
		bathTimeDictionaryEasy = new Dictionary<string, BathTimeData>();
		bathTimeDictionaryHard = new Dictionary<string, BathTimeData>();
		bathTimeDictionaryExplore = new Dictionary<string, BathTimeData>();
		
		// The keys are copied to a list so entries can be reached by index.
		List<string> keys = new List<string>(bathTimeDictionary.Keys);
		
		for(int k = 0; k < bathTimeDictionary.Count; k++)
		{
			BathTimeData data = bathTimeDictionary[keys[k]];
			
			// A DIFFICULTY other than 1 or 2 lands only in the explore dictionary.
			if(data.DIFFICULTY == 1)
			{
				bathTimeDictionaryEasy.Add(data.NAME, data);
			}
			
			if(data.DIFFICULTY == 2)
			{
				bathTimeDictionaryHard.Add(data.NAME, data);
			}
			
			bathTimeDictionaryExplore.Add(data.NAME, data);
		}
	}
	
	/// <summary>
	/// Logs only NAME, LETTER and DIFFICULTY through MonoBehaviour.print.
	/// </summary>
	public static void printData(BathTimeData data)
	{
		print("NAME: " + data.NAME);
		print("LETTER: " + data.LETTER);
		print("DIFFICULTY: " + data.DIFFICULTY);
	}
}
