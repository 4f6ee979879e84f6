/*
 * Fades a full-screen black sprite in and out for scene transitions and tells the current scene
 * when each fade ends. show and hide set currentAlpha to its start value, bring the box forward
 * and start a HOTween tween on currentAlpha. Update copies currentAlpha into the sprite colour
 * every frame. When a tween completes, showHideComplete picks the component matching
 * PMGameData.CURRENT_SCENE_INDEX on currentScene and calls its BlackBoxShowComplete or
 * BlackBoxHideComplete. The InTown variants follow the same path but call GameInTown handlers
 * directly.
 */
using UnityEngine;
using Holoville.HOTween;

public class BlackBox : MonoBehaviour
{
	public tk2dSlicedSprite sprite;
	/// <summary>
	/// Overlay alpha, from 0 (transparent) to 1 (opaque). It is public because HOTween drives it by
	/// name through Prop("currentAlpha", ...), so renaming it breaks every fade.
	/// </summary>
	public float currentAlpha;
	private BoxCollider2D boxCollider;
	
	/// <summary>
	/// Queried with GetComponent in the completion handlers. The box survives scene loads, so this
	/// must point at an object carrying the component for the current scene index; otherwise
	/// GetComponent returns null and the callback call throws.
	/// </summary>
	public GameObject currentScene;
	
	/// <summary>
	/// Length of every fade in seconds. With 0.25, a hide takes alpha from 1 to 0 over a quarter
	/// second.
	/// </summary>
	public float tweenTime = 0.25f;
	
	private EaseType currentEaseType = EaseType.EaseInOutCubic;

	private void Start()
	{
		// Kept across scene loads, so the same overlay instance persists through scene changes.
		DontDestroyOnLoad(gameObject);
		
		sprite = GetComponent<tk2dSlicedSprite>();
		boxCollider = GetComponent<BoxCollider2D>();
		currentAlpha = 0.0f;
		// Parks the box at z 1024, behind the scene, fully transparent. Fades pull it to z -1024,
		// the side nearer the camera.
		transform.localPosition = new Vector3(0.0f, 0.0f, 1024.0f);
	}
	
	/// <summary>
	/// Fade-out. Alpha jumps to 1 before tweening to 0, so it starts from opaque even if no show
	/// ran first.
	/// </summary>
	public void hide() 
	{
		currentAlpha = 1.0f;
		transform.localPosition = new Vector3(0.0f, 0.0f, -1024.0f);
		TweenParms myTweenParms = new TweenParms();
		// AutoKill disposes the tween once it completes, so repeated fades don't pile up finished
		// tweens.
		myTweenParms.AutoKill(true);
		myTweenParms.Ease(currentEaseType);
		myTweenParms.Prop("currentAlpha", 0);
		// This string arrives as e.parms[0] in showHideComplete and selects the hide branch there.
		myTweenParms.OnComplete(showHideComplete, "hide");
		HOTween.To(this, tweenTime, myTweenParms);
	}
	
