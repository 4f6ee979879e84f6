/*
 * Builds, in Start, a static table of the three round setups (easy, hard, explore) keyed by name,
 * each tagged with DIFFICULTY 1, 2 or 3. The other classes switch on those numbers. Code reading
 * inTownDictionary before this Start runs finds it null.
 */
using UnityEngine;
using System.Collections.Generic;

public class InTownLevelData : MonoBehaviour {

	/// <summary>
	/// Keyed by InTownData.NAME; Dictionary.Add throws on a repeated key, so each NAME below must
	/// be unique.
	/// </summary>
	public static Dictionary<string, InTownData> inTownDictionary;

	// =============================================================================================
	// Easy Mode
	// =============================================================================================
	public static Dictionary<string, InTownData> inTownDictionaryEasy;
	// =============================================================================================
	// Hard Mode
	// =============================================================================================
	public static Dictionary<string, InTownData> inTownDictionaryHard;

	// Use this for initialization
	void Start () {
		inTownDictionary = new Dictionary<string, InTownData>();
		
		InTownData inTownData;
		
		inTownData = new InTownData();
		
		inTownData = new InTownData();
		inTownData.NAME 		 = "easy";
		inTownData.DEBUG_BTN_NAME = "EASY";
		// DIFFICULTY selects the answer list, building list, spacing and drop behaviour in the
		// other classes.
		inTownData.DIFFICULTY 	 = 1;
		inTownData.ANSWER_BUILDING   = "easy";
		inTownData.ANSWER_ITEM 	 = "easy";
		inTownDictionary.Add(inTownData.NAME, inTownData);
		
		inTownData = new InTownData();
		inTownData.NAME 		 = "hard";
		inTownData.DEBUG_BTN_NAME = "HARD";
		inTownData.DIFFICULTY 	 = 2;
		inTownData.ANSWER_BUILDING   = "hard";
		inTownData.ANSWER_ITEM 	 = "hard";
		inTownDictionary.Add(inTownData.NAME, inTownData);

		inTownData = new InTownData();
		inTownData.NAME 		 = "explore";
		inTownData.DEBUG_BTN_NAME = "EXPLORE";
		inTownData.DIFFICULTY 	 = 3;
		inTownData.ANSWER_BUILDING   = "explore";
		inTownData.ANSWER_ITEM 	 = "explore";
		inTownDictionary.Add(inTownData.NAME, inTownData);

	}

	// =============================================================================================
	// Public Static Functions
	// =============================================================================================
	public static void createRounds(){
		List<string> list = new List<string>(inTownDictionary.Keys);
		for(int i = 0; i < list.Count; i++){
			InTownData data = inTownDictionary[list[i]];
		}
	}
	/// <summary>
	/// Logs only the name and difficulty of one setup.
	/// </summary>
	public static void printData(InTownData data){
		print ("NAME: " + data.NAME);
		print ("DIFFICULTY: " + data.DIFFICULTY);
	}
}
