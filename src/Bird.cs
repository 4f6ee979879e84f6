/*
 * Animates a bird that waits out delay seconds with its animation stopped. It then moves by moveX
 * and moveY per second, with moveY pulled down by 2000 each second and lifted by flaps on
 * animation events.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

	private tk2dSpriteAnimator animator;
	
	public int roadSide;
	public float delay;
	public float moveX;
	public float moveY;
	public int flapDelay;

	// Use this for initialization
	void Start () {
		animator = GetComponent<tk2dSpriteAnimator>();
		animator.AnimationEventTriggered += handleAnimationEvent;
		animator.AnimationCompleted += handleAnimationCompleted;
		animator.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if (delay > 0) {
			animator.Stop();
			delay -= 1*Time.deltaTime;
			if (delay <= 0) {
				animator.Play();
			}
			return;
		}
		moveY -= 2000*Time.deltaTime;
		transform.localPosition += new Vector3(moveX*Time.deltaTime,moveY*Time.deltaTime,0);
	}
	
	private void handleAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frame) {
		// Each flap resets flapDelay to 2, so a flap fires on every third animation event; a
		// flapDelay of 0 flaps on the very next event.
		if (flapDelay > 0) {
			flapDelay --;
		}else{
			moveY = 1000;
			flapDelay = 2;
		}
	}
	
	private void handleAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
	}
}
