/*
 * Animates one confetti piece. On Start it picks a random colour, a random x along the top edge
 * and a random tilt, then tweens its position down past the bottom of the screen while the sprite
 * spins. When the position tween ends it clears isFalling and asks its emitter whether every piece
 * has landed. Meanwhile Update keeps the shadow sprite following the confetti sprite.
 */
using UnityEngine;
using Holoville.HOTween;

public class ConfettiParticle : MonoBehaviour {
	public ConfettiEmitter emitter;
	public tk2dSprite confetti;
	public tk2dSprite confettiShadow;
	public bool isFalling;
	
	private Color currentColor;

    void Start () {
		name = "ConfettiParticle";
        chooseRandomColor();
        chooseRandomStartingPosition ();
		chooseRandomStartingRotation ();
        startFalling ();
    }
    
    void chooseRandomColor () {
    	// Integer Random.Range excludes the upper bound, so num is 1 to 4 and one of the four
    	// cases always sets the colour.
    	int num = Random.Range(1, 5);
    	switch (num) {
    	case 1: 
    		currentColor = new Color (0.992f, 0.502f, 0.9764f, 1f);
			break;
		case 2: 
    		currentColor = new Color (0.502f, 0.992f, 0.988f, 1f);
			break;
		case 3:
    		currentColor = new Color (0.918f, 1f, 0f, 1f);
			break;
		case 4:
    		currentColor = new Color (1f, 0.73f, 0f, 1f);
			break;
		}
		
		confetti.color = currentColor;
    }
	    
    void chooseRandomStartingPosition () {
	    // x spans the full screen width centred on zero; a width of 1024 gives -512 to 512.
	    float randomPosX = Random.Range(-PMGameData.SCREEN_RESOLUTION.x / 2, PMGameData.SCREEN_RESOLUTION.x / 2);
		transform.localPosition = new Vector3 (randomPosX, 60f, 0f);
    }

	void chooseRandomStartingRotation () {
		Quaternion rotation = new Quaternion (0, 0, Random.Range (-180, 180), 1);
		confetti.transform.localRotation = rotation;
	}

    
    public void startFalling () {
		float delayTime = Random.Range (0f, 1.5f);
		initNewTween (delayTime);
    }
    
    void initNewTween (float delayTime = 0) {
    	float timeToFall = Random.Range(2.5f, 5f);
    	float newPosX = Random.Range (transform.localPosition.x - 50f, transform.localPosition.x + 50f);
    	// The target is 60 units below the negative screen height, with up to 50 units of sideways
    	// drift from the starting x.
    	Vector3 newPosition = new Vector3 (newPosX, -PMGameData.SCREEN_RESOLUTION.y - 60, 0f);
    	HOTween.To (transform, timeToFall, new TweenParms ().AutoKill (true).Ease (EaseType.EaseInOutSine)
			.Prop ("localPosition", newPosition)
			.Delay(delayTime)
    		.OnComplete(handleTweenComplete));
    	
    	Vector3 newRotation = new Vector3 (0, 0, Random.Range (-2160, 2160));
    	HOTween.To (confetti.transform, timeToFall, new TweenParms ().AutoKill (true).Ease (EaseType.EaseInOutSine)
			.Prop ("localRotation", newRotation, true)
			.Delay(delayTime));
		
		// Set at once, before the delay runs out, so the emitter counts this piece as falling
		// while it waits.
		isFalling = true;
    }
    
    /// <summary>
    /// Only the position tween has this callback, so completion follows the fall rather than the
    /// spin; both tweens share duration and delay.
    /// </summary>
    void handleTweenComplete (TweenEvent e) {
    	isFalling = false;
    	emitter.checkForComplete ();
    }
    
    bool isInScreenBounds () {
     	bool result = false;
    	if (transform.localPosition.y < PMGameData.SCREEN_RESOLUTION.y - 20f) {
    		result = true;
    	}
    	return result;
    }
    
    void Update () {
    	if (isFalling) {
    		Quaternion rotation = confetti.transform.localRotation;
    		confettiShadow.transform.localRotation = rotation;
    		// The shadow sits 4 left, 3 down and one unit further back in z.
    		confettiShadow.transform.localPosition = new Vector3 (confetti.transform.localPosition.x - 4f, confetti.transform.localPosition.y - 3f, confetti.transform.localPosition.z + 1f);
    	}
    }
}
