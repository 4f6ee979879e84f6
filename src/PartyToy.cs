/*
 * Drives one toy in the party game. The toy can be dragged onto a box or gift, tapped, or turned
 * in 45-degree steps, and each mode's enable method subscribes a handler on the tk2dUIItem.
 * Trigger callbacks record the box or gift under the toy, and on mouse release checkToyOverBox
 * judges the drop. Answers are routed to GameAtAParty or to the current round. In rotation mode,
 * each turn starts a 2-second timer in Update, after which the angle is compared with rotationEnd
 * or altRotationEnd.
 */
using UnityEngine;
using Holoville.HOTween;

public class PartyToy : MonoBehaviour
{
    private GameAtAParty gameAtAParty;
        
    public PartyData currentPartyData;
    
    private tk2dUIItem uiItem;

    public bool rotationEnabled;
    public bool canRotate;
    public int rotationStart;
    public int currentRotation;
    public int rotationEnd;
    /// <summary>
    /// From 0, rotation only reaches multiples of 45 (0, -45 … -315), so the default of -1 never
    /// matches and means there is no alternate end angle.
    /// </summary>
    public int altRotationEnd = -1;
    
    public Vector3 posOffScreen;
    public Vector3 posShow;
    public Vector3 posAboveBox;
    public Vector3 posEnd;
    [HideInInspector]
    public Vector3 posOverBox;
    
    public bool isInRotatePosition;
    
    public bool canGrab;
    public bool stuckToMouse;
    private Vector3 mousePosOffset;
    private Vector3 mouseDownPos;

    public PartyBox currentBox;
    /// <summary>
    /// Distance in world units from the press point within which a release still counts as a click
    /// for rotation.
    /// </summary>
    private int clickBuffer = 40;

    public PartyGift currentGift;
    
    /// <summary>
    /// Seconds left before the angle is judged; set to 2 after each turn.
    /// </summary>
    private float rotationTimer = 1.0f;
    private bool runRotationTimer;
    
    // Use this for initialization
    void Start()
    {
        gameAtAParty = FindObjectOfType(typeof(GameAtAParty)) as GameAtAParty;
        
        // A copy of posEnd moved to z -5.
        posOverBox = posEnd;
        posOverBox.z = -5;
    }
    
    //
    // GRABBING
    //
    public void enableGrabbing()
    {
        uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnDownUIItem += handleItemMouseDown;
        canGrab = true;
    }
    
    public void disableGrabbing()
    {
        canGrab = false;
        
        uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnDownUIItem -= handleItemMouseDown;
    }
    
    void handleItemMouseDown(tk2dUIItem obj)
    {
        if (canGrab)
        {
            gameAtAParty.ResetInactiveTimer();
            
            if (!stuckToMouse)
            {
                Vector3 toyPos = transform.localPosition;

                Vector3 mousPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                mouseDownPos = mousPos;

                // Keeps the grab point under the cursor. For example, a toy at (3,1) pressed at
                // (2,0) gets an offset of (1,1); with the mouse at (5,5) it sits at (6,6).
                mousePosOffset = new Vector3(toyPos.x - mousPos.x, toyPos.y - mousPos.y, -2f);

                stuckToMouse = true;
            }
        }
    }

