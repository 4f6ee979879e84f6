/*
 * Animates the machine door and reports back when each move finishes. openDoor tweens the door to
 * full scale and zero rotation over two seconds, then calls the machine so the vehicle animation
 * plays. closeDoor tweens it to 0.75 width and -80 degrees, then starts the end of the round.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainMachineDoor : MonoBehaviour {

	public OnABusOrTrainMachine machine;
	private Vector3 openAngle = new Vector3(0,0,0);
	private Vector3 closeAngle = new Vector3(0,0,-80);
	private Vector3 openScale = new Vector3(1,1,1);
	private Vector3 closeScale = new Vector3(0.75f,1,1);

	// Use this for initialization
	void Start () {

	}

	public void openDoor () {
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseOutCubic);
		parms.Prop("localScale", openScale);
		parms.Prop("localRotation", Quaternion.Euler(openAngle));
		parms.OnComplete(handleDoorOpenTween);
		HOTween.To(transform, 2, parms);
	}

	private void handleDoorOpenTween (TweenEvent e) {
		machine.handleDoorIsOpen();
	}

	public void closeDoor () {
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInCubic);
		parms.Prop("localScale", closeScale);
		parms.Prop("localRotation", Quaternion.Euler(closeAngle));
		parms.OnComplete(handleDoorCloseTween);
		HOTween.To(transform, 2, parms);
	}

	private void handleDoorCloseTween (TweenEvent e) {
		// Ending the round goes through the machine's game reference, so machine must be assigned.
		machine.gameOnABusOrTrain.InitEndRound();
	}


	// Update is called once per frame
	void Update () {

	}
}
