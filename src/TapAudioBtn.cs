/*
 * Plays a voice-over clip when its UI item is tapped rather than dragged. The press and release
 * positions are compared, and a 1.2 second cooldown blocks repeats. The clip name joins VOString,
 * an underscore and PMGameData.CURRENT_LANGAUGE, and the current scene index picks the scene name
 * passed along with it. Listeners are added on enable and removed on both disable and destroy.
 */
using UnityEngine;

public class TapAudioBtn : MonoBehaviour 
{
	public string VOString;
	private tk2dUIItem uiItem;
	private Vector3 MDP;
	private Vector3 MUP;
	private float tapTimer;
	
	void Start() 
	{
	}
	
	void OnEnable()
	{
		this.addListeners();
	}
	
	/// <summary>
	/// Also reached from OnEnable; calling it twice without removeListeners would register each
	/// handler twice.
	/// </summary>
	public void addListeners()
	{
		this.uiItem = this.GetComponent<tk2dUIItem>();
		this.uiItem.OnDownUIItem += this.HandleOnDownUIItem;
		this.uiItem.OnUpUIItem += this.HandleOnUpUIItem;
	}
	
	public void removeListeners()
	{
		this.uiItem.OnDownUIItem -= this.HandleOnDownUIItem;
		this.uiItem.OnUpUIItem -= this.HandleOnUpUIItem;
	}
	
	#region Event Handler
	private void HandleOnDownUIItem(tk2dUIItem obj)
	{
		this.MDP = Input.mousePosition;
	}
	
	private void HandleOnUpUIItem(tk2dUIItem obj)
	{
		this.MUP = Input.mousePosition;
		
		// Movement of more than 10 pixels on either axis counts as a drag. For example, a press at
		// x 100 and a release at x 111 returns here without audio.
		if(this.MDP.x < this.MUP.x - 10) { return; }
		if(this.MDP.x > this.MUP.x + 10) { return; }
		if(this.MDP.y < this.MUP.y - 10) { return; }
		if(this.MDP.y > this.MUP.y + 10) { return; }
		
		this.playTapAudio();
	}
	#endregion
	
	private void playTapAudio()
	{
		// The cooldown starts before the VOString and flag checks, so a tap that plays nothing
		// still blocks taps for 1.2 seconds.
		if(this.tapTimer > 0f) { return; }
		this.tapTimer = 1.2f;
		string sceneName = string.Empty;
		// Scenes without a case leave sceneName empty.
		switch(PMGameData.CURRENT_SCENE_INDEX)
		{
			case PMGameData.SCREEN_INIT:
				sceneName = "Init";
				break;
			
			case PMGameData.SCREEN_HOME:
				sceneName = "Home";
				break;
				
			case PMGameData.GAME_AT_THE_ZOO: //AtTheZoo
				sceneName = "AtTheZoo";
				break;
			
			case PMGameData.GAME_KITCHEN: //InTheKitchen
				sceneName = "Kitchen";
				break;
			
			case PMGameData.GAME_ON_A_BUS_OR_TRAIN: //OnABusOrTrain
				sceneName = "OnABusOrTrain";
				break;	
			
			case PMGameData.GAME_BATH_TIME: //BathTime
				sceneName = "BathTime";
				break;	
			
			case PMGameData.GAME_IN_THE_GARDEN: //InTheGarden
				sceneName = "InTheGarden";
				break;
				
			case PMGameData.GAME_PLAY_TIME:
				sceneName = "Playtime";
				break;	
			
			case PMGameData.GAME_RESTAURANT:
				sceneName = "Restaurant";
				break;
				
			case PMGameData.GAME_PLAYGROUND: //Playground
				sceneName = "Playground";
				break;
			
			case PMGameData.GAME_AT_A_PARTY: //ATAParty
				sceneName = "ATAParty";
				break;
			
			case PMGameData.GAME_IN_TOWN: //InTown
				sceneName = "InTown";
				break;
			
			case PMGameData.GAME_GROCERY_STORE: //Grocery Store
				sceneName = "GroceryStore";
				break;
			
			case PMGameData.GAME_IN_THE_CAR: //In the Car
				sceneName = "InTheCar";
				break;
				
			case PMGameData.GAME_LIBRARY: //At the Library
				sceneName = "Library";
				break;
			
			case PMGameData.GAME_STICKERS:
				sceneName = "Stickers";
				break;
		}
		
		print("PLAY TAP AUDIO: " + VOString);
		// Nothing is played when VOString is empty or PMGameData.CAN_PLAY_TAP_VO is false.
		if(this.VOString != string.Empty && PMGameData.CAN_PLAY_TAP_VO)
		{
			SoundManager.PlayVoiceOver(VOString + "_" + PMGameData.CURRENT_LANGAUGE, sceneName);
		}
	}
	
	void Update()
	{
		// Counts down by frame time until the next tap is allowed.
		if(this.tapTimer > 0f) { this.tapTimer -= Time.deltaTime; }
	}
	
	void OnDisable()
	{
		this.removeListeners();
	}
	
	void OnDestroy()
	{
		// Removing a handler that is not attached does nothing for C# events, so OnDisable
		// followed by OnDestroy has no further effect.
		this.removeListeners();
	}
}
