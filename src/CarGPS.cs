/*
 * Shows one round's clue on a GPS display. setGPS uses the round's type to choose which of three
 * child displays is visible: the color screen, the shape sprite or the number text. It also turns
 * the round's color name into one of the inspector colors. showGPS tweens currentAlpha up to 1.
 * Update copies currentColor and currentAlpha onto the displays every frame, so the fade only
 * appears through Update. turnOff hides all three displays but leaves currentAlpha where it is.
 */
using UnityEngine;
using Holoville.HOTween;

public class CarGPS : MonoBehaviour 
{
	public CarRoundData currentCarRoundData;
	/// <summary>
	/// The showGPS tween finds this field by its name string, so renaming it silently stops the
	/// fade.
	/// </summary>
	public float currentAlpha;
	public tk2dSprite shape;
	public tk2dTextMesh txtNumber;
	public tk2dSprite screen;
	public Color currentColor;
	public Color colorGrey;
	public Color colorYellow;
	public Color colorWhite;
	public Color colorGreen;
	public Color colorBlue;
	public Color colorRed;

	private void Start()
	{

	}

	public void setGPS(CarRoundData data)
	{
		currentCarRoundData = data;
		
		// Difficulty 3 leaves the displays, the sprite, the text and currentColor exactly as the
		// previous round left them.
		if(currentCarRoundData.DIFFICULTY == 3)
		{
			return;
		}
		else
		{
			switch(currentCarRoundData.ROUND_TYPE)
			{
			case "color":
				screen.gameObject.SetActive(true);
				shape.gameObject.SetActive(false);
				txtNumber.gameObject.SetActive(false);
				break;
			case "shape":
				screen.gameObject.SetActive(false);
				shape.gameObject.SetActive(true);
				txtNumber.gameObject.SetActive(false);
				break;
			case "number":
				screen.gameObject.SetActive(false);
				shape.gameObject.SetActive(false);
				txtNumber.gameObject.SetActive(true);
				break;
			}
			
			// A ROUND_COLOR of "none", which every shape and number round uses, matches no case
			// and keeps the previous currentColor. The screen is hidden for those rounds anyway.
			switch(currentCarRoundData.ROUND_COLOR)
			{
			case "yellow":
				currentColor = colorYellow;
				break;
			case "white":
				currentColor = colorWhite;
				break;
			case "green":
				currentColor = colorGreen;
				break;
			case "blue":
				currentColor = colorBlue;
				break;
			case "red":
				currentColor = colorRed;
				break;
			}
			
			// The sprite name is built from a prefix. For example, "circle" becomes
			// "car_gps_circle", and number rounds, whose shape is "highway", set "car_gps_highway"
			// even though the shape is hidden for them.
			if(currentCarRoundData.ROUND_SHAPE != "none")
			{
				shape.SetSprite("car_gps_"+currentCarRoundData.ROUND_SHAPE);
			}
			
			// This is written for every round, so color and shape rounds put "0" into the hidden
			// text.
			txtNumber.text = currentCarRoundData.ROUND_NUMBER.ToString();					
		}
	}
	
	public void turnOff()
	{
		screen.gameObject.SetActive(false);
		shape.gameObject.SetActive(false);
		txtNumber.gameObject.SetActive(false);
	}
	
	public void showGPS(float tweenTime)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("currentAlpha", 1);
		HOTween.To(this, tweenTime, parms);
	}
	
	private void setScreenColor()
	{

	}
	
	private void Update()
	{
		// The Color comparison includes alpha. This copy brings in currentColor's own alpha, and
		// the next block then replaces it with currentAlpha, so when the two differ both
		// assignments run every frame.
		if(screen.color != currentColor)
		{
			screen.color = currentColor;
		}
		
		if(screen.color.a != currentAlpha)
		{
			screen.color = new Color(currentColor.r, 
									 currentColor.g, 
									 currentColor.b, 
									 currentAlpha);
		}
		
		if(shape.color.a != currentAlpha)
		{
			// Shape and number stay tinted white; only their alpha follows the fade.
			shape.color = new Color(1f,
									1f,
									1f,
									currentAlpha);			
		}
		
		if(txtNumber.color.a != currentAlpha)
		{
			txtNumber.color = new Color(1f,
										1f,
										1f,
										currentAlpha);			
		}
	}
}
