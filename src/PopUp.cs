/*
 * Shows a yes/no confirmation dialog and passes the chosen button back to the scene that asked for
 * it. initPopUp stores the dialog type, sets the English and Spanish text on the language label
 * and subscribes to both buttons. A click detaches the handlers, plays a click sound and a yes or
 * no voice-over, and records the button. Half a second later delayForClick finds the matching
 * screen or game object by type and calls its HandlePopUpBtn with the button's name. The dialog
 * type is kept in a static field, so it is shared by every PopUp.
 */
using UnityEngine;

public class PopUp : MonoBehaviour
{		
	public const string POP_UP_TYPE_DELETE_ALL_MESSAGES = "pop_up_type_delete_all_messages";
	public const string POP_UP_TYPE_IN_THE_GARDEN_KEEP_PLAYING = "pop_up_type_in_the_garden_keep_playing";
	public const string POP_UP_TYPE_BATH_TIME_KEEP_PLAYING = "pop_up_type_bath_time_keep_playing";
	public const string POP_UP_TYPE_AT_THE_ZOO_KEEP_PLAYING = "pop_up_type_at_the_zoo_keep_playing";
	public const string POP_UP_TYPE_AT_A_PARTY_KEEP_PLAYING = "pop_up_type_at_a_party_keep_playing";
	public const string POP_UP_TYPE_KITCHEN_KEEP_PLAYING = "pop_up_type_kitchen_keep_playing";
	public const string POP_UP_TYPE_IN_THE_CAR_KEEP_PLAYING = "pop_up_type_in_the_car_keep_playing";
	public const string POP_UP_TYPE_PLAYTIME_KEEP_PLAYING = "pop_up_type_playtime_keep_playing";
	public const string POP_UP_TYPE_RESTAURANT_KEEP_PLAYING = "pop_up_type_restaurant_keep_playing";
	public const string POP_UP_TYPE_PLAYGROUND_KEEP_PLAYING = "pop_up_type_playground_keep_playing";
	public const string POP_UP_TYPE_GROCERY_STORE_KEEP_PLAYING = "pop_up_type_grocery_store_keep_playing";
	public const string POP_UP_TYPE_LIBRARY_KEEP_PLAYING = "pop_up_type_library_keep_playing";
	public const string POP_UP_TYPE_IN_TOWN_KEEP_PLAYING = "pop_up_type_in_town_keep_playing";
	public const string POP_UP_TYPE_ON_A_BUS_OR_TRAIN_KEEP_PLAYING = "pop_up_type_on_a_bus_or_train_keep_playing";
	public const string POP_UP_TYPE_DELETE_ALL_STICKERS = "pop_up_type_delete_all_stickers";
	
	/// <summary>
	/// Static, so it is shared by all PopUp instances; delayForClick reads it after the delay, so a
	/// later initPopUp on any instance changes which handler gets the pending click.
	/// </summary>
	public static string currentPopUpType = string.Empty;	
	
	public tk2dUIItem yesBtn;
	public tk2dUIItem noBtn;
	
	public tk2dTextMesh txtMessage;
	public LanguageLabel messageLabel;	
	
	public GameObject blackBox;
	public GameObject currentScreen;
	
	public tk2dUIItem clickedItem;

	void Start ()
	{				
	}	
	
