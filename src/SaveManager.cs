using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one encrypted save slot in CryptoPlayerPrefs; its keys are the SLOT_ID prefixes plus the
/// slot number, e.g. "Name-Slot-0".
/// </summary>
public class SaveManager : MonoBehaviour {
	
	// How many Slots Are saved into the PlayerPrefs
	public const int Max_Slots 						= 1;
	
	public const string SAVE_NAME 					= "Name";
	public const string SLOT_ID_SAVE_NAME 			= "Name-Slot-";
	
	public const string SAVE_CURRENT_LANGUAGE 		= "SaveCurrentLanguage";
	public const string SLOT_ID_SAVE_CURRENT_LANGUAGE 	= "SaveCurrentLanguage-Slot-";
	
	public const string SAVE_HOME_TOOLTIPS_COMPLETE 		= "save_home_tooltips_complete";
	public const string SLOT_ID_SAVE_HOME_TOOLTIPS_COMPLETE = "HomeTooltipsComplete-Slot-";
	
	public const string SAVE_GAME_HUB_TOOLTIPS_COMPLETE 		= "save_game_hub_tooltips_complete";
	public const string SLOT_ID_SAVE_GAME_HUB_TOOLTIPS_COMPLETE = "GameHubTooltipsComplete-Slot-";
	
	public static bool OnlineEnabled = true;
	
	//Current Player Slot
	public static int CurrentSlot;
	
	// Player Slots created for Multiple Slot Save Game Support
	public static List<PlayerSlot> PlayerSlots;
	
	public static bool DebugBuild = false;
	public static bool ForceShowPromoPopUp = false;

	
	void Start(){
		
		DontDestroyOnLoad(gameObject);
		// Reset here so a value set in the inspector or a previous scene never triggers a wipe.
		DebugBuild = false;
		ForceShowPromoPopUp = false;
		
		if(DebugBuild){
			createNewGame();
		}else{
			// "GameSaved" is written by NewGame and DeleteGame; its absence means first launch.
			if(CryptoPlayerPrefs.HasKey("GameSaved")){
				createLoadGame();
			}else{
				createNewGame();
			}
		}
		
		
	}
	
	public void createNewGame(){
		NewGame();
		SaveGame();
		
		Continue();
	}
	
	public void createLoadGame(){
		LoadGame();
		// Saving right after loading writes the stored values back under the same keys.
		SaveGame();
		Continue();
	}
	
	
	void OnApplicationQuit() {
		
	    // Save Data Before Exiting
		SaveGame();
		
		
	}
	
	void OnApplicationPause(){
	}
	
	private void Continue(){
		// Requires a ScreenInit in the loaded scene; otherwise si is null and this throws.
		ScreenInit si = FindObjectOfType(typeof(ScreenInit)) as ScreenInit;
		si.continueFromSaveManager();
	}

	/// <summary>
	/// Save the specified slotNum, key, val and save.
	/// </summary>
	/// <param name='slotNum'>
	/// Slot number.
	/// </param>
	/// <param name='key'>
	/// Key.
	/// </param>
	/// <param name='val'>
	/// Value.
	/// </param>
	/// <param name='save'>
	/// Save - should we actually save the file? it takes a couple of milliseconds to save a large game save file. 
	/// if you're doing repeated saves, or you want to make a set number of saves then only save at the end of 
	/// that set you can do that by setting this function to false
	/// </param>
	public static void Save(int slotNum, string key, bool val, bool save = true)
	{
		for(int i = 0; i < PlayerSlots.Count; i++)
		{
			// PlayerSlot is copied out, changed and written back at the same index, which works
			// whether it is a struct or a class.
			PlayerSlot ps = PlayerSlots[i];
			if(ps.Slot == slotNum)
			{
				// Keys not listed here leave the slot unchanged but still save if save is true.
				switch(key)
				{
					case SAVE_HOME_TOOLTIPS_COMPLETE: {
						ps.HomeTooltipsComplete = val;
						break;
					}
					case SAVE_GAME_HUB_TOOLTIPS_COMPLETE: {
						ps.GameHubTooltipsComplete = val;
						break;
					}
				}
				
				PlayerSlots[i] = ps;
				break;
			}
		}
		
		if(save)
		{
			SaveGame();
		}
	}
	
	public static void Save(int slotNum, string key, string val, bool save = true)
	{
		for(int i = 0; i < PlayerSlots.Count; i++)
		{
			PlayerSlot ps = PlayerSlots[i];
			if(ps.Slot == slotNum)
			{
				switch(key)
				{
					case SAVE_NAME: {
						ps.Name = val;
						break;
					}
					case SAVE_CURRENT_LANGUAGE: {
						ps.CurrentLanguage = val;
						break;
					}
				}
				
				PlayerSlots[i] = ps;
				break;
			}
		}
		
		if(save)
		{
			SaveGame();
		}
	}
	public static void Save(int slotNum, string key, float val, bool save = true)
	{
		for(int i = 0; i < PlayerSlots.Count; i++)
		{
			PlayerSlot ps = PlayerSlots[i];
			if(ps.Slot == slotNum)
			{
				// Float and int overloads change nothing; they only trigger a save.
				PlayerSlots[i] = ps;
				break;
			}
		}
		
		if(save)
		{
			SaveGame();
		}
	}

