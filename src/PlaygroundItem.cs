/*
 * Represents one tappable hiding spot holding its two character children, an optional animal,
 * per-item VO names and the scroll position used to bring it into view. initNewRound picks dee or
 * del from the round data and places it by difficulty. Releases from its tk2dUIItem are forwarded
 * to GamePlayground.handleItemMouseUp. In easy and hard, the character is revealed by a tween to
 * posShow that calls handleCharacterShowing. In explore, the smoke callbacks place the character
 * and start its wave.
 */
using UnityEngine;

public class PlaygroundItem : MonoBehaviour
{
	public PlaygroundData currentPlaygroundData;
	
	public SmokeEmitter smokeEmitter;
	
	public PlaygroundCharacter dee;
	public PlaygroundCharacter del;
	
	public PlaygroundCharacter currentCharacter;
	
	private GamePlayground gamePlayground;
	
	public string correctVOEasyHard;
	public string incorrectVOEasyHard;
	
	public string correctVOExplore;
	public string incorrectVOExplore;
	
	
	private tk2dUIItem uiItem;
	public bool isSelectedItem;
	public bool hasAnimal;
	public float itemXScrollPos;
	public PlaygroundAnimal animal;
	public bool hasBeenChecked;
	
	// Use this for initialization
	void Start()
	{
		gamePlayground = (GamePlayground) GameObject.FindObjectOfType(typeof(GamePlayground));
		uiItem = GetComponent<tk2dUIItem>();
		
		
		smokeEmitter.lockParticleValues();
		
		if (name == "bench")
		{
			
			// Only the bench overrides its scroll position from the screen width. For example, a
			// width of 1024 gives -10006.
			itemXScrollPos = -11030 + PMGameData.SCREEN_RESOLUTION.x;
		}
		

	}
	
	
	public void reset ()
	{
		hasBeenChecked = false;
		hasAnimal = false;
		currentCharacter = null;

	}
	
	public void initNewRound(PlaygroundData data)
	{
		currentPlaygroundData = data;
		
		// Matches the exact strings "dee" and "del" that GamePlayground.InitNewRound writes into
		// CHARACTER_TYPE.
		if (currentPlaygroundData.CHARACTER_TYPE == "dee")
		{
			currentCharacter = dee;
		}
		if (currentPlaygroundData.CHARACTER_TYPE == "del")
		{
			currentCharacter = del;
		}
		currentCharacter.initNewRound(currentPlaygroundData);
		switch (currentPlaygroundData.DIFFICULTY)
		{
			case 1:
				// In easy and hard, the character is active but sits at posHide until
				// moveCharacterToShowPos tweens it out.
				currentCharacter.gameObject.SetActive(true);
				currentCharacter.transform.localPosition = currentCharacter.posHide;

				break;

			case 2:
				currentCharacter.gameObject.SetActive(true);
				currentCharacter.transform.localPosition = currentCharacter.posHide;
				break;

			case 3:
				// In explore, the character starts inactive but already at posShow, so
				// handleSmokeShowing only has to activate it.
				currentCharacter.gameObject.SetActive(false);
				gamePlayground.loadRoundFromDebugger = false;
				currentCharacter.transform.localPosition = currentCharacter.posShow;
				break;
		}
	}
	
	// ----- MOVE CHARACTER AND SHOW ANIMATION
	public void moveCharacterToShowPos ()
	{
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInOutCubic);
		parms.Prop("localPosition", currentCharacter.posShow);
		parms.OnComplete(characterTweenedToShowPos);
		
		Holoville.HOTween.HOTween.To(currentCharacter.transform, 0.5f, parms);
	}
	
	
	private void characterTweenedToShowPos (Holoville.HOTween.TweenEvent e)
	{
		gamePlayground.handleCharacterShowing();
	}
	
	public void handleSmokeShowing ()
	{
		currentCharacter.transform.localPosition = currentCharacter.posShow;
		currentCharacter.gameObject.SetActive(true);
	}
	
	
	// SMOKE WAVE THING
	public void handleSmokeComplete ()
	{
		currentCharacter.playWaveAnimation();
	}
	
	// ----- END
	
	
	// ------ MOVE CHARACTER BACK INTO HIDE POS
	
	public void moveCharacterToHidePos()
	{
		currentCharacter.gameObject.SetActive(true);
		
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.AutoKill(true);
		parms.Ease(Holoville.HOTween.EaseType.EaseInOutCubic);
		parms.Prop("localPosition", currentCharacter.posHide);
		parms.OnComplete(characterTweenedToHidePos);
		
		Holoville.HOTween.HOTween.To(currentCharacter.transform, 0.5f, parms);
	}
	
	
	
	private void characterTweenedToHidePos (Holoville.HOTween.TweenEvent e)
	{
	   print ("PLAYGROUND ITEM: characterTweenedToHidePos()");
	}
	
	// ----- END
	
	// UI ITEM
	public void addListeners ()
	{
		uiItem.OnDownUIItem += HandleOnDownUIItem;
		uiItem.OnUpUIItem += HandleOnUpUIItem;
	}
	
	public void removeListeners ()
	{
		// The null check lets this run before Start has fetched uiItem.
		if (uiItem != null)
		{
			uiItem.OnDownUIItem -= HandleOnDownUIItem;
			uiItem.OnUpUIItem -= HandleOnUpUIItem;
		}
	}
	
	void HandleOnDownUIItem (tk2dUIItem obj)
	{
		isSelectedItem = true;
	}

	void HandleOnUpUIItem (tk2dUIItem obj)
	{
		// A release is forwarded only after a press was registered on this item.
		if (isSelectedItem)
		{
			gamePlayground.handleItemMouseUp(this);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
