/*
 * Drives one of the three named book slots. initBook reads a LibraryBookData record, takes the
 * slot's hide and show positions from the GameObject name, tints the covers, and places the title
 * and object sprites using per-sprite offset tables. showBook and hideBook slide the whole
 * transform between those two positions with HOTween. Clicks are attached only when the show tween
 * finishes and are detached before hiding, so a tap reaches GameLibrary.checkAnswer only while the
 * book is at rest. playCelebration queues a timed chain of lift and wobble tweens on the object
 * sprite and reports back through GameLibrary.bookCelebrationComplete; initBook must run before
 * any of these, because it fetches the UI item, the GameLibrary and the positions.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
public class LibraryBook : MonoBehaviour {
	/// <summary>
	/// Each slot pairs a hide and a show position with the same x, and the show y is higher: the
	/// left slot moves from y -313 to y 497, a rise of 810. initBook copies one pair into
	/// currentBookHidePos and currentBookShowPos.
	/// </summary>
	private Vector3 bookLeftHidePos = new Vector3(-712.0f, -313.0f, 0.0f);
	private Vector3 bookLeftShowPos = new Vector3(-712.0f, 497.0f, 0.0f);
	private Vector3 bookMiddleHidePos = new Vector3(-47.0f, -262.0f, 0.0f);
	private Vector3 bookMiddleShowPos = new Vector3(-47.0f, 547.0f, 0.0f);
	private Vector3 bookRightHidePos = new Vector3(615.0f, -306.0f, 0.0f);
	private Vector3 bookRightShowPos = new Vector3(615.0f, 503.0f, 0.0f);
	
	/// <summary>
	/// Found by initBook; it receives click answers and the celebration-finished callback.
	/// </summary>
	public GameLibrary gameLibrary = null;
	public LibraryBookData currentLibraryBookData = null;
	
	/// <summary>
	/// Fetched from this GameObject in initBook, so addListeners and removeListeners depend on
	/// initBook having run first.
	/// </summary>
	private tk2dUIItem uiItem = null;
	/// <summary>
	/// Fallback that getColor returns for any name it does not recognise; neither it nor the five
	/// named colours below are assigned in this class.
	/// </summary>
	public Color currentColor;
	public Color colorBlue;
	public Color colorTeal;
	public Color colorRed;
	public Color colorGreen;
	public Color colorOrange;
	
	/// <summary>
	/// bookText and bookObject get their sprite and local position from initBook, while bookFront
	/// and bookBack get the cover tint.
	/// </summary>
	public tk2dSprite bookText;
	public tk2dSprite bookObject;
	public tk2dSprite bookFront;
	public tk2dSprite bookPages;
	public tk2dSprite bookBack;
	public tk2dSprite bookHighlight;
	
	/// <summary>
	/// These stay at the origin unless initBook matches the GameObject name to a slot; with an
	/// unmatched name, both slide tweens move the book to local (0,0,0).
	/// </summary>
	private Vector3 currentBookHidePos = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 currentBookShowPos = new Vector3(0.0f, 0.0f, 0.0f);
	// Use this for initialization
	void Start () {
		
	}
	public void reset()
	{
		
	}
	
	/// <summary>
	/// Maps a BOOK_COLOR string to one of the five colour fields; any other string, including null,
	/// matches no case and leaves the currentColor fallback.
	/// </summary>
	public Color getColor(string colorName)
	{
		Color tmpColor = currentColor;
		switch(colorName)
		{
			case "blue":
				tmpColor = colorBlue;
				break;
			case "teal":
				tmpColor = colorTeal;
				break;
			case "red":
				tmpColor = colorRed;
				break;
			case "green":
				tmpColor = colorGreen;
				break;
			case "orange":
				tmpColor = colorOrange;
				break;
			// Integer Random.Range excludes its upper bound, so the index runs from 0 to 4 and
			// each of the five colours can come back; for example, 3 picks colorGreen. The pick is
			// made on each call, so a 'random' book can get a different colour every time initBook
			// runs.
			case "random":
				Color[] colorArray = {colorBlue, colorTeal, colorRed, colorGreen, colorOrange};
				int rndColorIndex = UnityEngine.Random.Range(0, 5);
				tmpColor = colorArray[rndColorIndex];
				break;
		}
		return tmpColor;
	}
	
	public void initBook(LibraryBookData data)
	{
		// Looked up again on every initBook; the as cast yields null when no GameLibrary exists in
		// the scene.
		gameLibrary = FindObjectOfType(typeof(GameLibrary)) as GameLibrary;
		// The highlight starts hidden for each newly initialised book.
		bookHighlight.gameObject.SetActive(false);
		uiItem = GetComponent<tk2dUIItem>();
		currentLibraryBookData = data;
		// The GameObject's own name selects the slot, so a book must be named BookLeft, BookMiddle
		// or BookRight to get non-zero positions.
		switch(name)
		{
			case "BookLeft":
				currentBookHidePos = bookLeftHidePos;
				currentBookShowPos = bookLeftShowPos;
				break;
			case "BookMiddle":
				currentBookHidePos = bookMiddleHidePos;
				currentBookShowPos = bookMiddleShowPos;
				break;
			case "BookRight":
				currentBookHidePos = bookRightHidePos;
				currentBookShowPos = bookRightShowPos;
				break;
		}
		// A book with an empty TEXT_NAME hides the text sprite instead of setting it; its offset
		// below then falls to the default.
		if(currentLibraryBookData.TEXT_NAME == string.Empty){
			bookText.gameObject.SetActive(false);
		}else{
			bookText.gameObject.SetActive(true);
			bookText.SetSprite(currentLibraryBookData.TEXT_NAME);
		}
		bookObject.SetSprite(currentLibraryBookData.OBJECT_NAME);
		// The colour is resolved once and applied to both front and back, so a random pick still
		// gives matching covers.
		Color bookCurrentColor = getColor(currentLibraryBookData.BOOK_COLOR);
		bookFront.color = bookCurrentColor;
		bookBack.color = bookCurrentColor;
		// Per-title local position for the text sprite: names that are not listed keep (0,0,0),
		// and listed ones sit at z -1. For example, the drums entry's 'library_text_dels_drums'
		// lands at (35, 182, -1).
		Vector3 textOffset = new Vector3(0.0f, 0.0f, 0.0f);
		switch(currentLibraryBookData.TEXT_NAME)
		{
			case "library_text_baseball":
				textOffset = new Vector3(35.0f, 169.0f, -1.0f);
				break;
			case "library_text_binoculars":
				textOffset = new Vector3(36.0f, 194.0f, -1.0f);
				break;
			case "library_text_butterflies":
				textOffset = new Vector3(35.0f, 175.0f, -1.0f);
				break;
			case "library_text_dig_a_garden":
				textOffset = new Vector3(13.0f, 193.0f, -1.0f);
				break;
			case "library_text_duck_quacks_up":
				textOffset = new Vector3(22.0f, 197.0f, -1.0f);
				break;
			case "library_text_dels_drums":
				textOffset = new Vector3(35.0f, 182.0f, -1.0f);
				break;
			case "library_text_explore_stars":
				textOffset = new Vector3(34.0f, 203.0f, -1.0f);
				break;
			case "library_text_explore_up_close":
				textOffset = new Vector3(23.0f, 192f, -1.0f);
				break;
			case "library_text_flower_power":
				textOffset = new Vector3(28.0f, 190f, -1.0f);
				break;
			case "library_text_forgetful_frog":
				textOffset = new Vector3(31.0f, 192f, -1.0f);
				break;
			case "library_text_fruit":
				textOffset = new Vector3(30.0f, 181.0f, -1.0f);
				break;
			case "library_text_good_to_eat":
				textOffset = new Vector3(27.0f, 182.0f, -1.0f);
				break;
			case "library_text_hats_on":
				textOffset = new Vector3(37.0f, 163.0f, -1.0f);
				break;
			case "library_text_ice_cream_dream":
				textOffset = new Vector3(42.0f, 188.0f, -1.0f);
				break;
			case "library_text_kids_cook":
				textOffset = new Vector3(31.0f, 173.0f, -1.0f);
				break;
			case "library_text_make_cake":
				textOffset = new Vector3(35.0f, 182.0f, -1.0f);
				break;
			case "library_text_more_monkeys":
				textOffset = new Vector3(16.0f, 193.0f, -1.0f);
				break;
			case "library_text_octopus":
				textOffset = new Vector3(27.0f, 179.0f, -1.0f);
				break;
			case "library_text_owls":
				textOffset = new Vector3(35.0f, 182.0f, -1.0f);
				break;
			case "library_text_petes_plane":
				textOffset = new Vector3(30.0f, 180.0f, -1.0f);
				break;
			case "library_text_pink_piano":
				textOffset = new Vector3(35.0f, 182.0f, -1.0f);
				break;
			case "library_text_rainy_day":
				textOffset = new Vector3(35.0f, 184.0f, -1.0f);
				break;
			case "library_text_sharks":
				textOffset = new Vector3(33.0f, 174.0f, -1.0f);
				break;
			case "library_text_shoes":
				textOffset = new Vector3(32.0f, 179.0f, -1.0f);
				break;
			case "library_text_snow_day":
				textOffset = new Vector3(38.0f, 180.0f, -1.0f);
				break;
			case "library_text_soccer":
				textOffset = new Vector3(26.0f, 167.0f, -1.0f);
				break;
			case "library_text_vegetables":
				textOffset = new Vector3(44.0f, 172.0f, -1.0f);
				break;
			case "library_text_wild_cats":
				textOffset = new Vector3(38.0f, 189.0f, -1.0f);
				break;
		}
		bookText.transform.localPosition = textOffset;
		// Same pattern for the object sprite. z is then forced to -2 in every case, so even an
		// unlisted name ends at (0,0,-2).
		Vector3 objOffset = new Vector3(0.0f, 0.0f, 0.0f);
		switch(currentLibraryBookData.OBJECT_NAME){
			case "library_object_abc":
				objOffset = new Vector3(22.0f, 26.0f, -2.0f);
				break;
			case "library_object_airplane":
				objOffset = new Vector3(13.0f, -64.0f, -2.0f);
				break;
			case "library_object_banana":
				objOffset = new Vector3(25.0f, 13.0f, -2.0f);
				break;
			case "library_object_baseball":
				objOffset = new Vector3(25.0f, -43.0f, -2.0f);
				break;
			case "library_object_baseball_hat":
				objOffset = new Vector3(2.0f, -56.0f, -2.0f);
				break;
			case "library_object_binoculars":
				objOffset = new Vector3(12.0f, -47.0f, -2.0f);
				break;
			case "library_object_butterfly":
				objOffset = new Vector3(12.0f, -52.0f, -2.0f);
				break;
			case "library_object_bird":
				objOffset = new Vector3(25.0f, -48.0f, -2.0f);
				break;
			case "library_object_cake":
				objOffset = new Vector3(22.0f, -48.0f, -2.0f);
				break;
			case "library_object_chef_hat":
				objOffset = new Vector3(31.0f, -48.0f, -2.0f);
				break;
			case "library_object_dog":
				objOffset = new Vector3(14.0f, 4.0f, -2.0f);
				break;
			case "library_object_drums":
				objOffset = new Vector3(35.0f, -52.0f, -2.0f);
				break;
			case "library_object_duck":
				objOffset = new Vector3(24.0f, -79.0f, -2.0f);
				break;
			case "library_object_flowers":
				objOffset = new Vector3(9.0f, -58.0f, -2.0f);
				break;
			case "library_object_frog":
				objOffset = new Vector3(24.0f, -76.0f, -2.0f);
				break;
			case "library_object_fruit":
				objOffset = new Vector3(11.0f, -46.0f, -2.0f);
				break;
			case "library_object_ice_cream_cone":
				objOffset = new Vector3(34.0f, -69.0f, -2.0f);
				break;
			case "library_object_magnifying_glass":
				objOffset = new Vector3(17.0f, -73.0f, -2.0f);
				break;
			case "library_object_monkey":
				objOffset = new Vector3(-10.0f, -70.0f, -2.0f);
				break;
			case "library_object_octopus":
				objOffset = new Vector3(8.0f, -57.0f, -2.0f);
				break;
			case "library_object_owl":
				objOffset = new Vector3(32.0f, -37.0f, -2.0f);
				break;
			case "library_object_piano":
				objOffset = new Vector3(36.0f, -58.0f, -2.0f);
				break;
			case "library_object_salad":
				objOffset = new Vector3(35.0f, -72.0f, -2.0f);
				break;
			case "library_object_shark":
				objOffset = new Vector3(25.0f, -46.0f, -2.0f);
				break;
			case "library_object_shovel":
				objOffset = new Vector3(14.0f, -60.0f, -2.0f);
				break;
			case "library_object_sneakers":
				objOffset = new Vector3(17.0f, -48f, -2.0f);
				break;
			case "library_object_soccerball":
				objOffset = new Vector3(8.0f, -57.0f, -2.0f);
				break;
			case "library_object_telescope":
				objOffset = new Vector3(28.0f, -58.0f, -2.0f);
				break;
			case "library_object_umbrella":
				objOffset = new Vector3(23.0f, -51.0f, -2.0f);
				break;
			case "library_object_veggies":
				objOffset = new Vector3(23.0f, -52.0f, -2.0f);
				break;
			case "library_object_wild_cats":
				objOffset = new Vector3(33.0f, -48.0f, -2.0f);
				break;
			case "library_object_window":
				objOffset = new Vector3(24.0f, -54.0f, -2.0f);
				break;
		}
		objOffset.z = -2.0f;
		bookObject.transform.localPosition = objOffset;
	}
	/// <summary>
	/// Slides the whole book to its show position with an overshooting ease. Listeners are attached
	/// only in the completion callback, so clicks during the slide-in are not handled.
	/// </summary>
	public void showBook(float tweenTime)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseOutBack);
		parms.Prop("localPosition", currentBookShowPos);
        parms.OnComplete(handleBookShowing);
		HOTween.To(this.transform, tweenTime, parms);
	}
	
	/// <summary>
	/// Completion callback of showBook's tween; enabling clicks here keeps a tap from being checked
	/// while the book is still moving.
	/// </summary>
	void handleBookShowing(TweenEvent e)
	{
		addListeners();
	}
	
	/// <summary>
	/// Listeners are removed before the slide-out starts, so a tap during hiding cannot reach
	/// checkAnswer; this tween needs no completion callback.
	/// </summary>
	public void hideBook(float tweenTime)
	{
		removeListeners();
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInBack);
		parms.Prop("localPosition", currentBookHidePos);
		HOTween.To(this.transform, tweenTime, parms);
	}
	
	/// <summary>
	/// Schedules every tween up front, and each one starts when the previous ends because
	/// tweenDelay accumulates. Trace: lift 0–0.35 s, five alternating wobbles of 0.2 s each to 1.35
	/// s, return to 1.70 s, pause to 1.95 s, a shorter 0.2 s lift to 2.15 s, five more wobbles to
	/// 3.15 s, and a final return ending at 3.50 s, which fires the completion callback.
	/// </summary>
	public void playCelebration()
	{
		// Captured before any tween runs, so both return steps restore the sprite's starting pose.
		Vector3 theOriginalObjectPosition = bookObject.transform.localPosition;
		Quaternion theOriginalObjectRotation = bookObject.transform.localRotation;
		float tweenDelay = 0.0f;
		float tweenTime = 0.0f;
		float moveTweenTime = 0.35f;
		float rotateTweenTime = 0.2f;
		
		tweenTime = moveTweenTime;
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		// Lifts the object by 50 on y while pinning z at -2, the same z that initBook gives it.
		parms.Prop("localPosition", new Vector3(theOriginalObjectPosition.x, theOriginalObjectPosition.y + 50, -2.0f));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		// Integer Random.Range(10, 20) gives 10 to 19 degrees; the sign alternates on each step,
		// so the object tips one way and then the other.
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, -UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, -UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = moveTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", theOriginalObjectPosition);
		parms.Prop("localRotation", theOriginalObjectRotation);
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		// A 0.25 s gap between the two wobble rounds, so the second lift starts at 1.95 s.
		tweenDelay += 0.25f;
		
		
		// This lift uses the rotate duration, 0.2 s instead of 0.35 s, so the second round rises
		// faster than the first.
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", new Vector3(theOriginalObjectPosition.x, theOriginalObjectPosition.y + 50, -2.0f));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, -UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, -UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = rotateTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localRotation", Quaternion.Euler(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(10, 20))));
		parms.Delay(tweenDelay);
		HOTween.To(bookObject.transform, tweenTime, parms);
		tweenDelay += tweenTime;
		
		tweenTime = moveTweenTime;
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", theOriginalObjectPosition);
		parms.Prop("localRotation", theOriginalObjectRotation);
		parms.Delay(tweenDelay);
		// Of all the celebration tweens, only this last one has a completion callback, so
		// GameLibrary is notified once, 3.5 s after the call.
		parms.OnComplete(handleCelebrationTweenComplete);
		HOTween.To(bookObject.transform, tweenTime, parms);
		
	}
	
	void handleCelebrationTweenComplete(TweenEvent e)
	{
		gameLibrary.bookCelebrationComplete();
	}
	
	/// <summary>
	/// Each call adds one subscription and removeListeners removes one; showBook and hideBook
	/// alternate them, so at most one is active.
	/// </summary>
	public void addListeners()
	{
		uiItem.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeListeners()
	{
		uiItem.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	/// <summary>
	/// Passes this book itself to checkAnswer, so GameLibrary can read its currentLibraryBookData;
	/// the clicked item argument is not used.
	/// </summary>
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
		gameLibrary.checkAnswer(this);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