	/// <summary>
	/// Shared completion handler. After a hide it first parks the box at z 1024 and disables its
	/// collider. It then calls the scene component for a known index; an index with no case gets
	/// only that hide reset.
	/// </summary>
	private void showHideComplete(TweenEvent e) 
	{
		if(e.parms[0] == "hide") 
		{
			transform.localPosition = new Vector3(0.0f, 0.0f, 1024.0f);
			boxCollider.enabled = false;
		}
		
		// Dispatch uses the global scene index, not currentScene's type, so the two must agree.
		// For example, with SCREEN_HOME set, currentScene needs a ScreenHome component.
		switch(PMGameData.CURRENT_SCENE_INDEX) 
		{
			case PMGameData.SCREEN_INIT:
				ScreenInit myScreenInit = currentScene.GetComponent<ScreenInit>();
				
				if(e.parms[0] == "show") 
				{
					myScreenInit.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myScreenInit.BlackBoxHideComplete();
				}
			break;
			
			case PMGameData.SCREEN_HOME:
				ScreenHome myScreenHome = currentScene.GetComponent<ScreenHome>();
				
				if(e.parms[0] == "show") 
				{
					myScreenHome.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myScreenHome.BlackBoxHideComplete();
				}
			break;
			
			case PMGameData.SCREEN_MESSAGES:
				ScreenMessages myScreenMessages = currentScene.GetComponent<ScreenMessages>();
				
				if(e.parms[0] == "show") 
				{
					myScreenMessages.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myScreenMessages.BlackBoxHideComplete();
				}
			break;
			
			
			case PMGameData.SCREEN_GAME_HUB:
				GameHub myGameHub = currentScene.GetComponent<GameHub>();
				
				if(e.parms[0] == "show") 
				{
					myGameHub.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myGameHub.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_BATH_TIME:
				GameBathTime myGameBathTime = currentScene.GetComponent<GameBathTime>();
				
				if(e.parms[0] == "show") 
				{
					myGameBathTime.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myGameBathTime.BlackBoxHideComplete();
				}
			break;
			
			case PMGameData.GAME_AT_THE_ZOO:
				GameAtTheZoo myGameAtTheZoo = currentScene.GetComponent<GameAtTheZoo>();
				
				if(e.parms[0] == "show") 
				{
					myGameAtTheZoo.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myGameAtTheZoo.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_PLAYGROUND:
				GamePlayground myGamePlayground = currentScene.GetComponent<GamePlayground>();
				
				if(e.parms[0] == "show") 
				{
					myGamePlayground.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myGamePlayground.BlackBoxHideComplete();
				}
			break;
			
			case PMGameData.GAME_AT_A_PARTY:
				GameAtAParty myAtAParty = currentScene.GetComponent<GameAtAParty>();
				
				if(e.parms[0] == "show") 
				{
					myAtAParty.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myAtAParty.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_PLAY_TIME:
				GamePlaytime myPlaytime = currentScene.GetComponent<GamePlaytime>();
				
				if(e.parms[0] == "show") 
				{
					myPlaytime.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myPlaytime.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_GROCERY_STORE:
				GameGroceryStore myGroceryStore = currentScene.GetComponent<GameGroceryStore>();
				
				if(e.parms[0] == "show") 
				{
					myGroceryStore.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myGroceryStore.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_LIBRARY:
				GameLibrary myLibrary = currentScene.GetComponent<GameLibrary>();
				
				if(e.parms[0] == "show") 
				{
					myLibrary.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myLibrary.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_IN_THE_GARDEN:
				GameInTheGarden myInTheGarden = currentScene.GetComponent<GameInTheGarden>();
				
				if(e.parms[0] == "show") 
				{
					myInTheGarden.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myInTheGarden.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_ON_A_BUS_OR_TRAIN:
				GameOnABusOrTrain myOnABusOrTrain = currentScene.GetComponent<GameOnABusOrTrain>();
				
				if(e.parms[0] == "show") 
				{
					myOnABusOrTrain.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myOnABusOrTrain.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_KITCHEN:
				GameKitchen myKitchen = currentScene.GetComponent<GameKitchen>();
				
				if(e.parms[0] == "show") 
				{
					myKitchen.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myKitchen.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_IN_THE_CAR:
				GameInTheCar myInTheCar = currentScene.GetComponent<GameInTheCar>();
				
				if(e.parms[0] == "show") 
				{
					myInTheCar.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myInTheCar.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_IN_TOWN:
				GameInTown myInTown = currentScene.GetComponent<GameInTown>();
				
				if(e.parms[0] == "show") 
				{
					myInTown.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myInTown.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_RESTAURANT:
				GameRestaurant myRestaurant = currentScene.GetComponent<GameRestaurant>();
				
				if(e.parms[0] == "show") 
				{
					myRestaurant.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myRestaurant.BlackBoxHideComplete();
				}
			break;
				
			case PMGameData.GAME_STICKERS:
				GameStickers myStickers = currentScene.GetComponent<GameStickers>();
				
				if(e.parms[0] == "show") 
				{
					myStickers.BlackBoxShowComplete();
				}
				
				if(e.parms[0] == "hide") 
				{
					myStickers.BlackBoxHideComplete();
				}
			break;
			
			case PMGameData.SCREEN_MORE_APPS:
			ScreenMoreApps myMoreApps = currentScene.GetComponent<ScreenMoreApps>();
			
			if(e.parms[0] == "show") 
			{
				myMoreApps.BlackBoxShowComplete();
			}
			
			if(e.parms[0] == "hide") 
			{
				myMoreApps.BlackBoxHideComplete();
			}
			break;
			
			case PMGameData.SCREEN_CREDITS:
			ScreenCredits myScreenCredits = currentScene.GetComponent<ScreenCredits>();
			
			if(e.parms[0] == "show") 
			{
				myScreenCredits.BlackBoxShowComplete();
			}
			
			if(e.parms[0] == "hide") 
			{
				myScreenCredits.BlackBoxHideComplete();
			}
			break;
		}
	}
	
	/// <summary>
	/// Fade-in from transparent to opaque. The collider is turned on here and stays on until a hide
	/// completes. boxCollider is assigned in Start, so show must not run before Start.
	/// </summary>
	public void show()
	{
		boxCollider.enabled = true;
		
		currentAlpha = 0.0f;
		transform.localPosition = new Vector3(0.0f, 0.0f, -1024.0f);
		TweenParms myTweenParms = new TweenParms();
		myTweenParms.AutoKill(true);
		myTweenParms.Ease(currentEaseType);
		myTweenParms.Prop("currentAlpha", 1);
		myTweenParms.OnComplete(showHideComplete, "show");
		HOTween.To(this, tweenTime, myTweenParms);
	}
	
	/// <summary>
	/// Same fade-out as hide, but completes through hideCompleteInTown. That handler neither
	/// disables the collider nor reads the scene index, and currentScene must carry GameInTown.
	/// </summary>
	public void hideInTown()
	{
		currentAlpha = 1.0f;
		transform.localPosition = new Vector3(0.0f, 0.0f, -1024.0f);
		TweenParms myTweenParms = new TweenParms();
		myTweenParms.AutoKill(true);
		myTweenParms.Ease(currentEaseType);
		myTweenParms.Prop("currentAlpha", 0);
		myTweenParms.OnComplete(hideCompleteInTown);
		HOTween.To(this, tweenTime, myTweenParms);
	}
	
	/// <summary>
	/// Moves the box back behind the scene, then hands over to GameInTown's hide handler.
	/// </summary>
	private void hideCompleteInTown(TweenEvent e) 
	{
		transform.localPosition = new Vector3(0.0f, 0.0f, 1024.0f);
		GameInTown myInTown = currentScene.GetComponent<GameInTown>();
		myInTown.handleBlackBoxHideCompleteInTown();
	}
	
	/// <summary>
	/// Fade-in for the town scene; unlike show, it leaves the collider as it is.
	/// </summary>
	public void showInTown() 
	{
		currentAlpha = 0.0f;
		transform.localPosition = new Vector3(0.0f, 0.0f, -1024.0f);
		TweenParms myTweenParms = new TweenParms();
		myTweenParms.AutoKill(true);
		myTweenParms.Ease(currentEaseType);
		myTweenParms.Prop("currentAlpha", 1);
		myTweenParms.OnComplete(showCompleteInTown);
		HOTween.To(this, tweenTime, myTweenParms);
	}
	
	private void showCompleteInTown(TweenEvent e) 
	{
		GameInTown myInTown = currentScene.GetComponent<GameInTown>();
		myInTown.handleBlackBoxShowCompleteInTown();
	}

	void Update ()
	{
		// Alpha is the only varying channel; the colour is always black.
		sprite.color = new Color(0.0f, 0.0f, 0.0f, currentAlpha);
	}
}
