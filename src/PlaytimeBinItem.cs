using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// A toy the child drags to a bin: it follows the pointer, is judged by GamePlaytime when released
/// over a bin, then drops into that bin or tweens back to its start.
/// </summary>
public class PlaytimeBinItem : MonoBehaviour
{
    // The bin whose sensor the toy is over while held; GamePlaytime judges the drop by its name.
    [HideInInspector]
    public PlaytimeBin currentBin;

    public bool inBin;

    GamePlaytime gamePlaytime;
    tk2dUIItem uiItem;

    Transform parentStart;
    Vector3 posStart;
    bool hasStartPos;

    Vector3 mousePosOffset;
    bool stuckToMouse;
    bool canGrab;

    /// <summary>
    /// Puts the toy back at its start, out of any bin and not listening. The first call records the
    /// start the scene gave it.
    /// </summary>
    public void resetItem()
    {
        if (!hasStartPos)
        {
            hasStartPos = true;
            parentStart = transform.parent;
            posStart = transform.localPosition;
            gamePlaytime = FindObjectOfType(typeof(GamePlaytime)) as GamePlaytime;
            uiItem = GetComponent<tk2dUIItem>();
        }

        HOTween.Kill(transform);
        removeListeners();

        if (stuckToMouse && gamePlaytime.currentlyGrabbedItem == this)
        {
            gamePlaytime.currentlyGrabbedItem = null;
        }

        currentBin = null;
        inBin = false;
        stuckToMouse = false;
        canGrab = false;

        transform.parent = parentStart;
        transform.localPosition = posStart;
    }

    public void initItem()
    {
        resetItem();
        canGrab = true;
        addListeners();
    }

    void addListeners()
    {
        uiItem.OnDownUIItem += HandleOnDownUIItem;
    }

    void removeListeners()
    {
        if (uiItem != null)
        {
            uiItem.OnDownUIItem -= HandleOnDownUIItem;
        }
    }

    void HandleOnDownUIItem(tk2dUIItem obj)
    {
        if (!canGrab)
        {
            return;
        }

        // Only one toy can be held at once.
        if (gamePlaytime.currentlyGrabbedItem != null)
        {
            return;
        }
        gamePlaytime.currentlyGrabbedItem = this;

        gamePlaytime.ResetInactiveTimer();

        // The offset keeps the grab point under the finger instead of centring the toy on it.
        Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePosOffset = new Vector3(transform.position.x - touchPos.x, transform.position.y - touchPos.y, 0);

        currentBin = null;
        stuckToMouse = true;
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        OnTriggerStay2D(collider);
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (!stuckToMouse)
        {
            return;
        }

        // A bin's sensor is a child of the bin.
        Transform sensorParent = collider.transform.parent;
        if (sensorParent != null)
        {
            PlaytimeBin bin = sensorParent.GetComponent<PlaytimeBin>();
            if (bin != null && bin.binSensor == collider.gameObject)
            {
                currentBin = bin;
            }
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (stuckToMouse && currentBin != null && currentBin.binSensor == collider.gameObject)
        {
            currentBin = null;
        }
    }

    void handleDroppedItem()
    {
        stuckToMouse = false;
        gamePlaytime.currentlyGrabbedItem = null;

        // A toy let go away from both bins just goes back, without counting as a wrong answer.
        if (currentBin != null)
        {
            gamePlaytime.checkBinItem(this);
        }
        else
        {
            tweenToStartingPos(0.4f);
        }
    }

    /// <summary>
    /// The toy was right (or any bin in explore): it falls into the bin and stays there until the round ends.
    /// </summary>
    public void dropItemInBin()
    {
        inBin = true;
        canGrab = false;
        stuckToMouse = false;
        removeListeners();

        // The toy keeps its world position under the bin's items container, then falls to its floor.
        transform.parent = currentBin.binItemsContainer.transform;

        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInQuad);
        parms.Prop("localPosition", new Vector3(transform.localPosition.x, 0, 0));
        HOTween.To(transform, 0.25f, parms);

        // Only one toy is held at a time, so the drop that fills the last bin is the one that ends the round.
        gamePlaytime.checkRoundCompelte();
    }

    /// <summary>
    /// Sends the toy back to where the round put it; it can be grabbed again once it is there.
    /// </summary>
    public void tweenToStartingPos(float duration)
    {
        canGrab = false;
        stuckToMouse = false;
        currentBin = null;

        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", posStart);
        parms.OnComplete(handleBackAtStartingPos);
        HOTween.To(transform, duration, parms);
    }

    void handleBackAtStartingPos(TweenEvent e)
    {
        if (!inBin)
        {
            canGrab = true;
        }
    }

    void Update()
    {
        if (stuckToMouse)
        {
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(touchPos.x + mousePosOffset.x, touchPos.y + mousePosOffset.y, transform.position.z);

            // Release is read from the mouse button, so letting go works after the pointer leaves the toy.
            if (Input.GetMouseButtonUp(0))
            {
                handleDroppedItem();
            }
        }
    }
}