	/// <summary>
	/// Must be called before the dialog is usable, since it is the only place the button handlers
	/// are attached; an unmatched type still attaches them but leaves the label text unchanged.
	/// </summary>
	public void initPopUp(string PopUpType)
	{
		currentPopUpType = PopUpType;
		
		switch (currentPopUpType) {
		case POP_UP_TYPE_DELETE_ALL_MESSAGES:
			
			// Only the delete-all-messages dialog plays a spoken prompt; the voice-over name is
			// built from the current language, for example "clearall_" plus that language value.
			SoundManager.PlayVoiceOver("clearall_" + PMGameData.CURRENT_LANGAUGE, "Shared");
			
			messageLabel.labelEN="Are you sure you want to trash all messages?";
			messageLabel.labelES="¿Está seguro que desea enviar a la papelera todos los mensajes?";
			break;
		
		case POP_UP_TYPE_DELETE_ALL_STICKERS:
			messageLabel.labelEN="Are you sure you want to delete all stickers?";
			messageLabel.labelES="¿Seguro que quieres tirar todas las pegatinas a la basura?";
			break;
		
		case POP_UP_TYPE_IN_THE_GARDEN_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_BATH_TIME_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_AT_THE_ZOO_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_AT_A_PARTY_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_KITCHEN_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_IN_THE_CAR_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_PLAYTIME_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_RESTAURANT_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_PLAYGROUND_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_GROCERY_STORE_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_LIBRARY_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_IN_TOWN_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
			
		case POP_UP_TYPE_ON_A_BUS_OR_TRAIN_KEEP_PLAYING:
			messageLabel.labelEN="Do you want to keep playing?";
			messageLabel.labelES="¿Quieres seguir jugando?";
			break;
		}
		
		// C# events allow the same handler to be added more than once, so calling initPopUp twice
		// without a click in between subscribes twice, and each removal below takes away only one.
		addBtnListeners();
	}
	
	/// <summary>
	/// Only detaches the button handlers; removing a handler that is not attached does nothing, so
	/// this is harmless after a click has already detached them.
	/// </summary>
	public void destroyPopUp()
	{
		removeBtnListeners();
	}
		
	void addBtnListeners()
	{
		yesBtn.OnClickUIItem += HandleOnClickUIItem;
		noBtn.OnClickUIItem += HandleOnClickUIItem;
	}

	void removeBtnListeners()
	{
		yesBtn.OnClickUIItem -= HandleOnClickUIItem;
		noBtn.OnClickUIItem -= HandleOnClickUIItem;
	}
		
	void HandleOnClickUIItem (tk2dUIItem obj)
	{		
		// Detached first so that further taps during the half-second delay are ignored and the
		// target screen is told only once per dialog.
		removeBtnListeners();

		SoundManager.PlaySceneSound ("click", "Shared");
		
		// Matches on the GameObject names, so the buttons must be named exactly "YesBtn" and
		// "NoBtn"; any other name leaves clickedItem at its earlier value while delayForClick is
		// still scheduled.
		switch (obj.name) {	
		case "YesBtn":	
			
			SoundManager.PlayVoiceOver("yes_" + PMGameData.CURRENT_LANGAUGE, "Shared");
			
			clickedItem = yesBtn;
			break;
		case "NoBtn":
			
			SoundManager.PlayVoiceOver("no_" + PMGameData.CURRENT_LANGAUGE, "Shared");
			
			clickedItem = noBtn;
			break;
		}
		
		// Invoke looks the method up by its string name, so renaming delayForClick requires
		// changing this string too; the delay lets the click sound and voice-over start before the
		// target screen reacts.
		Invoke("delayForClick", .5f);
	}
	
