/*
 * Animates one leaf that waits a random 4.5 to 20 seconds, then falls and loops. fall starts three
 * tweens at once: currentAlpha to 1 over the first second; from second one, a five-second move
 * down by fallDistance plus up to 50 and sideways by up to 50 with a random rotation; and a fade
 * back to 0 from second five to six. The fade's completion calls reset, which returns the leaf to
 * its start position and restarts the wait. Update copies currentAlpha into the sprite color every
 * frame, since the tweens only change that field.
 */
using Holoville.HOTween.Core;
using System;
using UnityEngine;
using Holoville.HOTween;


public class StickerFallLeaf : MonoBehaviour
{
    tk2dSprite sprite;
    Color startingColor;
    float fallTimer;
    public bool runFallTimer;
    float tweenTime = 1.5f;
    public float currentAlpha;
    Vector3 startingPos;
    public float fallDistance;

    void Start()
    {
        sprite = GetComponent<tk2dSprite>();
        // Start position and color are captured once; reset returns to this position and Update
        // keeps the original RGB while changing only alpha.
        startingPos = transform.localPosition;
        startingColor = sprite.color;
    }

    public void resetFallTimer()
    {
        fallTimer = UnityEngine.Random.Range(4.5f, 20.0f);
        runFallTimer = true;
    }

    private void fall()
    {
        {
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("currentAlpha", 1);
            HOTween.To(this, 1.0f, parms);
        }

        Vector3 startPos = transform.localPosition;
        Vector3 endPos = new Vector3(UnityEngine.Random.Range(startPos.x - 50, startPos.x + 50), startPos.y - (fallDistance + UnityEngine.Random.Range(0, 50)), startPos.z);
        // 2 to the tenth is 1024, so each rotation axis is drawn from -1024 to 1024 degrees.
        float maxRot = Mathf.Pow(2, 10);
        Vector3 randomRot = new Vector3(UnityEngine.Random.Range(-maxRot, maxRot), UnityEngine.Random.Range(-maxRot, maxRot), UnityEngine.Random.Range(-maxRot, maxRot));
        {
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("localPosition", endPos);
            parms.Prop("localRotation", Quaternion.Euler(randomRot));
            parms.Delay(1.0f);
            HOTween.To(transform, 5.0f, parms);
        }

        //fade out
        {
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("currentAlpha", 0);
            parms.Delay(5.0f);
            parms.OnComplete(reset);
            HOTween.To(this, 1.0f, parms);
        }
    }

    private void reset(TweenEvent e)
    {
        resetFallTimer();
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, transform.localRotation.z));
        transform.localPosition = startingPos;
    }

    void Update()
    {
        if (runFallTimer == true)
        {
            if (fallTimer <= 0)
            {
                runFallTimer = false;
                fall();
            }
            else
            {
                fallTimer = fallTimer - Time.deltaTime;
            }
        }

        sprite.color = new Color(startingColor.r, startingColor.g, startingColor.b, currentAlpha);
    }
}
