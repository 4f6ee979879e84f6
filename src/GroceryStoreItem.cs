/*
 * Drives one grocery item in three modes picked by DIFFICULTY: in 1 each word must be tapped once,
 * in 2 each tapped letter is compared with ITEM_LETTER, and in 3 the item is dragged.
 * handleTextSelected scores a chosen text item and then asks checkItemComplete whether the round
 * is done. For dragging, a press claims the game's single grabbed-item slot, stops the belt and
 * sticks the item to the touch. On release Update calls checkItemComplete, which drops the item
 * into the bag if it overlaps the bag's trigger, or tweens it back onto the belt.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville;

public class GroceryStoreItem : MonoBehaviour 
{
    public GroceryStoreData currentGroceryStoreData;

    GameGroceryStore gameGroceryStore;
    tk2dUIItem uiItem;
    tk2dSprite sprite;

    public Vector3 leftPos = new Vector3(-5114f, 220f, -1f);
    public Vector3 centerPos = new Vector3(-1604f, 220f, -1f);
    public Vector3 rightPos = new Vector3(1906f, 220f, -1f);

    //for explore, left pos
    public Vector3 exploreLeftPos = new Vector3(-3700f, 220f, -1f);
    public int exploreAboveBagYPos = 80;
    //for explore, rotation while in bag
    public float exploreInBagRotation = 0;
    //for explore, offset set in Inspector
    public Vector3 exploreInBagPosOffset = new Vector3(0f, 0f, 0f);
    //for explore, scale when grabbed from belt
    public float exploreGrabScale = 1;


    Vector3 itemScaleOG = new Vector3(1f, 1f, 1f);

    public GroceryStoreTextItem[] textItemsArray;
    public GroceryStoreTextItem[] letterItemsArray;
    public tk2dSlicedSprite[] letterMaskBoxArray;

    /// <summary>
    /// Start hands both colours to every word and letter item; a text item switches to
    /// textColorActive once it is chosen.
    /// </summary>
    public Color textColorBase;
    public Color textColorActive;

     

    void Start () 
    {
        uiItem = GetComponent<tk2dUIItem>();
        sprite = GetComponent<tk2dSprite>();        
        gameGroceryStore = FindObjectOfType(typeof(GameGroceryStore)) as GameGroceryStore;

        // Recorded before any grab shrinks the item, so scaleUpItem can return it to this size.
        itemScaleOG = this.transform.localScale;

        //set colors in words or letters used to track if they have been selected or not
        for(int i=0; i<textItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = textItemsArray[i];
            ti.setColors(textColorBase, textColorActive);
        }
        for (int i = 0; i < letterItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = letterItemsArray[i];
            ti.setColors(textColorBase, textColorActive);
        }
    }



    /// <summary>
    /// Sets up the item for the round: 1 turns words on and hides letter masks, 2 turns on words,
    /// letters and masks, 3 enables dragging and destroys the word and letter colliders. Other
    /// values do nothing.
    /// </summary>
    public void enableItem()
    {
        switch (currentGroceryStoreData.DIFFICULTY)
        {
            case 1: enableWords(); disableLetterMaskers(); break;
            case 2: enableWords(); enableLetters(); enableLetterMaskers(); break;
            case 3: enableDragging(); disableWords(); disableLetters(); disableLetterMaskers();  break;
            default: break;
        }
    }
    /// <summary>
    /// Destroys each word's BoxCollider2D rather than disabling it; nothing in this class adds one
    /// back.
    /// </summary>
    void disableWords()
    {
        for (int i = 0; i < textItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = textItemsArray[i];

            BoxCollider2D boxCollider2d = ti.gameObject.GetComponent<BoxCollider2D>();
            Destroy(boxCollider2d);
        }  
    }
    void disableLetters()
    {
        for (int i = 0; i < letterItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = letterItemsArray[i];

            BoxCollider2D boxCollider2d = ti.gameObject.GetComponent<BoxCollider2D>();
            Destroy(boxCollider2d);
        }
       
    }
    void disableLetterMaskers()
    {
        for (int i = 0; i < letterMaskBoxArray.Length; i++)
        {
            tk2dSlicedSprite mask = letterMaskBoxArray[i];

            mask.gameObject.SetActive(false); //turn off, will turn back on later when mask is used
        }
    }
    

    void enableWords()
    {
        for (int i = 0; i < textItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = textItemsArray[i];
            ti.enableItem(); //turns on Mesh Render and collider
        }    
    }
    void enableLetters()
    {
        for (int i = 0; i < letterItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = letterItemsArray[i];
            ti.enableItem(); //turns on Mesh Render and collider
        }       
    }
    void enableLetterMaskers()
    {
        for (int i = 0; i < letterMaskBoxArray.Length; i++)
        {
            tk2dSlicedSprite mask = letterMaskBoxArray[i];

            mask.gameObject.SetActive(true); //reactive, masks back
        }       
    }
    void enableDragging()
    {
        addListeners();
    }
    void disableDragging()
    {
        removeListeners();
    }

   
    /// <summary>
    /// Fetches the tk2dUIItem again before subscribing, so this works even before Start has cached
    /// it; removeListeners uses the cached field.
    /// </summary>
    public void addListeners()
    {
        uiItem = this.GetComponent<tk2dUIItem>();
        uiItem.OnDownUIItem += HandleOnDownUIItem;
    }
    public void removeListeners()
    {
        uiItem.OnDownUIItem -= HandleOnDownUIItem;
    }
    /// <summary>
    /// Only one item can be held at a time: the game's currentlyGrabbedItem is checked and claimed
    /// here and freed in Update when the mouse button comes up.
    /// </summary>
    void HandleOnDownUIItem(tk2dUIItem obj)
    {
        //another item is grabbed
        if(gameGroceryStore.currentlyGrabbedItem != null)
        {
            return;
        }
        else
        {
            gameGroceryStore.currentlyGrabbedItem = this;
        }

        gameGroceryStore.ResetInactiveTimer();
        gameGroceryStore.runInactiveTimer = false;

        // Holding an item stops the belt and the inactivity timer; handleItemBackOnBelt or the
        // bag's handleItemInBag start them again.
        gameGroceryStore.belt.changeBeltSpeed(0, 1f);
        
        gameGroceryStore.belt.runBelt = false;

        Vector3 itemWorldPos = this.transform.localPosition;
        Vector3 mousePos = Camera.main.ScreenToWorldPoint( obj.Touch.position );
        // Storing the gap between touch point and item means Update first places the item where it
        // already is, so it does not jump to the finger; scaleDownItem then tweens this gap away.
        mousePosOffset = new Vector3(itemWorldPos.x - mousePos.x, itemWorldPos.y - mousePos.y, -2f);
        stuckToMouse = true;

        scaleDownItem();
        // Unsubscribing stops further presses from re-grabbing while held; scaleUpItemComplete
        // subscribes again.
        disableDragging();
    }
    //scale down item after grabbing
    void scaleDownItem()
    {
        // Shrinks the item to exploreGrabScale over 0.25 s; eggs and green beans turn to 90
        // degrees and bread to -90 so they lie vertical while held.
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localScale", new Vector3(exploreGrabScale, exploreGrabScale, 1f));

        //special cases for going vertical (make longer to show more)
        if(this.name == "fresh_eggs" || this.name == "green_beans")
        {
            parms.Prop("localRotation", Quaternion.Euler(new Vector3(0, 0, 90)));
        }

        if (this.name == "bread")
        {
            parms.Prop("localRotation", Quaternion.Euler(new Vector3(0, 0, -90)));
        }

        HOTween.To(this.transform, .25f, parms);

        //change offset, need camera world position
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(uiItem.Touch.position);        
        // Tweens this component's mousePosOffset field, named by string, toward (-width/2,
        // height/2, -1) of SCREEN_RESOLUTION; with 2048x1536 the target is (-1024, 768, -1), and
        // Update draws the item at the touch point plus that offset.
        parms.Prop("mousePosOffset", new Vector3(-(PMGameData.SCREEN_RESOLUTION.x/2f), PMGameData.SCREEN_RESOLUTION.y/2f, -1f));
        HOTween.To(this, .25f, parms);
    }
    //scale up item after droping
    void scaleUpItem()
    {        
        // Restores the scale recorded in Start and, for the three rotated items, zero rotation
        // over 0.25 s; dragging returns only when this tween ends, so the item cannot be grabbed
        // mid-animation.
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localScale", itemScaleOG);
        if (this.name == "fresh_eggs" || this.name == "green_beans" || this.name == "bread")
        {
            parms.Prop("localRotation", Quaternion.Euler(new Vector3(0,0,0)));
        }

        parms.OnComplete(scaleUpItemComplete, new object[0]);
        HOTween.To(this.transform, .25f, parms);
    }
    void scaleUpItemComplete(TweenEvent e)
    {
        enableDragging();
    }






    /// <summary>
    /// Turns off every word and letter and removes the drag listener; checkItemComplete calls it
    /// once all text is selected.
    /// </summary>
    public void disableItems()
    {
        for (int i = 0; i < textItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = textItemsArray[i];
            ti.disableItem();
        }
        for (int i = 0; i < letterItemsArray.Length; i++)
        {
            GroceryStoreTextItem ti = letterItemsArray[i];
            ti.disableItem();
        }
        disableDragging(); 
    }

    /// <summary>
    /// In DIFFICULTY 1 a first tap locks the word, colours it, raises the register count and game
    /// counter and speaks the register count, while a repeat tap is marked wrong. DIFFICULTY 2
    /// accepts only a text item whose GameObject name equals ITEM_LETTER and speaks the game
    /// counter instead.
    /// </summary>
    public void handleTextSelected(GroceryStoreTextItem ti)
    {
        gameGroceryStore.ResetInactiveTimer();

        //not the intro, this is when a text is selected. stops intro vo
        gameGroceryStore.ignoreIntroStartVO = true;

        switch (currentGroceryStoreData.DIFFICULTY)
        {
            case 1:
                //already selected, play negative and hurry up
                if (ti.hasBeenSelected)
                {
                    gameGroceryStore.PlayNegativeVO();
                    gameGroceryStore.userAnsweredWrong = true;
                }
                //has not been selected, mark as clicked and activate, then play the number vo
                else
                {
                    ti.disableItem(); //turns off collider so you cant click after
                    ti.hasBeenSelected = true; //bool to see if item has been pulled already
                    ti.currentColor = textColorActive; //change color from base to active color
                    ti.shakeItem();
                    gameGroceryStore.register.currentCount++; //handled in register (separated because of localized text sizes)
                    gameGroceryStore.gameCounter.addCount(1);
                    gameGroceryStore.PlayNumberVO(gameGroceryStore.register.currentCount);
                }      
                break;
            case 2:
                //correct letter, play good vo
                if (ti.name == currentGroceryStoreData.ITEM_LETTER)
                {
                    ti.disableItem(); //turns off collider so you cant click after
                    ti.hasBeenSelected = true; //bool to see if item has been pulled already
                    ti.currentColor = textColorActive; //change color from base to active color
                    ti.shakeItem();
                    gameGroceryStore.gameCounter.addCount(1);
                    gameGroceryStore.PlayNumberVO(gameGroceryStore.gameCounter.currentCount);
                }
                //wrong letter, play negative vo, 
                else
                {
                    gameGroceryStore.PlayNegativeVO();
                    gameGroceryStore.userAnsweredWrong = true;
                }
                break;
            default:
                break;
        }

        checkItemComplete();        
    }

    /// <summary>
    /// In DIFFICULTY 1 and 2 it scans words or letters for any not yet selected; with an empty
    /// array allSelected stays true and the round completes at once. In 3 it decides where a
    /// released item goes.
    /// </summary>
    public void checkItemComplete()
    {
        bool allSelected = true;

        switch (currentGroceryStoreData.DIFFICULTY)
        {
            case 1:
                for (int i = 0; i < textItemsArray.Length; i++)
                {
                    GroceryStoreTextItem ti = textItemsArray[i];
                    if(!ti.hasBeenSelected)
                    {
                        allSelected = false;
                    }
                }
                if(allSelected)
                {
                    disableItems();
                    gameGroceryStore.roundCompleted();
                }
                break;
            case 2:
                for (int i = 0; i < letterItemsArray.Length; i++)
                {
                    GroceryStoreTextItem ti = letterItemsArray[i];
                    if (!ti.hasBeenSelected)
                    {
                        allSelected = false;
                    }
                }
                if (allSelected)
                {
                    disableItems();
                    gameGroceryStore.roundCompleted();
                }
                break;
            case 3:
                // Bag overlap is tracked by OnTriggerStay2D and OnTriggerExit2D; a drop into the
                // bag first removes the item from the belt's exploreItemList.
                if(isTouchingGroceryBag)
                {
                    gameGroceryStore.ignoreIntroStartVO = true;
                    gameGroceryStore.belt.exploreItemList.Remove(this);
                    gameGroceryStore.groceryBag.dropItemInGroceryBag(this);
                    gameGroceryStore.ResetInactiveTimer();
                }
                else
                {
                    dropItemOnBelt();
                }
                break;
            default:
                break;
        }
            
    }

    /// <summary>
    /// Added to the touch's world point each frame while stuckToMouse; set on grab, then tweened by
    /// name in scaleDownItem.
    /// </summary>
    public Vector3 mousePosOffset = new Vector3(0, 0, 0);
    public bool stuckToMouse = false;    

    //-------EXPLORE METHODS
    public bool isTouchingGroceryBag = false;
    public bool isTouchingItem = false;

    /// <summary>
    /// A collider named GroceryBag marks bag overlap. Any other collider marks item contact only
    /// once x reaches exploreLeftPos.x plus the belt speed; with beltSpeed 5 that is x at or below
    /// -3695.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider) 
    {
        string objName = collider.name;

        if (collider.name == "GroceryBag")
        {
            isTouchingGroceryBag = true;
        }
        else
        {
            if (this.transform.localPosition.x <= (exploreLeftPos.x + gameGroceryStore.belt.beltSpeed))
            {
                isTouchingItem = true;
            }
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
         // Leaving any collider clears item contact, but only leaving GroceryBag clears bag
         // overlap.
         isTouchingItem = false;
        string objName = collider.name;

        if (objName == "GroceryBag")
        {
            isTouchingGroceryBag = false;
        }
    }

    /// <summary>
    /// Returns the item to normal size and tweens it to belt height 220 at its current x, with z 3
    /// below the belt's highest item z index; the belt and inactivity timer restart when it lands.
    /// </summary>
    void dropItemOnBelt()
    {
        scaleUpItem();
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", new Vector3(this.transform.localPosition.x, 220f, gameGroceryStore.register.belt.getHighestItemZIndex() - 3f ));
        parms.OnComplete(handleItemBackOnBelt, new object[0]);
        HOTween.To(this.transform, .5f, parms);
    }

    void handleItemBackOnBelt(TweenEvent e)
    {
        gameGroceryStore.belt.changeBeltSpeed(1, 1f);
        gameGroceryStore.belt.runBelt = true;
        gameGroceryStore.ResetInactiveTimer();
        gameGroceryStore.runInactiveTimer = true;
    }

    //update
    void Update()
    {
        // Follows the touch each frame with the item's own z; release is read from mouse button 0,
        // after which the grab slot is freed and checkItemComplete routes the item.
        if (stuckToMouse)
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(uiItem.Touch.position);
            this.transform.localPosition = new Vector3(mousePos.x + mousePosOffset.x, mousePos.y + mousePosOffset.y, this.transform.localPosition.z);
            if (Input.GetMouseButtonUp(0))
            {
                stuckToMouse = false;
                gameGroceryStore.currentlyGrabbedItem = null;

                checkItemComplete();
            }
        }
    }
}
