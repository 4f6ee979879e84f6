/*
 * Makes a sprite twinkle on a loop: it starts invisible, waits a random 0.1 to 4 seconds, plays
 * one flash, then waits again. With spawnTime drawn from 0.5 to 0.75 seconds, alpha rises to 1
 * over spawnTime, falls back to 0 over a second spawnTime, and the sprite turns from 0 to 90
 * degrees across both; with 0.6 that is a fade in from 0 to 0.6 and a fade out from 0.6 to 1.2.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System;
using UnityEngine;

public class StickerSparkle : MonoBehaviour
{
    tk2dSprite sprite;
    float startingScale;
    float delayTimer;
    public float currentAlpha;
    bool runTimer = false;

    void Start()
    {
        sprite = transform.GetComponent<tk2dSprite>();
        sprite.color = new Color(1, 1, 1, 0);
        startingScale = transform.localScale.x;
        resetTimer();
    }

    private void resetTimer()
    {
        delayTimer = UnityEngine.Random.Range(0.1f, 4.0f);
        runTimer = true;
    }

    private void playAnimation()
    {
        float spawnTime = UnityEngine.Random.Range(0.5f, 0.75f);

        
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        {
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            Vector3 endPos = new Vector3(0, 0, 90);
            parms.Prop("localRotation", Quaternion.Euler(endPos));
            HOTween.To(transform, spawnTime * 2, parms);
        }

        //fade in 
        {
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("currentAlpha", 1);
            HOTween.To(this, spawnTime, parms);
        }

        //fade out
        {
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("currentAlpha", 0);
            parms.Delay(spawnTime);
            // The fade-out's completion restarts the wait, so the next flash begins only after
            // this one has ended.
            parms.OnComplete(handleTweenComplete);
            HOTween.To(this, spawnTime, parms);
        }
    }

    private void handleTweenComplete()
    {
        resetTimer();        
    }

    void Update()
    {
        if (runTimer == true)
        {
            // Counting continues while delayTimer is zero or above, so the flash starts on the
            // first frame it goes negative.
            if (delayTimer >= 0)
            {
                delayTimer = delayTimer - Time.deltaTime;
            }
            else
            {
                runTimer = false;
                playAnimation();
            }
        }
       
        // Alpha is pushed from currentAlpha to the sprite every frame, since the tweens only
        // change that field.
        sprite.color = new Color(1, 1, 1, currentAlpha);
    }
}
