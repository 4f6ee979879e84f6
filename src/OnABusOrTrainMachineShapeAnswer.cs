/*
 * Holds one outline on the machine that fills with colorAnswer when its shape is loaded. After the
 * half-second colour tween ends, it asks the machine to check whether every outline is filled.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainMachineShapeAnswer : MonoBehaviour {

	private GameOnABusOrTrain gameOnABusOrTrain;

	public tk2dSprite sprite;
	public Color colorStart;
	public Color colorAnswer;
	public TapAudioBtn tapAudioBtn;
	public bool hasBeenActivated = false;

	// Use this for initialization
	void Start () {
		gameOnABusOrTrain = FindObjectOfType(typeof(GameOnABusOrTrain)) as GameOnABusOrTrain;
		sprite = GetComponent<tk2dSprite>();
	}

	public void reset () {
		gameObject.SetActive(false);
		hasBeenActivated = false;
		// The sprite is fetched again because reset can run on an inactive object whose Start has
		// not run yet.
		sprite = GetComponent<tk2dSprite>();
		sprite.color = colorStart;
	}

	public void activateAnswerShape () {
		gameOnABusOrTrain = FindObjectOfType(typeof(GameOnABusOrTrain)) as GameOnABusOrTrain;
		// The flag is set before the tween starts, and the completeness check waits for the tween
		// to end.
		hasBeenActivated = true;
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("color", colorAnswer);
		parms.OnComplete(handleAnswerShapeActivated);
		HOTween.To(sprite, 0.5f, parms);
	}

	private void handleAnswerShapeActivated (TweenEvent e) {
		gameOnABusOrTrain.machine.checkAllAnswerShapesComplete();
	}

	// Update is called once per frame
	void Update () {

	}
}
