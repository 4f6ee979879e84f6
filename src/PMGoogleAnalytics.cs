/*
 * Logs game events to Google Analytics. The object survives scene loads and starts a session when
 * it starts. trackEvent turns a category number and a PMGameData screen index into the strings
 * passed to LogEvent, printing them first.
 */
using UnityEngine;

public class PMGoogleAnalytics : MonoBehaviour {

	/// <summary>
	/// Must reference a component before Start, which calls StartSession on it.
	/// </summary>
	public GoogleAnalyticsV4 googleAnalytics;

	void Start () {
       
		DontDestroyOnLoad(gameObject);
		googleAnalytics.StartSession();
    }
	
	public void trackEvent(int categoryIndex, int screenIndex, string eventLabel, int idValue = 0){
		string eventCategory = string.Empty;
		// Only 1 and 2 have a name; any other category number sends an empty category. For
		// example, trackEvent(2, PMGameData.GAME_KITCHEN, label, 5) logs "Location", "Kitchen",
		// label and 5.
		if(categoryIndex == 1){
			eventCategory = "Home Screen Buttons";
		}
		if(categoryIndex == 2){
			eventCategory = "Location";
		}
		string eventAction = getScreenName(screenIndex);
		string eventLb = eventLabel;
		long eventValue = idValue;
		
		print("------  TRACK EVENT ------");
		print("--EVENT CATEGORY: " + eventCategory);
		print("--EVENT ACTION: " + eventAction);
		print("--EVENT LABEL: " + eventLb);
		print("--EVENT VALUE: " + eventValue);
		
		googleAnalytics.LogEvent(eventCategory, eventAction, eventLb, eventValue);
		
	}
	
	public string getScreenName(int screenIndex){
		string screenName = string.Empty;
		
		// SCREEN_INIT and SCREEN_GAME_HUB, like any other unlisted index, have no case and yield
		// an empty name.
		switch(screenIndex){
			case PMGameData.SCREEN_HOME:screenName = "Home";break;
			case PMGameData.SCREEN_MESSAGES:screenName = "Messages";break;
			case PMGameData.SCREEN_MORE_APPS:screenName = "More Apps";break;
			case PMGameData.SCREEN_CREDITS:screenName = "Credits";break;
			
			case PMGameData.GAME_AT_THE_ZOO:screenName = "Zoo";break;
			case PMGameData.GAME_KITCHEN:screenName = "Kitchen";break;
			case PMGameData.GAME_ON_A_BUS_OR_TRAIN:screenName = "Bus or Train";break;
			case PMGameData.GAME_BATH_TIME:screenName = "Bath Time";break;
			case PMGameData.GAME_IN_THE_GARDEN:screenName = "Garden";break;
			case PMGameData.GAME_PLAY_TIME:screenName = "Playtime";break;
			case PMGameData.GAME_RESTAURANT:screenName = "Restaurant";break;
			case PMGameData.GAME_PLAYGROUND:screenName = "Playground";break;
			case PMGameData.GAME_AT_A_PARTY:screenName = "Party";break;
			case PMGameData.GAME_IN_TOWN:screenName = "In Town";break;
			case PMGameData.GAME_GROCERY_STORE:screenName = "Grocery Store";break;
			case PMGameData.GAME_IN_THE_CAR:screenName = "Car";break;
			case PMGameData.GAME_LIBRARY:screenName = "Library";break;
			case PMGameData.GAME_STICKERS:screenName = "Stickers";break;
			
			case PMGameData.PROMO_POP_UP:screenName = "Promo";break;
			
		}
		
		return screenName;
	}
	
	void Update () {
		
	}
	
}
