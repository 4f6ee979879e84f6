/*
 * Static helpers: in-place array shuffles, a weighted coin flip, mm:ss formatting, and lookups
 * that map a difficulty ID or the next scene index to display text or a strings file name.
 */
using UnityEngine;

public class ZUtils : MonoBehaviour
{
	public static void ShuffleInt(int[] a)
	{
		// Walks from the last index down to 1, swapping each slot with a random index from the
		// whole array. Arrays of length 0 or 1 are left unchanged.
		for ( int i = a.Length-1; i > 0; i-- ) {
			int j = Random.Range( 0, a.Length );
			int x = a[i];
			a[i] = a[j];
			a[j] = x;
		}
	}
	
	public static void ShuffleString(string[] a)
	{
		for ( int i = a.Length-1; i > 0; i-- ) {
			int j = Random.Range( 0, a.Length );
			string x = a[i];
			a[i] = a[j];
			a[j] = x;
		}
	}
	
	public static bool getRandomBool(float trueChance = 0.5f){
		bool result = false;
		// randNum is 0 to 100 inclusive. With trueChance 0.5 the result is true for 0 to 49, which
		// is 50 of 101 values. trueChance 1 gives true on 100 of 101 values, and 0 never does.
		int randNum = Random.Range(0, 101);
		if(randNum < (100f * trueChance)){
			result = true;
		}
		return result;
	}
	
	public static string getDifficultyString(int difficultyID){
		string difficulty = string.Empty;
		// An unknown ID, or a language other than "en" or "es", returns the empty string.
		switch(difficultyID){
		case 1:
			if(PMGameData.CURRENT_LANGAUGE == "en"){
				difficulty = "BABY";
			}
			if(PMGameData.CURRENT_LANGAUGE == "es"){
				difficulty = "BEBÉ";
			}
			break;
		case 2:
			if(PMGameData.CURRENT_LANGAUGE == "en"){
				difficulty = "TODDLER";
			}
			if(PMGameData.CURRENT_LANGAUGE == "es"){
				difficulty = "NIÑOS DE 2 A 3 AÑOS";
			}
			break;
		case 3:
			if(PMGameData.CURRENT_LANGAUGE == "en"){
				difficulty = "PRESCHOOLER";
			}
			if(PMGameData.CURRENT_LANGAUGE == "es"){
				difficulty = "NIÑOS EN EDAD PREESCOLAR";
			}
			break;
		}
		return difficulty;
	}
	
	public static string getTimeString(float t){
		// Hours are dropped: 3725 s gives 2 minutes and 5 seconds, "02:05".
		int minutes = Mathf.FloorToInt(t%3600 / 60);
		int seconds = Mathf.FloorToInt(t%60);
		return minutes.ToString("00") + ":" + seconds.ToString("00");
	}
	
	public static string getStringsFileName(){
		string sceneStringString = string.Empty;
		// Keyed on the next scene, not the current one. An index with no case returns the empty
		// string.
		switch(PMGameData.NEXT_SCENE_INDEX){
		case PMGameData.SCENE_INDEX_AT_A_PARTY:
			sceneStringString = "strings_game_at_a_party";
			break;
		case PMGameData.SCENE_INDEX_AT_THE_ZOO:
			sceneStringString = "strings_game_at_the_zoo";
			break;
		case PMGameData.SCENE_INDEX_BATH_TIME:
			sceneStringString = "strings_game_bath_time";
			break;
		case PMGameData.SCENE_INDEX_GROCERY_STORE:
			sceneStringString = "strings_game_grocery_store";
			break;
		case PMGameData.SCENE_INDEX_IN_THE_CAR:
			sceneStringString = "strings_game_in_the_car";
			break;
		case PMGameData.SCENE_INDEX_IN_THE_GARDEN:
			sceneStringString = "strings_game_in_the_garden";
			break;
		case PMGameData.SCENE_INDEX_IN_TOWN:
			sceneStringString = "strings_game_in_town";
			break;
		case PMGameData.SCENE_INDEX_KITCHEN:
			sceneStringString = "strings_game_kitchen";
			break;
		case PMGameData.SCENE_INDEX_LIBRARY:
			sceneStringString = "strings_game_library";
			break;
		case PMGameData.SCENE_INDEX_ON_A_BUS_OR_TRAIN:
			sceneStringString = "strings_game_on_a_bus_or_train";
			break;
		case PMGameData.SCENE_INDEX_PLAYTIME:
			sceneStringString = "strings_game_play_time";
			break;
		case PMGameData.SCENE_INDEX_PLAYGROUND:
			sceneStringString = "strings_game_playground";
			break;
		case PMGameData.SCENE_INDEX_RESTAURANT:
			sceneStringString = "strings_game_restaurant";
			break;
		case PMGameData.SCENE_INDEX_STICKERS:
			sceneStringString = "strings_game_stickers";
			break;
		}
		return sceneStringString;
	}
}
