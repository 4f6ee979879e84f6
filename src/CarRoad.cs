/*
 * Sets the car's speed each frame through three states. stopNow brakes to zero and then hands over
 * to slowDown. slowDown brakes to brakeSpeed, waits brakeTime seconds, then lets the car
 * accelerate back to maxSpeed. A separate tween drives lineSpeed and tells GameInTheCar when it
 * arrives.
 */
using UnityEngine;
using Holoville.HOTween;

public class CarRoad : MonoBehaviour 
{
	public GameInTheCar gameInTheCar;
	public tk2dSpriteAnimator roadLines;
	public float lineSpeed;
	public bool slowDown;
	
	public bool stopNow;
	public float speedUpDelay;

	[HideInInspector] public float maxSpeed;
	private float brakeSpeed;
	private float acceleration;
	private float brakeStrength;
	private float brakeTime;
	
	private void OnGUI()
	{

	}

	private void Start()
	{
		acceleration = 8f;
		maxSpeed = 8.4f;
		brakeStrength = 16f;
		brakeSpeed = 2.8f;
		brakeTime = 3f;
		// Update and the tween callback both use this reference, so a GameInTheCar must exist in
		// the scene when Start runs.
		gameInTheCar = FindObjectOfType(typeof(GameInTheCar)) as GameInTheCar;
	}
	
	public void updateLineSpeed(float tweenTime, float targetSpeed)
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInCubic);
		parms.Prop("lineSpeed", targetSpeed);
		parms.OnComplete(handleLinesAtTargetSpeed);
		HOTween.To(this, tweenTime, parms);
	}
	
	public void handleLinesAtTargetSpeed(TweenEvent e)
	{
		gameInTheCar.carIsAtTargetSpeed();		
	}
	
	public float CurveFromDistance(float distance)
	{
		// The curve grows with the cube of distance: 10 gives 1000 / 300 ≈ 3.33, and 30 gives 90.
		return distance * distance * distance / 300;
	}
	
	private void Update()
	{
		if (stopNow)
		{
			if (gameInTheCar.carSpeed > 0f)
			{
				// Speed can drop below zero by one step. For example, 0.1 − 16 × 0.016 ≈ −0.156,
				// and the next frame clamps it to 0.
				gameInTheCar.carSpeed -= brakeStrength * Time.deltaTime;
			}
			else
			{
				gameInTheCar.carSpeed = 0f;
				// The delay is reset here because, with speed now 0, slowDown skips braking and
				// goes straight into the full brakeTime wait.
				speedUpDelay = 0f;
				stopNow = false;
				slowDown = true;
			}
		}
		else if (slowDown)
		{
			if (gameInTheCar.carSpeed > brakeSpeed)
			{
				gameInTheCar.carSpeed -= brakeStrength * Time.deltaTime;
			}
			else if(speedUpDelay < brakeTime)
			{
				speedUpDelay += Time.deltaTime;
			}
			else
			{
				slowDown = false;
			}
		}
		else
		{
			if (gameInTheCar.carSpeed < maxSpeed)
			{
				// Speed is not clamped, so it can end up to one frame's acceleration above
				// maxSpeed.
				gameInTheCar.carSpeed += acceleration * Time.deltaTime;
			}
		}
	}
}
