/*
 * Runs the sticker scene: five backgrounds placed 2727 units apart along x and scrolled by
 * swiping, plus a sticker bank, a flip button and a trash button. InitScene maps currentSeason to
 * a background index and to the highest index a left swipe may reach. On later visits it places
 * the seasonal and bank containers directly on that background; on the first visit it leaves them
 * at x 0 and slides there once after the black box hides. handleSwipe tweens both containers by
 * the same amount so they stay aligned, and refuses while the bank is open, a sticker is held or a
 * slide is running. Listeners are removed while the delete-all pop-up is up and restored after
 * either answer.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class GameStickers : GameBase 
{
    
    public StickerSeason currentSeason;
    public SwipeDetector swipeDetector;
    public GameObject seasonalContainers;
    public GameObject seasonContainerDefault;
    public StickersBGFall seasonContainerFall;
    public StickersBGWinter seasonContainerWinter;
    public StickersBGSpring seasonContainerSpring;
    public StickersBGSummer seasonContainerSummer;
    public tk2dUIItem flipBtn;
    public tk2dUIItem trashBtn;
    public BankItemsContainer bankItemsContainer;
    public StickersBank stickersBank;
    public BankItemFull bankItemFull;
    public BankItemThumb bankItemThumb;
    /// <summary>
    /// Set by a BankItemFull when pressed and cleared on mouse release; while it is non-null,
    /// further presses and swipes are ignored.
    /// </summary>
    public BankItemFull currentlyGrabbedItem;
    public MouseDirectionFinder MDF;

    
    /// <summary>
    /// Index of the background in view, 0 to 4 in the order default, fall, winter, spring, summer
    /// used by activateCurrentBG; once no slide is pending, container x is -2727 times this value.
    /// </summary>
    public int BGIndex;
    /// <summary>
    /// Highest index a left swipe may reach; taken from currentSeason, so backgrounds after the
    /// current season stay out of reach.
    /// </summary>
    public int maxBGLeftIndex;
    /// <summary>
    /// Extra distance added to the first left slide only, so a first visit moves from x 0 to the
    /// current season in one tween; cleared after any slide completes and on later visits.
    /// </summary>
    public int firstTimeXOffset;

    // ===========================================================
    // 코드 소스
    // ===========================================================

    private void Awake()
    {
        base.Awake();
    }
    
    private void OnEnable()
    {
        base.OnEnable();
    }

    // Use this for initialization
    private void Start()
    {
        PMGameData.CURRENT_SCENE_INDEX = PMGameData.GAME_STICKERS;

        base.Start();

        InitScene();
    }

    public override void InitScene()
    {
        base.InitScene();

        // First-visit start values: BGIndex is one below the season's final index and
        // firstTimeXOffset covers the rest of the gap. Winter example: BGIndex 1, max 2, offset
        // 2727, so the first left swipe targets 0 - (2727 + 2727) = -5454 and ends at BGIndex 2,
        // the same place the direct path below uses.
        switch (currentSeason)
        {
            case StickerSeason.Default:
                BGIndex = 0;
                maxBGLeftIndex = 0;
                firstTimeXOffset = 0;
                break;

            case StickerSeason.Fall:
                BGIndex = 0;
                maxBGLeftIndex = 1;
                firstTimeXOffset = 0;
                break;

            case StickerSeason.Winter:
                BGIndex = 1;
                maxBGLeftIndex = 2;
                firstTimeXOffset = 2727;
                break;

            case StickerSeason.Spring:
                BGIndex = 2;
                maxBGLeftIndex = 3;
                firstTimeXOffset = 5454;
                break;

            case StickerSeason.Summer:
                BGIndex = 3;
                maxBGLeftIndex = 4;
                firstTimeXOffset = 8181;
                break;
        }

        // On a first visit the containers start at x 0 and every background from default up to the
        // current season is enabled, so the single long slide passes over visible scenes; the
        // bank, swipe detection and listeners wait for handleBackgroundTransitionComplete.
        if (PMGameData.FIRST_TIME_GOING_TO_STICKERS == true)
        {
            enableDisableStartingScenes();
            seasonalContainers.transform.localPosition = new Vector3(0, 0, 0);
            bankItemsContainer.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            // Later visits skip the slide: BGIndex is overwritten with the season's own index and
            // both containers jump to -2727 times it, so the bank and swipe input can start at
            // once.
            firstTimeXOffset = 0;

            switch (currentSeason)
            {
                case StickerSeason.Default:
                    BGIndex = 0;
                    seasonalContainers.transform.localPosition = new Vector3(0, 0, 0);
                    bankItemsContainer.transform.localPosition = new Vector3(0, 0, 0);
                    break;

                case StickerSeason.Fall:
                    BGIndex = 1;
                    seasonalContainers.transform.localPosition = new Vector3(-2727, 0, 0);
                    bankItemsContainer.transform.localPosition = new Vector3(-2727, 0, 0);
                    break;

                case StickerSeason.Winter:
                    BGIndex = 2;
                    seasonalContainers.transform.localPosition = new Vector3(-5454, 0, 0);
                    bankItemsContainer.transform.localPosition = new Vector3(-5454, 0, 0);
                    break;

                case StickerSeason.Spring:
                    BGIndex = 3;
                    seasonalContainers.transform.localPosition = new Vector3(-8181, 0, 0);
                    bankItemsContainer.transform.localPosition = new Vector3(-8181, 0, 0);
                    break;

                case StickerSeason.Summer:
                    BGIndex = 4;
                    seasonalContainers.transform.localPosition = new Vector3(-10908, 0, 0);
                    bankItemsContainer.transform.localPosition = new Vector3(-10908, 0, 0);
                    break;
            }
            deactivateAllExceptCurrentBG();

            stickersBank.initBank();

            swipeDetector.canDetectSwipe = true;

            MDF.setFindDirections(true, true, true, true);
        }
        
        blackBox.currentScene = this.gameObject;
        blackBox.hide();
    }

    // black box is hidden
    public override void BlackBoxHideComplete()
    {
        base.BlackBoxHideComplete();

        if (PMGameData.FIRST_TIME_GOING_TO_STICKERS == true)
        {
            // Waits half a second, then starts the one first-visit slide; on this path listeners
            // are added when that slide completes rather than here.
            base.Invoke("delayFirstBGTransition", 0.5f);
        }
        else
        {
            AddListeners();
        }
    }

    private void delayFirstBGTransition()
    {
        this.handleSwipe("left");
    }

    // black box is shown
    public override void BlackBoxShowComplete()
    {
        base.BlackBoxShowComplete();

        LoadNextScene();
    }

    // next scene (animations, loadscreen, etc.) may start loading after this point
    public override void LoadNextScene()
    {
        base.LoadNextScene();
    }

    // ===========================================================
    // inputs
    // ===========================================================
    public override void AddListeners()
    {
        base.AddListeners();

        flipBtn.OnClickUIItem += HandleOnClickUIItem;
        trashBtn.OnClickUIItem += HandleOnClickUIItem;
        stickersBank.addBtnListeners();
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        
        flipBtn.OnClickUIItem -= HandleOnClickUIItem;
        trashBtn.OnClickUIItem -= HandleOnClickUIItem;
        stickersBank.removeBtnListeners();
    }

    public override void HandleOnClickUIItem(tk2dUIItem obj)
    {
        base.HandleOnClickUIItem(obj);

        switch(obj.name)
        {
            case "FlipBtn":
                stickersBank.flipLastItem();
                break;

            case "TrashBtn":
                // Deleting is offered only when the bank container holds at least one full item;
                // input is removed while the pop-up is open and HandlePopUpBtn adds it back.
                if (bankItemsContainer.getNumFullItems() > 0)
                {
                    RemoveListeners();
                    CreatePopUp("pop_up_type_delete_all_stickers");
                }
                
                break;
        }
    }

    public override void CreatePopUp(string popUpType)
    {
        base.CreatePopUp(popUpType);
    }

    public override void DestroyPopUp()
    {
        base.DestroyPopUp();
    }

    public override void HandlePopUpBtn(string btnName)
    {
        // Whatever the answer, the pop-up is removed and listeners are restored; only YesBtn
        // clears the stickers.
        DestroyPopUp();

        switch (btnName)
        {
            case "YesBtn":
                bankItemsContainer.trashAllItems();
                break;
            case "NoBtn":
                break;
        }

        AddListeners();
    }

    public void handleSwipe(string direction)
    {
        // Swipes are ignored while the bank is open or a sticker is being dragged; past these
        // checks canDetectSwipe stays off until the slide finishes or is refused at a bound.
        if (stickersBank.isOpen)
        {
            return;
        }

        if (currentlyGrabbedItem != null)
        {
            return;
        }

        swipeDetector.canDetectSwipe = false;
        
        if (direction == "left")
        {
            // At the left bound nothing moves. For the default season on a first visit BGIndex
            // already equals maxBGLeftIndex (both 0), so the completion handler is called directly
            // to finish the first-visit setup.
            if (BGIndex == maxBGLeftIndex)
            {
                swipeDetector.canDetectSwipe = true;
                if (PMGameData.FIRST_TIME_GOING_TO_STICKERS == true)
                {
                    handleBackgroundTransitionComplete(null);
                }
                return;
            }

            BGIndex++;
            // The target background is enabled before the slide so it is visible while it moves
            // into view; the others are disabled only after completion.
            activateCurrentBG();

            // The target is read from seasonalContainers and applied to both containers through
            // the same parms, which keeps bankItemsContainer at the x that BankItemFull subtracts
            // from the cursor. Fall on a first visit: 0 - (2727 + 0) = -2727.
            Vector3 vec = new Vector3(seasonalContainers.transform.localPosition.x - (2727 + firstTimeXOffset), 0, 0);
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("localPosition", vec);
            parms.OnComplete(handleBackgroundTransitionComplete);
            
            HOTween.To(seasonalContainers.transform, 1.0f, parms);
            HOTween.To(bankItemsContainer.transform, 1.0f, parms);

        }

        if (direction == "right")
        {
            // Index 0 is the right bound; a right swipe moves back one background with no
            // first-visit offset.
            if (BGIndex == 0)
            {
                swipeDetector.canDetectSwipe = true;
                return;
            }

            BGIndex--;

            activateCurrentBG();
            
            Vector3 vec = new Vector3(seasonalContainers.transform.localPosition.x + 2727, 0, 0);
            TweenParms parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseInOutCubic);
            parms.Prop("localPosition", vec);
            parms.OnComplete(handleBackgroundTransitionComplete);

            HOTween.To(seasonalContainers.transform, 1.0f, parms);
            HOTween.To(bankItemsContainer.transform, 1.0f, parms);
        }

    }

    private void handleBackgroundTransitionComplete(TweenEvent e)
    {
        // Clearing the first-visit offset makes every later left slide exactly one 2727 step; then
        // only the current background is left active.
        firstTimeXOffset = 0;
        deactivateAllExceptCurrentBG();

        // The first-visit flag is cleared here, so this one-time setup runs once even if the
        // handler is reached again.
        if (PMGameData.FIRST_TIME_GOING_TO_STICKERS == true)
        {
            PMGameData.FIRST_TIME_GOING_TO_STICKERS = false;
            stickersBank.initBank();
            MDF.setFindDirections(true, true, true, true);
            AddListeners();
        }

        swipeDetector.canDetectSwipe = true;
    }

    /// <summary>
    /// Only turns the target background on; the one being left stays active until
    /// deactivateAllExceptCurrentBG runs after the slide. An index outside 0 to 4 changes nothing.
    /// </summary>
    private void activateCurrentBG()
    {
        switch (BGIndex)
        {
            case 0:
                seasonContainerDefault.gameObject.SetActive(true);
                break;

            case 1:
                seasonContainerFall.gameObject.SetActive(true);
                break;

            case 2:
                seasonContainerWinter.gameObject.SetActive(true);
                break;

            case 3:
                seasonContainerSpring.gameObject.SetActive(true);
                break;

            case 4:
                seasonContainerSummer.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Same index order as activateCurrentBG; an index outside 0 to 4 leaves every background as it
    /// was.
    /// </summary>
    private void deactivateAllExceptCurrentBG()
    {
        switch (BGIndex)
        {
            case 0:
                seasonContainerDefault.gameObject.SetActive(true);
                seasonContainerFall.gameObject.SetActive(false);
                seasonContainerWinter.gameObject.SetActive(false);
                seasonContainerSpring.gameObject.SetActive(false);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case 1:
                seasonContainerDefault.gameObject.SetActive(false);
                seasonContainerFall.gameObject.SetActive(true);
                seasonContainerWinter.gameObject.SetActive(false);
                seasonContainerSpring.gameObject.SetActive(false);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case 2:
                seasonContainerDefault.gameObject.SetActive(false);
                seasonContainerFall.gameObject.SetActive(false);
                seasonContainerWinter.gameObject.SetActive(true);
                seasonContainerSpring.gameObject.SetActive(false);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case 3:
                seasonContainerDefault.gameObject.SetActive(false);
                seasonContainerFall.gameObject.SetActive(false);
                seasonContainerWinter.gameObject.SetActive(false);
                seasonContainerSpring.gameObject.SetActive(true);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case 4:
                seasonContainerDefault.gameObject.SetActive(false);
                seasonContainerFall.gameObject.SetActive(false);
                seasonContainerWinter.gameObject.SetActive(false);
                seasonContainerSpring.gameObject.SetActive(false);
                seasonContainerSummer.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Enables every background from default through currentSeason and disables those after it,
    /// covering exactly the ground the first slide crosses.
    /// </summary>
    private void enableDisableStartingScenes()
    {
        switch (currentSeason)
        {
            case StickerSeason.Default:
                seasonContainerDefault.gameObject.SetActive(true); 
                seasonContainerFall.gameObject.SetActive(false);
                seasonContainerWinter.gameObject.SetActive(false);
                seasonContainerSpring.gameObject.SetActive(false);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case StickerSeason.Fall:
                seasonContainerDefault.gameObject.SetActive(true);
                seasonContainerFall.gameObject.SetActive(true);
                seasonContainerWinter.gameObject.SetActive(false);
                seasonContainerSpring.gameObject.SetActive(false);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case StickerSeason.Winter:
                seasonContainerDefault.gameObject.SetActive(true);
                seasonContainerFall.gameObject.SetActive(true);
                seasonContainerWinter.gameObject.SetActive(true);
                seasonContainerSpring.gameObject.SetActive(false);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case StickerSeason.Spring:
                seasonContainerDefault.gameObject.SetActive(true);
                seasonContainerFall.gameObject.SetActive(true);
                seasonContainerWinter.gameObject.SetActive(true);
                seasonContainerSpring.gameObject.SetActive(true);
                seasonContainerSummer.gameObject.SetActive(false);
                break;

            case StickerSeason.Summer:
                seasonContainerDefault.gameObject.SetActive(true);
                seasonContainerFall.gameObject.SetActive(true);
                seasonContainerWinter.gameObject.SetActive(true);
                seasonContainerSpring.gameObject.SetActive(true);
                seasonContainerSummer.gameObject.SetActive(true);
                break;
        }
    }

    // ===========================================================
    // vo
    // ===========================================================
    public override void LoadGameVO()
    {
        base.LoadGameVO();
    }

    public override void UnloadGameVO()
    {
        base.UnloadGameVO();
    }

    public override void PlayHelpVO()
    {
        base.PlayHelpVO();
    }

    public override void PlayPositiveVO()
    {
        base.PlayPositiveVO();
    }

    public override void PlayNegativeVO()
    {
        base.PlayNegativeVO();
    }

    // ===========================================================
    // white ring  
    //===========================================================
    public override void ResetWhiteRingTimer()
    {
        base.ResetWhiteRingTimer();
    }
    
    public override void WhiteRingTimerComplete()
    {
        base.WhiteRingTimerComplete();
    }

    public override void CreateWhiteRing()
    {
        base.CreateWhiteRing();
    }

    public override void DestroyWhiteRing()
    {
        base.DestroyWhiteRing();
    }

    // ===========================================================
    // pause/resume animations, timers, movings, etc
    //============================================================
    public override void PauseGame()
    {
        base.PauseGame();
    }

    // ===========================================================
    // monodevelop   
    //===========================================================
	// Update is called once per frame
	private void Update () 
    {
        base.Update();
	}
    
    private void LateUpdate()
    {
        base.LateUpdate();
    }
    
    private void OnGUI()
    {
        base.OnGUI();
    }
    
    private void OnDisable()
    {
        base.OnDisable();
    }

    private void OnDestroy()
    {
        base.OnDestroy();
    }
}