    //
    // ROTATION
    //
    public void enableRotation()
    {
        // Every time rotation is enabled, the toy is reset to its start angle.
        currentRotation = rotationStart;
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, currentRotation));

        uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnClickUIItem += handleItemClicked;

        canRotate = true;
        rotationEnabled = true;
        isInRotatePosition = true;

        // Tap audio is turned off while rotating and back on in disableRotation.
        TapAudioBtn toyTapAudio = GetComponent<TapAudioBtn>();
        toyTapAudio.enabled = false;
    }
    
    public void disableRotation()
    {
        canRotate = false;
        rotationEnabled = false;
        isInRotatePosition = false;
        
        // Uses the uiItem cached by an earlier enable call.
        uiItem.OnClickUIItem -= handleItemClicked;

        TapAudioBtn toyTapAudio = GetComponent<TapAudioBtn>();
        toyTapAudio.enabled = true;
    }
    
    void handleItemClicked(tk2dUIItem obj)
    {
        gameAtAParty.ResetInactiveTimer();
        tryToRotate();
    }

    //
    // TAPPING
    //
    public void enableTapping()
    {
        uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnDownUIItem += handleItemTapped;

        canRotate = false;
        rotationEnabled = false;
    }
    
    public void disableTapping()
    {
        canRotate = false;
        rotationEnabled = false;
        
        uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnDownUIItem -= handleItemTapped;
    }
    
    void handleItemTapped(tk2dUIItem obj)
    {
        // A tap counts as an answer: it is correct only if this toy is the round's answerToy.
        gameAtAParty.ignoreIntroStartVO = true;
        checkTappedToy();
    }
    
    private void tryToRotate()
    {
        // Any new tap cancels a pending angle check.
        runRotationTimer = false;
        
        if (canRotate && isInRotatePosition)
        {
            // Blocks further turns until the tween finishes and sets canRotate again.
            canRotate = false;

            currentRotation = currentRotation - 45;

            // The angle wraps instead of growing. From 0 the steps run -45, -90 … -315, and the
            // next step (-360) resets to 0.
            if (currentRotation <= -360)
            {
                currentRotation = 0;
            }

            Vector3 posTo = new Vector3(0, 0, currentRotation);
            
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutBack);
            parms.OnComplete(handleToyRotationTweenComplete);
            parms.Prop("localRotation", Quaternion.Euler(posTo));
            HOTween.To(transform, .35f, parms);
        }
    }
    
    private void handleToyRotationTweenComplete(TweenEvent e)
    {
        // The angle is judged 2 seconds after the turn settles, so the player can keep turning
        // without each step being checked.
        runRotationTimer = true;
        rotationTimer = 2.0f;
        
        canRotate = true;
    }
    
    //
    // BOX COLLISIONS
    //
    private void OnTriggerEnter2D(Collider2D collider)
    {
        string colliderName = collider.name;
    }
    
    private void OnTriggerStay2D(Collider2D collider)
    {
        string colliderName = collider.name;

        // Matching is done by collider object name. OnTriggerStay2D re-records the box or gift
        // each physics step while they overlap.
        if (colliderName == "PartyBoxAnswer")
        {
            PartyBox partyBox1 = collider.gameObject.GetComponent<PartyBox>();
            currentBox = partyBox1;
        }
        else if (colliderName == "PartyBoxExtra")
        {
            PartyBox partyBox2 = collider.gameObject.GetComponent<PartyBox>();
            currentBox = partyBox2;
        }

        if (colliderName == "PartyGift")
        {
            PartyGift partyGift = collider.gameObject.GetComponent<PartyGift>();
            currentGift = partyGift;
        }
    }
    
    private void OnTriggerExit2D(Collider2D collider)
    {
        string colliderName = collider.name;

        // Leaving a box or gift clears the matching reference, so a release in open space counts
        // as a miss.
        if (colliderName == "PartyBoxAnswer" || colliderName == "PartyBoxExtra")
        {
            currentBox = null;
        }
        
        if (colliderName == "PartyGift")
        {
            currentGift = null;
        }
    }
    
    private void moveToShowPosition()
    {
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseInOutCubic);
        parms.Prop("localPosition", posShow);
        parms.Delay(0);
        parms.OnComplete(tweenedBackToShowPosition);
        HOTween.To(transform, .75f, parms);
    }

    private void tweenedBackToShowPosition(TweenEvent e)
    {
        canRotate = true;
        canGrab = true;
    }
    
    private void handleSelectedCorrectBox()
    {
        gameAtAParty.ResetInactiveTimer();

        // Difficulties 1 and 3 notify the game, and difficulty 2 notifies the current round.
        // Difficulty 3 also ends the round at once through RoundEndVOComplete.
        if (currentPartyData.DIFFICULTY == 1 || currentPartyData.DIFFICULTY == 3)
        {
            gameAtAParty.handleSelectedCorrectBox();
        }

        if (currentPartyData.DIFFICULTY == 2)
        {
            gameAtAParty.partyRoundsContainer.currentPartyRound.handleItemDroppedOnCorrectBox();
        }

        if (currentPartyData.DIFFICULTY == 3)
        {
            gameAtAParty.RoundEndVOComplete();
        }
    }

    private void handleSelectedWrongBox()
    {
        gameAtAParty.ResetInactiveTimer();

        gameAtAParty.userAnsweredWrong = true;
        gameAtAParty.PlayNegativeVO();

        // Only difficulties 1 and 2 send the toy back so it can be tried again.
        if (currentPartyData.DIFFICULTY == 1 || currentPartyData.DIFFICULTY == 2)
        {
            moveToShowPosition();
        }
    }
    
    private void checkTappedToy()
    {
        if (this == gameAtAParty.partyRoundsContainer.currentPartyRound.answerToy)
        {
            handleSelectedCorrectBox();
        }
        else
        {
            handleSelectedWrongBox();
        }
    }

    private void checkToyOverBox()
    {
        // A drop on nothing just returns the toy; the tween's completion sets canRotate and
        // canGrab again.
        if (currentBox == null && currentGift == null)
        {
            moveToShowPosition();
        }
        else
        {
            gameAtAParty.ignoreIntroStartVO = true;
            
            // The box and the gift are checked separately. If both are set, both checks run.
            if (currentBox != null)
            {
                // For a box, the answer depends on the box's name. For a gift, it depends on
                // whether this toy is the round's answerToy.
                if (currentBox.name == "PartyBoxAnswer")
                {
                    handleSelectedCorrectBox();
                }
                else
                {
                    handleSelectedWrongBox();
                }
            }

            if (currentGift != null)
            {
                if (this == gameAtAParty.partyRoundsContainer.currentPartyRound.answerToy)
                {
                    handleSelectedCorrectBox();
                }
                else
                {
                    handleSelectedWrongBox();
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (runRotationTimer)
        {
            if (rotationTimer > 0)
            {
                rotationTimer -= Time.deltaTime;
            }
            else
            {
                runRotationTimer = false;
                
                if (isInRotatePosition)
                {
                    // A matching angle ends the round. Otherwise the wrong VO plays and turning is
                    // allowed again.
                    if (currentRotation == rotationEnd || currentRotation == altRotationEnd)
                    {
                        canRotate = false;
                        gameAtAParty.handleSelectedCorrectBox();
                        gameAtAParty.RoundEndVOComplete();
                    }
                    else
                    {
                        canRotate = true;
                        gameAtAParty.PlayNegativeVO();
                    }
                }
                else
                {
                    canRotate = true;
                    gameAtAParty.PlayNegativeVO();
                }
            }
        }
        
        if (canGrab && stuckToMouse)
        {
            Vector3 mousPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            
            // Only x and y follow the mouse; the toy keeps its own z.
            transform.localPosition = new Vector3(mousPos.x + mousePosOffset.x, mousPos.y + mousePosOffset.y, transform.localPosition.z);

            if (Input.GetMouseButtonUp(0))
            {
                if (rotationEnabled)
                {
                    // Check if mouse is over the same 
                    if (mousPos.x <= ((mouseDownPos.x + clickBuffer)) && mousPos.x >= (mouseDownPos.x - clickBuffer) && mousPos.y <= (mouseDownPos.y + clickBuffer) && mousPos.y >= (mouseDownPos.y - clickBuffer))
                    {
                        canRotate = true;
                    }
                    else
                    {
                        canRotate = false;
                    }
                }

                stuckToMouse = false;
                // Grabbing stays off until the return tween completes or the toy is enabled again.
                canGrab = false;
                checkToyOverBox();
            }
        }
    }
}
