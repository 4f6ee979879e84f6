/*
 * Holds the party rounds in static dictionaries keyed by each entry's NAME. Start fills
 * partyDictionary with eighteen PartyData entries, six each with DIFFICULTY 1, 2 and 3.
 * createRounds then copies every entry into the easy, hard or explore dictionary that matches its
 * DIFFICULTY. The fields are static, so every caller shares one set of tables. createRounds must
 * run after Start has built partyDictionary, and a later Start replaces the master table while the
 * split tables stay as they were until createRounds runs again.
 */
using UnityEngine;
using System.Collections.Generic;

public class AtAPartyLevelData : MonoBehaviour {
	/// <summary>
	/// Master table of every entry, keyed by NAME. It stays null until Start runs, so reading it or
	/// calling createRounds before then throws NullReferenceException.
	/// </summary>
	public static Dictionary<string, PartyData> partyDictionary;
	/// <summary>
	/// Subsets filled by createRounds from partyDictionary; they are null until its first call and
	/// are replaced by new dictionaries on each later call.
	/// </summary>
	public static Dictionary<string, PartyData> partyDictionaryEasy;
	public static Dictionary<string, PartyData> partyDictionaryHard;
	public static Dictionary<string, PartyData> partyDictionaryExplore;
	
	/// <summary>
	/// Replaces partyDictionary with a fresh table every time Start runs, so entries added to the
	/// old table from elsewhere are dropped. Dictionary.Add throws ArgumentException on a repeated
	/// key, so each NAME below must stay unique; the easy_, hard_ and explore_ prefixes are what
	/// keep the two GUITAR entries apart.
	/// </summary>
	private void Start () {
		partyDictionary = new Dictionary<string, PartyData>();
		
		// EASY
		// AIRPLANE
		PartyData partyData = new PartyData();
		partyData.NAME = "easy_airplane";
		partyData.DEBUG_BTN_NAME = "AIRPLANE";
		partyData.DIFFICULTY = 1;
		// The easy entries carry both a start and an end voice-over id, while the hard and explore
		// entries below set ROUND_END_VO to "" instead of an id.
		partyData.ROUND_START_VO = "at_a_party_241_";
		partyData.ROUND_END_VO = "at_a_party_242_";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// TRAIN
		partyData = new PartyData();
		partyData.NAME = "easy_train";
		partyData.DEBUG_BTN_NAME = "TRAIN";
		partyData.DIFFICULTY = 1;
		partyData.ROUND_START_VO = "at_a_party_243_";
		partyData.ROUND_END_VO = "at_a_party_244_";
		partyDictionary.Add(partyData.NAME, partyData);
		// GUITAR
		partyData = new PartyData();
		partyData.NAME = "easy_guitar";
		partyData.DEBUG_BTN_NAME = "GUITAR";
		partyData.DIFFICULTY = 1;
		partyData.ROUND_START_VO = "at_a_party_245_";
		partyData.ROUND_END_VO = "at_a_party_246_";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// DUCK
		partyData = new PartyData();
		partyData.NAME = "easy_duck";
		partyData.DEBUG_BTN_NAME = "DUCK";
		partyData.DIFFICULTY = 1;
		partyData.ROUND_START_VO = "at_a_party_247_";
		partyData.ROUND_END_VO = "at_a_party_248_";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// BINOCULARS
		partyData = new PartyData();
		partyData.NAME = "easy_binoculars";
		partyData.DEBUG_BTN_NAME = "BINOCULARS";
		partyData.DIFFICULTY = 1;
		partyData.ROUND_START_VO = "at_a_party_249_";
		partyData.ROUND_END_VO = "at_a_party_250_";
		partyDictionary.Add(partyData.NAME, partyData);
		// SUBMARINE
		partyData = new PartyData();
		partyData.NAME = "easy_submarine";
		partyData.DEBUG_BTN_NAME = "SUBMARINE";
		partyData.DIFFICULTY = 1;
		partyData.ROUND_START_VO = "at_a_party_251_";
		partyData.ROUND_END_VO = "at_a_party_252_";
		partyDictionary.Add(partyData.NAME, partyData);
		
		
		// HARD
		// SAILBOAT
		partyData = new PartyData();
		partyData.NAME = "hard_sailboat";
		partyData.DEBUG_BTN_NAME = "SAILBOAT";
		// DIFFICULTY 2 is the value createRounds routes into partyDictionaryHard.
		partyData.DIFFICULTY = 2;
		partyData.ROUND_START_VO = "at_a_party_256_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// XYLOPHONE
		partyData = new PartyData();
		partyData.NAME = "hard_xylophone";
		partyData.DEBUG_BTN_NAME = "XYLOPHONE";
		partyData.DIFFICULTY = 2;
		partyData.ROUND_START_VO = "at_a_party_257_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		// CHICKEN
		partyData = new PartyData();
		partyData.NAME = "hard_chicken";
		partyData.DEBUG_BTN_NAME = "CHICKEN";
		partyData.DIFFICULTY = 2;
		partyData.ROUND_START_VO = "at_a_party_258_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// GUITAR
		partyData = new PartyData();
		partyData.NAME = "hard_guitar";
		partyData.DEBUG_BTN_NAME = "GUITAR";
		partyData.DIFFICULTY = 2;
		partyData.ROUND_START_VO = "at_a_party_259_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// PARTY HAT
		partyData = new PartyData();
		partyData.NAME = "hard_party_hat";
		partyData.DEBUG_BTN_NAME = "PARTY HAT";
		partyData.DIFFICULTY = 2;
		partyData.ROUND_START_VO = "at_a_party_260_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		// SCREWDRIVER
		partyData = new PartyData();
		partyData.NAME = "hard_screwdriver";
		partyData.DEBUG_BTN_NAME = "SCREWDRIVER";
		partyData.DIFFICULTY = 2;
		partyData.ROUND_START_VO = "at_a_party_261_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
	

		
		// EXPLORE
		// ROCKET
		partyData = new PartyData();
		partyData.NAME = "explore_rocket";
		partyData.DEBUG_BTN_NAME = "ROCKET";
		// DIFFICULTY 3 routes this block into partyDictionaryExplore in createRounds.
		partyData.DIFFICULTY = 3;
		partyData.ROUND_START_VO = "at_a_party_267_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// PIG
		partyData = new PartyData();
		partyData.NAME = "explore_pig";
		partyData.DEBUG_BTN_NAME = "PIG";
		partyData.DIFFICULTY = 3;
		partyData.ROUND_START_VO = "at_a_party_268_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		// BASEBALL
		partyData = new PartyData();
		partyData.NAME = "explore_baseball";
		partyData.DEBUG_BTN_NAME = "BASEBALL";
		partyData.DIFFICULTY = 3;
		partyData.ROUND_START_VO = "at_a_party_269_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// BUCKET
		partyData = new PartyData();
		partyData.NAME = "explore_bucket";
		partyData.DEBUG_BTN_NAME = "BUCKET";
		partyData.DIFFICULTY = 3;
		partyData.ROUND_START_VO = "at_a_party_270_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		
		// HAMMER
		partyData = new PartyData();
		partyData.NAME = "explore_hammer";
		partyData.DEBUG_BTN_NAME = "HAMMER";
		partyData.DIFFICULTY = 3;
		partyData.ROUND_START_VO = "at_a_party_271_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
		// HORSE
		partyData = new PartyData();
		partyData.NAME = "explore_horse";
		partyData.DEBUG_BTN_NAME = "HORSE";
		partyData.DIFFICULTY = 3;
		partyData.ROUND_START_VO = "at_a_party_272_";
		partyData.ROUND_END_VO = "";
		partyDictionary.Add(partyData.NAME, partyData);
	}
	
