/*
 * Makes a button look pressed by sliding its bg1 child down while it is held, and back when it is
 * released or the pointer leaves. enableBtn hooks the tk2dUIItem events and disableBtn unhooks
 * them. isDown stops repeated events from restarting a tween.
 */
using UnityEngine;
using Holoville.HOTween;

public class PressDownBtn : MonoBehaviour {
    private bool isDown;
    public tk2dUIItem uiItem;
    public GameObject bg1;
    public Vector2 downDistance = new Vector2(0, 30);

    private float tweenTime = .1f;

	// Use this for initialization
	void Start () {
        enableBtn();
	}

    public void enableBtn() {
        uiItem = GetComponent<tk2dUIItem>();
        // Each call adds the handlers again, so enableBtn should not run twice without disableBtn
        // in between. disableBtn uses the uiItem set here.
        uiItem.OnDownUIItem += HandleOnDownUIItem;
        uiItem.OnUpUIItem += HandleOnUpUIItem;
        // Leaving the button counts as a release.
        uiItem.OnHoverOutUIItem += HandleOnUpUIItem;
    }

    public void disableBtn() {
        uiItem.OnDownUIItem -= HandleOnDownUIItem;
        uiItem.OnUpUIItem -= HandleOnUpUIItem;
        uiItem.OnHoverOutUIItem -= HandleOnUpUIItem;
    }

    void HandleOnDownUIItem(tk2dUIItem obj)
    {
        tweenDown();
    }

    void HandleOnUpUIItem(tk2dUIItem obj)
    {
        tweenUp();
    }

    private void tweenDown() {
        if (!isDown) {
            isDown = true;

            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            // The target is absolute, not relative: with the default (0, 30), bg1 moves to (0,
            // -30), and tweenUp returns it to (0, 0). bg1 is therefore expected to rest at the
            // local origin.
            parms.Prop("localPosition", new Vector3(-downDistance.x, -downDistance.y, bg1.transform.localPosition.z));
            HOTween.To(bg1.transform, tweenTime, parms);
        }
    }
    
    private void tweenUp() {
        if (isDown) {
            isDown = false;
            
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("localPosition", new Vector3(0, 0, bg1.transform.localPosition.z));
            HOTween.To(bg1.transform, tweenTime, parms);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
