/*
 * Spins a gear around z by easing its speed toward targetSpeed while isRunning, and back to zero
 * otherwise.
 */
using UnityEngine;

public class OnABusOrTrainMachineGear : MonoBehaviour {

	public string rotationDirection;
	public float currentRotation;
	public float currentSpeed;
	public float targetSpeed = 5;
	public float rotationAcceleration = 0.1f;
	public bool isRunning = false;

	// Use this for initialization
	void Start () {

	}

	void Update ()
	{
		if (isRunning) {
			// Speed changes by rotationAcceleration per frame, not per second; with the defaults 5
			// and 0.1, the gear reaches full speed after 50 frames.
			if (currentSpeed < targetSpeed) {
				currentSpeed += rotationAcceleration;
			}
		} else {
			if (currentSpeed > 0) {
				currentSpeed -= rotationAcceleration;
			}
		}

		if (currentSpeed >= targetSpeed) {
			currentSpeed = targetSpeed;
		}

		if (currentSpeed <= 0) {
			currentSpeed = 0;
		}

		currentRotation += currentSpeed;

		// Any direction other than right or left leaves the rotation unapplied.
		if (rotationDirection == "right") {
			transform.localRotation = Quaternion.Euler(0, 0, currentRotation);
		}

		if (rotationDirection == "left") {
			transform.localRotation = Quaternion.Euler(0, 0, -currentRotation);
		}

	}
}
