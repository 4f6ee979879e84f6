/*
 * Drives one tappable road sign. initRoadSign must run first: it sets the sprite and number, picks
 * a side, places the sign small at the hide point and subscribes to taps. showSign then grows the
 * sign and moves it to the start point. moveSign carries it on to the end point, where the object
 * is destroyed. A tap unsubscribes and hands the sign to GameInTheCar.
 */
using UnityEngine;
using Holoville.HOTween;

public class CarRoadSign : MonoBehaviour 
{
	public CarRoundData currentCarRoundData;
	public CarSignData currentCarSignData;
	public tk2dUIItem uiItem;
	public tk2dTextMesh txtNumber;
	public tk2dSprite sign;
	public tk2dSprite post;
	public GameObject mask;
	
	public Vector3 currentPosHide;
	public Vector3 currentPosStart;
	public Vector3 currentPosEnd;
	
	public string roadSide = string.Empty;

	/// <summary>
	/// The sign grows from 5% of its size to full size while it travels.
	/// </summary>
	private Vector3 scaleStart = new Vector3(0.05f, 0.05f, 1f);
	private Vector3 scaleEnd = new Vector3(1f, 1f, 1f);
	
	private Vector3 posHideLeft = new Vector3(-16f, 835f, 1001f);
	private Vector3 posStartLeft = new Vector3(-40f, 882f, 1001f);
	private Vector3 posEndLeft = new Vector3(-1680f, 290f, 0f);
	
	private Vector3 posHideRight = new Vector3(315f, 835f, 1001f);
	private Vector3 posStartRight = new Vector3(335f, 882f, 1001f);
	private Vector3 posEndRight = new Vector3(1680f, -190f, 0f);
	
	private void Start()
	{
		
	}

	public void initRoadSign(CarSignData signData, int signNum, string sideOfRoad = "")
	{
		// Only sign 11 keeps the given number. Every other sign is forced to 0, and that 0 is also
		// written into currentCarSignData.SIGN_NUMBER.
		if(signData.SIGN_ID != 11)
		{
			signNum = 0;
		}
		
		currentCarSignData = signData;
		sign.SetSprite(currentCarSignData.SIGN_SPRITE_NAME);
		txtNumber.text = signNum.ToString();
		currentCarSignData.SIGN_NUMBER = signNum;
		
		// The text is only ever switched on here. With a 0 number it keeps whatever active state
		// it already had.
		if(signNum > 0)
		{
			txtNumber.gameObject.SetActive(true);
		}
		
		// With no side given, the side is a 50/50 random pick.
		if(sideOfRoad == string.Empty)
		{
			if(ZUtils.getRandomBool(0.5f))
			{
				sideOfRoad = "left";
			}
			else
			{
				sideOfRoad = "right";
			}
		}
	
		roadSide = sideOfRoad;
		
		// The mask is found by the child name "AnimalMask". If no child has that name, the
		// inspector value is used, and it must not be null when the side is left or right.
		foreach(Transform child in transform)
		{
			if(child.name == "AnimalMask")
			{
				mask = child.gameObject;
			}
		}
		
		if(roadSide == "left")
		{
			currentPosHide = posHideLeft;
			currentPosStart = posStartLeft;
			currentPosEnd = posEndLeft;
			
			// The mask offset is added, not set, so each further initRoadSign call shifts it
			// another 100. Left moves it +100 on x, right moves it −100.
			mask.transform.localPosition += new Vector3(100, 0, 0);
		}
		
		// A roadSide other than "left" or "right" leaves the positions at their previous values
		// and the mask unshifted.
		if(roadSide == "right")
		{
			currentPosHide = posHideRight;
			currentPosStart = posStartRight;
			currentPosEnd = posEndRight;
			
			mask.transform.localPosition += new Vector3(-100, 0, 0);
		}
		
		transform.localScale = scaleStart;
		transform.localPosition = currentPosHide;
		uiItem = GetComponent<tk2dUIItem>();
		
		// Each initRoadSign call subscribes again, so initialising twice delivers two calls per
		// tap.
		addListeners();
		
		RoadsideObject roadsideObj = GetComponent<RoadsideObject>();
		
		if(roadsideObj)
		{
			roadsideObj.roadSide = roadSide;
			roadsideObj.startPosition = currentPosStart;
			
			if(roadSide == "left")
			{
				// The left side moves by −3 and the right side by 1.5.
				roadsideObj.sideMove = -3f;
			}
			else
			{
				roadsideObj.sideMove = 1.5f;
			}
		}
	}
		
	public void addListeners()
	{
		uiItem.OnDownUIItem += HandleOnDownUIItem;
	}
	
	public void removeListeners()
	{
		uiItem.OnDownUIItem -= HandleOnDownUIItem;
	}
	
	private void HandleOnDownUIItem (tk2dUIItem obj)
	{
		// Unsubscribing first means each sign is handed to the game at most once.
		removeListeners();
		GameInTheCar gameInTheCar = FindObjectOfType(typeof(GameInTheCar)) as GameInTheCar;
		gameInTheCar.handleTappedSign(this);
	}

	public void showSign(float showTime, float moveTime)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutSine);
		parms.Prop("localScale", scaleEnd);
		// Scale tweens over both legs. For example, with showTime 1 and moveTime 3, the sign
		// reaches full size at 4 s, just as it reaches the end point.
		float delayUntilMove = showTime + moveTime;
		HOTween.To(transform, delayUntilMove, parms);
		
		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseOutSine);
		parms.Prop("localPosition", currentPosStart);
		// moveTime rides along as a callback parameter, and moveSign reads it back from
		// e.parms[0].
		parms.OnComplete(moveSign, moveTime);
		HOTween.To(transform, showTime, parms);
	}
	
	public void moveSign(TweenEvent e)
	{
		// Before the second leg, z drops from 1001 to 0, the z of both end points.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0f);
		float moveTime = (float)e.parms[0];
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInSine);
		parms.Prop("localPosition", currentPosEnd);
		parms.OnComplete(handleTweenComplete);
		HOTween.To(transform, moveTime, parms);
	}
	
	private void handleTweenComplete(TweenEvent e)
	{
		Destroy(gameObject);
	}
	
	private void Update()
	{
		
	}
}
