/*
 * Tints the attached sliced sprite by tweening this component's public red, green and blue fields
 * toward one of two inspector colours. Update copies those fields into the sprite colour every
 * frame with alpha fixed at 1.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GameHubBG : MonoBehaviour {
	
	private tk2dSlicedSprite sprite;
	
	public string startingColor;
	
	public Color colorGreen;
	public Color colorBlue;
	
	public float red;
	public float green;
	public float blue;
	
	void Start () {
		sprite = this.GetComponent<tk2dSlicedSprite>();
		// A time of 0 applies the starting colour at once.
		changeColor(startingColor, 0);
	}
	
	public void changeColor (string newColor, float tweenTime) {
		float r = 0;
		float g = 0;
		float b = 0;
		
		// A name other than "green" or "blue" leaves r, g and b at 0, so the tint goes to black.
		switch (newColor) {
		case "green":
			r = colorGreen.r;
			g = colorGreen.g;
			b = colorGreen.b;
			break;
		case "blue":
			r = colorBlue.r;
			g = colorBlue.g;
			b = colorBlue.b;
			break;
		}
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.LinearInOut);
		parms.Prop("red", r);
		parms.Prop("green", g);
		parms.Prop("blue", b);
		HOTween.To(this, tweenTime, parms);
	}
	
	void Update () {
		sprite.color = new Color(red, green, blue , 1);
	}
}