	public static void Save(int slotNum, string key, int val, bool added = false, bool save = true)
	{
		// Iterate through our list of Player Slots
		for(int i = 0; i < PlayerSlots.Count; i++)
		{
			PlayerSlot ps = PlayerSlots[i];
			if(ps.Slot == slotNum)
			{
				PlayerSlots[i] = ps;
				break;
			}
		}
		
		if(save)
		{
			SaveGame();
		}
	}
	
	public static void SaveGame()
	{
		// Indexes by CurrentSlot, not by Slot id, so CurrentSlot must be within 0..Max_Slots-1 and
		// PlayerSlots must be loaded first.
		PlayerSlot currentSlot = PlayerSlots[CurrentSlot];
		
		CryptoPlayerPrefs.SetString(SLOT_ID_SAVE_NAME + currentSlot.Slot, currentSlot.Name);
		CryptoPlayerPrefs.SetString(SLOT_ID_SAVE_CURRENT_LANGUAGE + currentSlot.Slot, currentSlot.CurrentLanguage);
		CryptoPlayerPrefsX.SetBool(SLOT_ID_SAVE_HOME_TOOLTIPS_COMPLETE + currentSlot.Slot, currentSlot.HomeTooltipsComplete);
		CryptoPlayerPrefsX.SetBool(SLOT_ID_SAVE_GAME_HUB_TOOLTIPS_COMPLETE + currentSlot.Slot, currentSlot.GameHubTooltipsComplete);
		
		// Values set above are only persisted once Save is called.
		CryptoPlayerPrefs.Save();
	}

	public void LoadGame()
	{
		PlayerSlots = new List<PlayerSlot>();
		
		// Load Slots from PlayerPrefs
		for(int i = 0; i < Max_Slots; i++)
		{
			PlayerSlot ps;
			ps = new PlayerSlot();
			ps.Slot = i;
			ps.Name = CryptoPlayerPrefs.GetString(SLOT_ID_SAVE_NAME + i);
			ps.CurrentLanguage = CryptoPlayerPrefs.GetString(SLOT_ID_SAVE_CURRENT_LANGUAGE + i);
			ps.HomeTooltipsComplete = CryptoPlayerPrefsX.GetBool(SLOT_ID_SAVE_HOME_TOOLTIPS_COMPLETE + i);
			ps.GameHubTooltipsComplete = CryptoPlayerPrefsX.GetBool(SLOT_ID_SAVE_GAME_HUB_TOOLTIPS_COMPLETE + i);
			
			PlayerSlots.Add(ps);
		}
	}
	
	/// <summary>
	/// Deletes the game.
	/// </summary>
	/// <param name='i'>
	/// number of the player slot to delete
	/// </param>
	public void DeleteGame(int i){
		PlayerSlot ps;
		ps = new PlayerSlot();
		ps.Slot = i;
		ps.Name = "DEFAULT";
		ps.CurrentLanguage = "en";
		ps.HomeTooltipsComplete = false;
		ps.GameHubTooltipsComplete = false;
		
		// Throws if i is outside the loaded list.
		PlayerSlots[i] = ps;
		
	
		CryptoPlayerPrefs.SetString(SLOT_ID_SAVE_NAME + i, ps.Name);
		CryptoPlayerPrefs.SetString(SLOT_ID_SAVE_CURRENT_LANGUAGE + i, ps.CurrentLanguage);
		CryptoPlayerPrefsX.SetBool(SLOT_ID_SAVE_HOME_TOOLTIPS_COMPLETE + i, ps.HomeTooltipsComplete);
		CryptoPlayerPrefsX.SetBool(SLOT_ID_SAVE_GAME_HUB_TOOLTIPS_COMPLETE + i, ps.GameHubTooltipsComplete);
		
		// Save game is Saved
		CryptoPlayerPrefs.SetInt("GameSaved", 1);	
		CryptoPlayerPrefs.Save();
	}
	
	public void NewGame()
	{
		PlayerSlots = new List<PlayerSlot>();
		
		// Create new Save Game
		for(int i = 0; i < Max_Slots; i++)
		{
			//create a new player slot
			PlayerSlot ps;
			ps = new PlayerSlot();
			ps.Slot = i;
			ps.Name = "DEFAULT";
			ps.CurrentLanguage = "en";
			ps.HomeTooltipsComplete = false;
			ps.GameHubTooltipsComplete = false;
			
			//add it to list of player slots
			PlayerSlots.Add(ps);
			
			//save slot to prefs
			CryptoPlayerPrefs.SetString(SLOT_ID_SAVE_NAME + i, ps.Name);
			CryptoPlayerPrefs.SetString(SLOT_ID_SAVE_CURRENT_LANGUAGE + i, ps.CurrentLanguage);
			CryptoPlayerPrefsX.SetBool(SLOT_ID_SAVE_HOME_TOOLTIPS_COMPLETE + i, ps.HomeTooltipsComplete);
			CryptoPlayerPrefsX.SetBool(SLOT_ID_SAVE_GAME_HUB_TOOLTIPS_COMPLETE + i, ps.GameHubTooltipsComplete);
			
		}
		
		// Save game is Saved
		CryptoPlayerPrefs.SetInt("GameSaved", 1);	
		CryptoPlayerPrefs.Save();
	}
}