	/// <summary>
	/// Rebuilds the three split dictionaries from scratch on every call, so repeated calls start
	/// empty and never hit a duplicate key. It walks a snapshot of the master keys in index order,
	/// and each entry goes into at most one subset; an entry whose DIFFICULTY is not 1, 2 or 3
	/// lands in none. With the data from Start, each subset ends up with six entries.
	/// </summary>
	public static void createRounds () {
		partyDictionaryEasy = new Dictionary<string, PartyData>();
		partyDictionaryHard = new Dictionary<string, PartyData>();
		partyDictionaryExplore = new Dictionary<string, PartyData>();
		List<string> keyList = new List<string>(partyDictionary.Keys);
		
		for (int i = 0; i < keyList.Count; i++) {
			PartyData partyData = partyDictionary[keyList[i]];
			// These are separate if statements, but the three values exclude each other, so an
			// entry is added only once. Its NAME is reused as the key, the same key Start gave it
			// in partyDictionary.
			if (partyData.DIFFICULTY == 1) {
				partyDictionaryEasy.Add(partyData.NAME, partyData);
			}
			if (partyData.DIFFICULTY == 2) {
				partyDictionaryHard.Add(partyData.NAME, partyData);
			}
			if (partyData.DIFFICULTY == 3) {
				partyDictionaryExplore.Add(partyData.NAME, partyData);
			}
		}
	}
}
