/*
 * Holds process-wide constants and mutable static settings read across the game: screen and game
 * indices, scene indices, difficulty levels, tuning numbers, server and share address bases, and
 * progress flags. The static fields are shared by every caller and, since no instance is involved,
 * keep their values across scene loads. PMGoogleAnalytics maps the screen indices to names,
 * MouseDirectionFinder_Angle reads the drag threshold, and PMFBManager reads the language and
 * address fields.
 */
using UnityEngine;

public class PMGameData {

	
	/// <summary>
	/// The SCREEN_, GAME_ and PROMO_ values form one run from 0 to 20 with no repeats.
	/// getScreenName switches on them, and two case labels with the same value would not compile.
	/// </summary>
	public const int SCREEN_INIT 			= 0;
	
	public const int SCREEN_HOME 			= 1;
	public const int SCREEN_MESSAGES 		= 2;
	public const int SCREEN_GAME_HUB		= 3;
	
	public const int GAME_AT_THE_ZOO 		= 4;
	public const int GAME_KITCHEN 			= 5;
	public const int GAME_ON_A_BUS_OR_TRAIN	= 6;
	public const int GAME_BATH_TIME 		= 7;
	public const int GAME_IN_THE_GARDEN		= 8;
	public const int GAME_PLAY_TIME 		= 9;
	public const int GAME_RESTAURANT 		= 10;
	public const int GAME_PLAYGROUND 		= 11;
	public const int GAME_AT_A_PARTY 		= 12;
	public const int GAME_IN_TOWN 			= 13;
	public const int GAME_GROCERY_STORE 	= 14;
	public const int GAME_IN_THE_CAR 		= 15;
	public const int GAME_LIBRARY 			= 16;
	public const int GAME_STICKERS 			= 17;
	
	// Scene indices by scene name; the same values as SCREEN_* and GAME_* above.
	public const int SCENE_FEEDS					= 2;
	public const int SCENE_GAME_HUB					= 3;
	public const int SCENE_INDEX_AT_THE_ZOO			= 4;
	public const int SCENE_INDEX_KITCHEN			= 5;
	public const int SCENE_INDEX_ON_A_BUS_OR_TRAIN	= 6;
	public const int SCENE_INDEX_BATH_TIME			= 7;
	public const int SCENE_INDEX_IN_THE_GARDEN		= 8;
	public const int SCENE_INDEX_PLAYTIME			= 9;
	public const int SCENE_INDEX_RESTAURANT			= 10;
	public const int SCENE_INDEX_PLAYGROUND			= 11;
	public const int SCENE_INDEX_AT_A_PARTY			= 12;
	public const int SCENE_INDEX_IN_TOWN			= 13;
	public const int SCENE_INDEX_GROCERY_STORE		= 14;
	public const int SCENE_INDEX_IN_THE_CAR			= 15;
	public const int SCENE_INDEX_LIBRARY			= 16;
	public const int SCENE_INDEX_STICKERS			= 17;
	
	// Sound folder shared by every scene.
	public const string SCENE_SHARED = "Shared";
	
	
	/// <summary>
	/// Numbered after 17 so they stay clear of the game indices.
	/// </summary>
	public const int SCREEN_MORE_APPS		= 18;
	public const int SCREEN_CREDITS			= 19;
	
	public const int PROMO_POP_UP			= 20;

	//current active scene
	public static int CURRENT_SCENE_INDEX = 0;

	public static int NEXT_SCENE_INDEX = 0;
	
	public static bool AT_GAME_HUB_LOCATION = false;
	
	public const string VIEW_TYPE_ACTIVITY = "activity";
	public const string VIEW_TYPE_RESOURCE = "resource";
	public const string VIEW_TYPE_PARENT_TIPS = "parent_tips";
	public static string CURRENT_GAME_HUB_VIEW_TYPE = string.Empty;
	
	public const float MOUSE_MOVEMENT_MULTIPLIER = 1.0f;
	
	//place screen resolution here so everything can use that instead of Screen.width and Screen.height
	public static Vector2 SCREEN_RESOLUTION = new Vector2(0,0);
	
	public static bool GAME_IS_PAUSED = false;
	
	public static string CURRENT_LANGAUGE = "en";
	
	/// <summary>
	/// Compared with the world-space distance between press and pointer, so a drag shorter than 60
	/// units picks no direction. Because it is a field and not a constant, it can be changed at run
	/// time.
	/// </summary>
	public static int MOVEMENT_BUFFER_DISTANCE = 60;
	public static float THROW_VELOCITY_DAMPER = .9f;
	
	public const int DIFFICULTY_EASY		= 1;
	public const int DIFFICULTY_HARD		= 2;
	public const int DIFFICULTY_EXPLORE		= 3;
	
	/// <summary>
	/// Repeats DIFFICULTY_EASY, _HARD and _EXPLORE with the same numbers and adds FreePlay as 4.
	/// </summary>
	public class Difficulty
	{
		public const int Easy		= 1;
		public const int Hard		= 2;
		public const int Explore	= 3;
		public const int FreePlay	= 4;
	}
	
	public static int NUM_CORRECT_ROUNDS_TO_HARDER_DIFFICULTY = 3;
	
	public static int NUM_ROUNDS_FOR_KEEP_PLAYING_POP_UP = 3;

	public static bool HOME_TOOLTIPS_COMPLETE;
	public static bool GAME_HUB_TOOLTIPS_COMPLETE;
	
	public static float DEFAULT_MUSIC_VOLUME = 1.0f;
	public static bool MUSIC_IS_MUTED = false;
	
	public static float STARTING_HOME_SCROLL_X_POS = -5460;
	public static float CURRENT_HOME_SCROLL_X_POS = 0.0f;
	public static bool FIRST_TIME_GOING_TO_HOME_SCREEN = true;
	public static bool FIRST_TIME_GOING_TO_STICKERS = true;

	public static string MESSAGES_SORTING_VALUE = "newest";
	
	public static string MMS_URL_INDEX =  "http://203.0.113.10/cache/index.json";
	public static string MMS_URL_CACHE = "http://203.0.113.10/cache/";
	/// <summary>
	/// Callers append relative paths straight onto this base, so it must keep its trailing slash.
	/// </summary>
	public static string MMS_URL_UPLOADS = "http://203.0.113.10/uploads/";

	
	public static string FACEBOOK_SHARE_ITUNES_STORE_URL = "https://apps.example/ios/play-and-learn";
	public static string FACEBOOK_SHARE_GOOGLE_PLAY_STORE_URL = "https://apps.example/android/play-and-learn";
	public static string FACEBOOK_SHARE_AMAZON_STORE_URL = "https://apps.example/amazon/play-and-learn";
	/// <summary>
	/// Static initializers run in text order, so this reads MMS_URL_UPLOADS as set above. It is
	/// computed once, and later changes to the base do not reach it.
	/// </summary>
	public static string FACEBOOK_SHARE_DEFAULT_IMAGE_URL = PMGameData.MMS_URL_UPLOADS + "velvatix_512.png";
	
	public static string GAME_HUB_SORTING_VALUE = "newest";
	
	public static bool CAN_USE_BACK_BTN = false;
	
	public static bool CAN_PLAY_TAP_VO = false;
	
	public static int[] exampleFlowerIDArray = new int[]{1,1,1,1,1,1};
	
}
