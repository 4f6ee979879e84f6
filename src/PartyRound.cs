/*
 * Runs one party round's on-screen objects, branching on the DIFFICULTY value (1, 2 or 3) of the
 * current PartyData. initRound must run first, because it stores currentPartyData and places and
 * activates the toys, boxes and gift; showBoxes and showToys then slide them in with HOTween. A
 * drop on the correct box starts a chain of toy tweens whose callbacks pass control to the next
 * step. endRound slides objects out, and the tween marked "hide" calls back into the GameAtAParty
 * found at Start.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class PartyRound : MonoBehaviour
{
	//==================================================================
	// PRIVATE MEMBERS
	private GameAtAParty gameAtAParty;
		
	//==================================================================
	// PUBLIC MEMBERS
	public PartyData	currentPartyData;
	
	/// <summary>
	/// Reset at the start of each round in initRound.
	/// </summary>
	public SmokeEmitter	smokeEmitter;
	
	/// <summary>
	/// Only this toy's tweens carry completion callbacks, so it alone moves the round forward.
	/// </summary>
	public PartyToy		answerToy; 
	public PartyToy		extraToy1;
	/// <summary>
	/// May be null in difficulty 2, where every use is guarded; difficulty 3 uses it unguarded, so
	/// it must be assigned there.
	/// </summary>
	public PartyToy		extraToy2;
	
	public PartyGift	partyGift;
	public PartyBox		answerBox;
	public PartyBox		extraBox;	
	
	// Holoville tween timing is off for large tween times. The callback for each toy's tween is not called. This is because Holoville tween perfectly syncs duration values if they are tweening x,y, AND z. 
	// To offset this, we are adding a random delay time for each toy's tween
	private int time;
	
	//==================================================================
	void Start()
	{
		// Found once here; the "hide" and "in_box" callbacks need it, so tweens must not finish
		// before Start has run.
		gameAtAParty = FindObjectOfType(typeof(GameAtAParty)) as GameAtAParty;
	}
	
	
	private float randomDelayTime()
	{ 
		// Float range of 0 to 0.5 seconds; showToys adds it to a base delay, so 1f plus 0.3 starts
		// the answer toy at 1.3 s.
		return UnityEngine.Random.Range(0f, 0.5f);
	}
	
	
	//==================================================================
	// INIT, END, SHOW & TWEEN		
	public void initRound(PartyData partyData)
	{	
		smokeEmitter.reset();
		
		// Stored first; every later switch reads DIFFICULTY from this field.
		currentPartyData = partyData;
		
		// Set the party data for all the objects
		if (answerToy != null)	{ answerToy.currentPartyData	= currentPartyData;	}
		if (extraToy1 != null)	{ extraToy1.currentPartyData	= currentPartyData;	}
		if (extraToy2 != null)	{ extraToy2.currentPartyData	= currentPartyData;	}
		if (partyGift != null)	{ partyGift.currentPartyData	= currentPartyData;	}
		
		if (answerBox != null)	{ answerBox.currentPartyData	= currentPartyData;	}
		if (extraBox != null)	{ extraBox.currentPartyData		= currentPartyData;	}

		
		switch(currentPartyData.DIFFICULTY)
		{
			case 1:
				// Gift sits at its shown spot but inactive, so handleSmokeIsShowing can reveal it
				// in place without a tween.
				partyGift.transform.localPosition = partyGift.posShow;
				partyGift.gameObject.SetActive(false);
				
				// Boxes start off-screen and active; showBoxes slides them in.
				answerBox.transform.localPosition = answerBox.posOffScreen;
				answerBox.gameObject.SetActive(true);
				extraBox.transform.localPosition = extraBox.posOffScreen;
				extraBox.gameObject.SetActive(true);
				
				answerToy.transform.localPosition = answerToy.posOffScreen;
				answerToy.gameObject.SetActive(true);
				break;
			
			case 2:
				partyGift.transform.localPosition = partyGift.posShow;
				partyGift.gameObject.SetActive(false);
				
				answerBox.transform.localPosition = answerBox.posOffScreen;
				answerBox.gameObject.SetActive(true);
				
				answerToy.transform.localPosition = answerToy.posOffScreen;
				answerToy.gameObject.SetActive(true);
				extraToy1.transform.localPosition = extraToy1.posOffScreen;
				extraToy1.gameObject.SetActive(true);
				
				// extraToy2 is optional in this case only.
				if (extraToy2 != null)
				{
					extraToy2.gameObject.SetActive(true);
					extraToy2.transform.localPosition = extraToy2.posOffScreen;
				}
				break;

			
			case 3:				
				// Reverse of cases 1 and 2: the gift slides in, and the answer box waits hidden at
				// its shown spot for handleSmokeIsShowing.
				partyGift.transform.localPosition = partyGift.posOffScreen;
				partyGift.gameObject.SetActive(true);
				
				answerBox.transform.localPosition = answerBox.posShow;
				answerBox.gameObject.SetActive(false);
				
				answerToy.transform.localPosition = answerToy.posOffScreen;
				answerToy.gameObject.SetActive(true);
				extraToy1.transform.localPosition = extraToy1.posOffScreen;
				extraToy1.gameObject.SetActive(true);
				extraToy2.transform.localPosition = extraToy2.posOffScreen;
				extraToy2.gameObject.SetActive(true);
				
				// disable tapping
				TapAudioBtn tapAudioBtn = answerToy.GetComponent<TapAudioBtn>();
				tapAudioBtn.enabled = false;
				
				tapAudioBtn = extraToy1.GetComponent<TapAudioBtn>();
				tapAudioBtn.enabled = false;
				
				tapAudioBtn = extraToy2.GetComponent<TapAudioBtn>();
				tapAudioBtn.enabled = false;

				break;
				
			default:
				break;
		}
	}
	
	
	public void endRound()
	{
		switch(currentPartyData.DIFFICULTY)
		{
			case 1:
				// extraBox leaves with no callback; the gift's "hide" tween alone calls
				// handleRoundEnded, once per round.
				tweenBox(string.Empty,	extraBox, null, extraBox.posOffScreen, 0.5f, 0f, EaseType.EaseInCubic);
				tweenBox ("hide", null, partyGift, partyGift.posOffScreen, 0.5f, 0, EaseType.EaseInCubic);
				break;
			
			case 2:
				tweenBox ("hide", null, partyGift, partyGift.posOffScreen, 0.5f, 0, EaseType.EaseInCubic);
				break;
			
			case 3:	
				// The box carries the "hide" callback; the toys use the same 0.5 s with no delay,
				// so they leave with it.
				tweenBox ("hide", answerBox, null, answerBox.posOffScreen, 0.5f, 0, EaseType.EaseInCubic);
				
				tweenToy(string.Empty, extraToy1, extraToy1.posOffScreen, 0.5f, 0f, EaseType.EaseInCubic);
				tweenToy(string.Empty, extraToy2, extraToy2.posOffScreen, 0.5f, 0f, EaseType.EaseInCubic);
				tweenToy(string.Empty, answerToy, answerToy.posOffScreen, 0.5f, 0f, EaseType.EaseInCubic);

				break;
		}
	}
	
	public void showBoxes()
	{
		switch(currentPartyData.DIFFICULTY)
		{
			case 1:
				// Random delays make the two boxes land at slightly different times.
				tweenBox ("show", answerBox, null, answerBox.posShow, 0.5f, randomDelayTime(), EaseType.EaseOutCubic);
				tweenBox ("show", extraBox, null,  extraBox.posShow, 0.5f, randomDelayTime(), EaseType.EaseOutCubic);
				break;
			
			case 2:
				tweenBox ("show", answerBox, null, answerBox.posShow, 0.5f, 0f, EaseType.EaseOutCubic);
				break;
			
			case 3:
				tweenBox ("show", null, partyGift, partyGift.posShow, 0.5f, 0f, EaseType.EaseOutCubic);
				break;
		}
	}
	
	
	/// <summary>
	/// Tweens localPosition of whichever of partyBox and partyGift is non-null; AutoKill removes
	/// the tween once finished.
	/// </summary>
	private void tweenBox(string completeType="", PartyBox partyBox=null, PartyGift partyGift=null, Vector3 endPos=new Vector3(), float tweenTime=0f, float delay=0f, EaseType currentEaseType=EaseType.EaseInOutCubic)
	{
		TweenParms parms  = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(currentEaseType);
		parms.Prop("localPosition", endPos);
		parms.Delay(delay);
		
		// Only "hide" attaches a callback; any other string tweens silently.
		if (completeType == "hide")
		{
			parms.OnComplete(handleBoxesHiddenTweenComplete);
		}
		
		if (partyBox != null) 	{ HOTween.To(partyBox.transform, tweenTime, parms); }
		if (partyGift != null) 	{ HOTween.To(partyGift.transform, tweenTime, parms); }
	}

	
	private void handleBoxesHiddenTweenComplete(TweenEvent e)
	{
		// Hands control back to GameAtAParty to pick the next round or popup.
		gameAtAParty.handleRoundEnded();
	}

	
	public void showToys()
	{
			switch(currentPartyData.DIFFICULTY)
			{
				case 1:					
					// The answer toy starts after 1 to 1.5 s; its "show" callback enables
					// grabbing.
					tweenToy("show", answerToy, answerToy.posShow, 0.5f, 1f+randomDelayTime(), EaseType.EaseOutCubic);
					break;
				
				case 2:
					tweenToy(string.Empty, extraToy1, extraToy1.posShow, 0.5f, 0f, EaseType.EaseOutCubic);
					if (extraToy2 !=null) { tweenToy(string.Empty, extraToy2, extraToy2.posShow, 0.5f, 0f, EaseType.EaseOutCubic); }
					// Only the answer toy has "show", so handleToyShowTweenComplete runs once even
					// with three toys moving.
					tweenToy("show", answerToy, answerToy.posShow, 0.5f, 0.5f+randomDelayTime(), EaseType.EaseOutCubic);
					break;
				
				case 3:
					tweenToy(string.Empty, extraToy1, extraToy1.posShow, 0.5f, 0.5f+randomDelayTime(), EaseType.EaseOutCubic);
					tweenToy(string.Empty, extraToy2, extraToy2.posShow, 0.5f, 0.5f+randomDelayTime(), EaseType.EaseOutCubic);
					// The answer toy's callback enables tapping on all three toys, whichever lands
					// last.
					tweenToy("show", answerToy, answerToy.posShow, 0.5f, 0.5f+randomDelayTime(), EaseType.EaseOutCubic);

					break;
			}
	}
	
	
	public void handleItemDroppedOnCorrectBox()
	{
		// Stops tap voice-over for the rest of the round.
		PMGameData.CAN_PLAY_TAP_VO = false;
		
		switch(currentPartyData.DIFFICULTY)
		{
			case 1:
				answerToy.disableGrabbing();
				// First leg of a chain: over_box, then above_box, then in_box, which ends in
				// RoundEndVOComplete.
				tweenToy("over_box", answerToy, answerToy.posOverBox, 0.5f, 0, EaseType.EaseInOutCubic);
				break;
				
			case 2:
				answerToy.disableGrabbing();
				// Goes straight to posEnd and then enables rotation; this path makes no round-end
				// call.
				tweenToy("in_box_enable_rotation", answerToy, answerToy.posEnd, 0.5f, 0, EaseType.EaseInOutCubic);
				break;
				
			case 3:
				// Tapping is turned off on all three toys, with no tween.
				answerToy.disableTapping();
				extraToy1.disableTapping();
				extraToy2.disableTapping();
				break;
		}
	}
	
	
	/// <summary>
	/// partyToy must not be null despite its default, since its transform is read; completeType
	/// picks at most one callback, and an empty or unknown string picks none.
	/// </summary>
	private void tweenToy(string completeType="", PartyToy partyToy=null, Vector3 endPos=new Vector3(), float tweenTime=0f, float delay=0f, EaseType currentEaseType=EaseType.EaseInOutCubic)
	{
		TweenParms parms  = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(currentEaseType);
		parms.Prop("localPosition", endPos);
		parms.Delay(delay);
		
		if (completeType == "show")							{ parms.OnComplete(handleToyShowTweenComplete);}
		if (completeType == "over_box")						{ parms.OnComplete(handleToyOverBoxTweenComplete);}
		if (completeType == "above_box")					{ parms.OnComplete(handleToyAboveBoxTweenComplete);}
		if (completeType == "in_box")						{ parms.OnComplete(handleToyInBoxTweenComplete);}
		if (completeType == "in_box_enable_rotation")		{ parms.OnComplete(handleToyInBoxEnableRotationTweenComplete);}
		
		HOTween.To(partyToy.transform, tweenTime, parms);
	}
	
	private void handleToyShowTweenComplete(TweenEvent e)
	{
		switch(currentPartyData.DIFFICULTY)
		{
			case 1:
				answerToy.enableGrabbing();
				break;
			
			case 2:
				answerToy.enableGrabbing();
				break;
			
			case 3:
				answerToy.enableTapping();
				extraToy1.enableTapping();
				extraToy2.enableTapping();
				break;
		}
	}
	
	private void handleToyOverBoxTweenComplete(TweenEvent e)
	{
		// change the z
		answerToy.transform.localPosition = new Vector3(answerToy.transform.localPosition.x,	answerToy.transform.localPosition.y, answerToy.posOverBox.z);
		
		// After a 0.5 s pause the toy moves to posAboveBox.
		tweenToy("above_box", answerToy, answerToy.posAboveBox, 0.5f, 0.5f, EaseType.EaseInOutCubic);
	}
	
	private void handleToyAboveBoxTweenComplete(TweenEvent e)
	{
		// change the z
		answerToy.transform.localPosition = new Vector3(answerToy.transform.localPosition.x,	answerToy.transform.localPosition.y, answerToy.posEnd.z);
		
		tweenToy("in_box", answerToy, answerToy.posEnd, 0.5f, 0f, EaseType.EaseInOutCubic);

	}
	
	private void handleToyInBoxTweenComplete(TweenEvent e)
	{
		// Calls RoundEndVOComplete directly, skipping the round-end voice-over.
		gameAtAParty.RoundEndVOComplete();
	}
	
	private void handleToyInBoxEnableRotationTweenComplete(TweenEvent e)
	{
		answerToy.enableRotation();
	}
	
	
	//==================================================================
	// SMOKE 
	
	private void showSmoke()
	{
	}
	
	/// <summary>
	/// Swaps what is visible under the smoke: in cases 1 and 2 the toys and box hide and the gift
	/// appears; in case 3 the box appears and the gift hides.
	/// </summary>
	public void handleSmokeIsShowing()
	{
		switch(currentPartyData.DIFFICULTY)
		{
			case 1:
				answerToy.gameObject.SetActive(false);
				answerBox.gameObject.SetActive(false);
				partyGift.gameObject.SetActive(true);
				break;
			
			case 2:
				answerToy.gameObject.SetActive(false);
				extraToy1.gameObject.SetActive(false);
				if (extraToy2 != null) { extraToy2.gameObject.SetActive(false);}
				answerBox.gameObject.SetActive(false);
				partyGift.gameObject.SetActive(true);
				break;
			
			case 3:
				answerBox.gameObject.SetActive(true);
				partyGift.gameObject.SetActive(false);
				break;
		}
	}
	
	public void handleSmokeComplete()
	{
	}
	
	
	//==================================================================
	// UPDATE LOOP
	void Update()
	{	
	}
}