	/// <summary>
	/// Routes the stored button's name to the object matching the stored dialog type; each branch
	/// needs its target type to be present in the scene, because the result of FindObjectOfType is
	/// used without a null check.
	/// </summary>
	void delayForClick()
	{
		// Read from the field set in HandleOnClickUIItem, since Invoke cannot pass arguments to
		// the delayed method.
		tk2dUIItem bttn = clickedItem;
		
		switch (currentPopUpType) {
		case POP_UP_TYPE_DELETE_ALL_MESSAGES:
			
			ScreenMessages sM = (ScreenMessages)GameObject.FindObjectOfType(typeof(ScreenMessages));
			sM.HandlePopUpBtn(bttn.name);
			
			break;
		
		case POP_UP_TYPE_DELETE_ALL_STICKERS:
			
			GameStickers gS = (GameStickers)GameObject.FindObjectOfType(typeof(GameStickers));
			gS.HandlePopUpBtn(bttn.name);
			
			break;
			
		case POP_UP_TYPE_IN_THE_GARDEN_KEEP_PLAYING:
			
			GameInTheGarden gITG = (GameInTheGarden)GameObject.FindObjectOfType(typeof(GameInTheGarden));
			gITG.HandlePopUpBtn(bttn.name);
			
			break;
			
		case POP_UP_TYPE_BATH_TIME_KEEP_PLAYING:
			
			GameBathTime g = (GameBathTime)GameObject.FindObjectOfType(typeof(GameBathTime));
			g.HandlePopUpBtn(bttn.name);						
			
			break;
			
		case POP_UP_TYPE_AT_THE_ZOO_KEEP_PLAYING:
			
			GameAtTheZoo g1 = (GameAtTheZoo)GameObject.FindObjectOfType(typeof(GameAtTheZoo));
			g1.HandlePopUpBtn(bttn.name);				
			
			break;
			
		case POP_UP_TYPE_AT_A_PARTY_KEEP_PLAYING:
			
			GameAtAParty g2 = (GameAtAParty)GameObject.FindObjectOfType(typeof(GameAtAParty));
			g2.HandlePopUpBtn(bttn.name);
			
			break;
			
		case POP_UP_TYPE_KITCHEN_KEEP_PLAYING:
			
			GameKitchen g3 = (GameKitchen)GameObject.FindObjectOfType(typeof(GameKitchen));
			g3.HandlePopUpBtn(bttn.name);				
			
			break;
			
		case POP_UP_TYPE_IN_THE_CAR_KEEP_PLAYING:
			
			GameInTheCar g4 = (GameInTheCar)GameObject.FindObjectOfType(typeof(GameInTheCar));
			g4.HandlePopUpBtn(bttn.name);
			
			break;
			
		case POP_UP_TYPE_PLAYTIME_KEEP_PLAYING:
			
			GamePlaytime g5 = (GamePlaytime)GameObject.FindObjectOfType(typeof(GamePlaytime));
			g5.HandlePopUpBtn(bttn.name);				
			
			break;
			
		case POP_UP_TYPE_RESTAURANT_KEEP_PLAYING:
			
			GameRestaurant g6 = (GameRestaurant)GameObject.FindObjectOfType(typeof(GameRestaurant));
			g6.HandlePopUpBtn(bttn.name);				
			
			break;
			
		case POP_UP_TYPE_PLAYGROUND_KEEP_PLAYING:
			
			GamePlayground g7 = (GamePlayground)GameObject.FindObjectOfType(typeof(GamePlayground));
			g7.HandlePopUpBtn(bttn.name);				
			
			break;
			
		case POP_UP_TYPE_GROCERY_STORE_KEEP_PLAYING:
			
			GameGroceryStore g8 = (GameGroceryStore)GameObject.FindObjectOfType(typeof(GameGroceryStore));
			g8.HandlePopUpBtn(bttn.name);
			
			break;
			
		case POP_UP_TYPE_LIBRARY_KEEP_PLAYING:
			
			GameLibrary g9 = (GameLibrary)GameObject.FindObjectOfType(typeof(GameLibrary));
			g9.HandlePopUpBtn(bttn.name);				
			
			break;
			
		case POP_UP_TYPE_IN_TOWN_KEEP_PLAYING:
			
			GameInTown g10 = (GameInTown)GameObject.FindObjectOfType(typeof(GameInTown));
			g10.HandlePopUpBtn(bttn.name);				
			
			break;
			
		case POP_UP_TYPE_ON_A_BUS_OR_TRAIN_KEEP_PLAYING:
			
			GameOnABusOrTrain g11 = (GameOnABusOrTrain)GameObject.FindObjectOfType(typeof(GameOnABusOrTrain));
			g11.HandlePopUpBtn(bttn.name);				
			
			break;
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
