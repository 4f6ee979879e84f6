/*
 * Shows a count on a text mesh and plays a short bounce whenever it changes: a vertical hop when
 * points are added and a horizontal shake when they are removed. Update copies the count into the
 * text whenever the two differ, so callers only change currentCount. Start records the resting
 * position that every animation returns to.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameCounter : MonoBehaviour {
    public tk2dTextMesh txtCount;
    public int currentCount = 0;
    /// <summary>
    /// Resting local position captured in Start; resetCounter and the last tween of each animation
    /// return here.
    /// </summary>
    public Vector3 startingPos;

	// Use this for initialization
	void Start () {
        startingPos = transform.localPosition;
        resetCounter();
	}

    public void resetCounter() {
        currentCount = 0;
        transform.localPosition = startingPos;
    }

    public void addCount(int points = 1) {
        currentCount += points;

        // Reaching 100 or more wraps to 0 rather than to the remainder: 98 + 5 gives 0, not 3.
        if (currentCount >= 100) currentCount = 0;

        // All five tweens are created now with staggered delays of 0, 0.1, 0.2, 0.25 and 0.3 s.
        // Their targets are computed from the y at call time, giving y+20, y-20, y+10, y-10 and
        // then startingPos.
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y + 20, startingPos.z));
        parms.Delay(0f);
        HOTween.To(transform, 0.1f, parms);

        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y - 20, startingPos.z));
        parms.Delay(0.1f);
        HOTween.To(transform, 0.1f, parms);

        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y + 10, startingPos.z));
        parms.Delay(0.2f);
        HOTween.To(transform, 0.05f, parms);

        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(startingPos.x, transform.localPosition.y - 10, startingPos.z));
        parms.Delay(0.25f);
        HOTween.To(transform, 0.05f, parms);

        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", startingPos);
        parms.Delay(0.3f);
        // The final, shortest tween lands exactly on startingPos, so the counter ends where it
        // began.
        HOTween.To(transform, 0.025f, parms);
    }

    /// <summary>
    /// Uses the same timing and offsets as addCount, but on x, with y and z pinned to startingPos,
    /// so the counter shakes sideways.
    /// </summary>
    public void removeCount(int points = 1) {
        currentCount -= points;

        // Any result at or below zero clamps to 0, so this method never leaves the count negative.
        if (currentCount <= 0) currentCount = 0;
        
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(transform.localPosition.x + 20, startingPos.y, startingPos.z));
        parms.Delay(0f);
        HOTween.To(transform, 0.1f, parms);
        
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(transform.localPosition.x - 20, startingPos.y, startingPos.z));
        parms.Delay(0.1f);
        HOTween.To(transform, 0.1f, parms);
        
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(transform.localPosition.x + 10, startingPos.y, startingPos.z));
        parms.Delay(0.2f);
        HOTween.To(transform, 0.05f, parms);
        
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", new Vector3(transform.localPosition.x - 10, startingPos.y, startingPos.z));
        parms.Delay(0.25f);
        HOTween.To(transform, 0.05f, parms);
        
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", startingPos);
        parms.Delay(0.3f);
        HOTween.To(transform, 0.025f, parms);
    }

	// Update is called once per frame
	void Update () {
        // Compares the strings first, so the text mesh is only written when the value has changed.
        if (txtCount.text != currentCount.ToString()) {
            txtCount.text = currentCount.ToString();
        }
	}
}
