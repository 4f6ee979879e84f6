using UnityEngine;

/// <summary>
/// Plays a voice-over clip, chosen by scene and language, when the item is tapped rather than
/// dragged.
/// </summary>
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
		
		// A release more than 10 pixels from the press on either axis counts as a drag and plays
		// nothing.
		if(this.MDP.x < this.MUP.x - 10) { return; }
		if(this.MDP.x > this.MUP.x + 10) { return; }
		if(this.MDP.y < this.MUP.y - 10) { return; }
		if(this.MDP.y > this.MUP.y + 10) { return; }
		
		this.playTapAudio();
	}
	#endregion
	
	private void playTapAudio()
	{
		// After a clip, further taps are ignored for 1.2 s.
		if(this.tapTimer > 0f) { return; }
		this.tapTimer = 1.2f;
		string sceneName = string.Empty;
		// Scenes not listed leave sceneName empty.
		switch(PMGameData.CURRENT_SCENE_INDEX)
		{
			case 0:
				sceneName = "Init";
				break;
			
			case 1:
				sceneName = "Home";
				break;
				
			case 4: //AtTheZoo
				sceneName = "AtTheZoo";
				break;
			
			case 5: //InTheKitchen
				sceneName = "Kitchen";
				break;
			
			case 6: //OnABusOrTrain
				sceneName = "OnABusOrTrain";
				break;	
			
			case 7: //BathTime
				sceneName = "BathTime";
				break;	
			
			case 8: //InTheGarden
				sceneName = "InTheGarden";
				break;
				
			case 9:
				sceneName = "Playtime";
				break;	
			
			case 10:
				sceneName = "Restaurant";
				break;
				
			case 11: //Playground
				sceneName = "Playground";
				break;
			
			case 12: //ATAParty
				sceneName = "ATAParty";
				break;
			
			case 13: //InTown
				sceneName = "InTown";
				break;
			
			case 14: //Grocery Store
				sceneName = "GroceryStore";
				break;
			
			case 15: //In the Car
				sceneName = "InTheCar";
				break;
				
			case 16: //At the Library
				sceneName = "Library";
				break;
			
			case 17:
				sceneName = "Stickers";
				break;
		}
		
		print("PLAY TAP AUDIO: " + VOString);
		if(this.VOString != string.Empty && PMGameData.CAN_PLAY_TAP_VO)
		{
			// The clip name is VOString plus "_" and the current language code.
			SoundManager.PlayVoiceOver(VOString + "_" + PMGameData.CURRENT_LANGAUGE, sceneName);
		}
	}
	
	void Update()
	{
		if(this.tapTimer > 0f) { this.tapTimer -= Time.deltaTime; }
	}
	
	/// <summary>
	/// Both OnDisable and OnDestroy remove the handlers; removing an absent handler is harmless.
	/// </summary>
	void OnDisable()
	{
		this.removeListeners();
	}
	
	void OnDestroy()
	{
		this.removeListeners();
	}
}
