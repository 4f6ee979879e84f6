/*
 * Colours the machine's two-part button grey or green, and blinks it by chaining one-second colour
 * tweens. When the btnBG2 tween finishes, blinkAgain flips to the other colour for as long as
 * isBlinking holds.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainMachineBtn : MonoBehaviour {

	public string currentColor = "grey";
	public tk2dSlicedSprite btnBG1;
	public tk2dSlicedSprite btnBG2;

	public Color greyColor1;
	public Color greyColor2;
	public Color greenColor1;
	public Color greenColor2;

	/// <summary>
	/// While this is true, every colour tween on btnBG2 schedules the next flip.
	/// </summary>
	public bool isBlinking;

	// Use this for initialization
	void Start () {

	}

	public void startBlinking () {
		isBlinking = true;
		updateColor("green");
	}

	public void stopBlinking () {
		// Clearing the flag first means the grey tween gets no callback, and any tween already
		// running ends the chain in blinkAgain.
		isBlinking = false;
		updateColor("grey");
	}



	private void switchColors () {
		if (currentColor == "grey") {
			updateColor("green");
		} else if (currentColor == "green") {
			updateColor("grey");
		}
	}

	/// <summary>
	/// Any string other than grey or green is stored but starts no tween.
	/// </summary>
	public void updateColor (string c) {
		currentColor = c;
		TweenParms parms = new TweenParms();
		float time = 1.0f;
		switch(currentColor) {
			case "grey":
				parms = new TweenParms();
				parms.AutoKill(true);
				parms.Ease(EaseType.EaseInOutCubic);
				parms.Prop("color", greyColor1);
				HOTween.To(btnBG1, time, parms);

				parms = new TweenParms();
				parms.AutoKill(true);
				parms.Ease(EaseType.EaseInOutCubic);
				parms.Prop("color", greyColor2);
				if (isBlinking) {
					parms.OnComplete(blinkAgain);
				}
				HOTween.To(btnBG2, time, parms);
				break;
			case "green":
				parms = new TweenParms();
				parms.AutoKill(true);
				parms.Ease(EaseType.EaseInOutCubic);
				parms.Prop("color", greenColor1);
				HOTween.To(btnBG1, time, parms);

				parms = new TweenParms();
				parms.AutoKill(true);
				parms.Ease(EaseType.EaseInOutCubic);
				parms.Prop("color", greenColor2);
				if (isBlinking) {
					parms.OnComplete(blinkAgain);
				}
				HOTween.To(btnBG2, time, parms);
				break;
		}
	}

	private void blinkAgain (TweenEvent e) {
		if (isBlinking) {
			switchColors();
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
