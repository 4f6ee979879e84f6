/*
 * Slides a table and a three-piece grocery bag on and off screen with HOTween, packs dropped items
 * into numbered slots inside the bag, and tallies each packed item. An item is tweened above its
 * slot, then down into it, and only then counted, which advances the game counter and register
 * count and restarts the belt according to DIFFICULTY. Clicking the bag, or a register count of
 * twenty, removes the click listener, speeds the belt and slides the bag away. bagIsShowing
 * follows the back piece's tweens, and Update compares it with waitingOnBag to report when the bag
 * has gone.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville;

public class GroceryStoreGroceryBag : MonoBehaviour 
{
    public GroceryStoreData currentGroceryStoreData;
    public GameGroceryStore gameGroceryStore;
    public GroceryStoreRegister register;
    public GroceryStoreBelt belt;
    public tk2dUIItem groceryBagBtn;
    public tk2dSprite bagFront;
    public GameObject bagContainer;
    public tk2dSprite bagBack;
    public tk2dSprite table;
    public bool waitingOnBag = false;

    /// <summary>
    /// Keeps showGroceryBag from sliding the table in when it is already out; positionItemsHide
    /// clears it, while hideGroceryBag moves only the bag and leaves this alone.
    /// </summary>
    public bool tableIsShowing = false;
    /// <summary>
    /// Becomes true only when the back piece finishes its show tween and false only when it
    /// finishes its hide tween, not when either tween starts.
    /// </summary>
    public bool bagIsShowing = false;

    /// <summary>
    /// Index of the next free slot in getItemInBagPosition; it rises only after an item has landed,
    /// and reset zeroes it for DIFFICULTY 3.
    /// </summary>
    public int numItemsInBag = 0;

    //default positions
    Vector3 bagFrontHidePos = new Vector3(1806f, 74f, -3f);
    /// <summary>
    /// Each bag piece's show position is 1076 units left of its hide position on x, and each remove
    /// position equals its hide position, so hideGroceryBag returns pieces to where
    /// positionItemsHide snaps them.
    /// </summary>
    Vector3 bagFrontShowPos = new Vector3(730f, 74f, -3f);
    Vector3 bagFrontRemovePos = new Vector3(1806f, 74f, -3f);

    Vector3 bagContainerHidePos = new Vector3(1821f, 418f, 999f);
    Vector3 bagContainerShowPos = new Vector3(745f, 418f, 999f);
    Vector3 bagContainerRemovePos = new Vector3(1821f, 418f, 999f);

    Vector3 bagBackHidePos = new Vector3(1807f, 185f, 1000f);
    Vector3 bagBackShowPos = new Vector3(731f, 185f, 1000f);
    Vector3 bagBackRemovePos = new Vector3(1807f, 185f, 1000f);

    Vector3 tableHidePos = new Vector3(2698f, 0f, 3f);
    Vector3 tableShowPos = new Vector3(1363f, 0f, 3f);
    Vector3 tableRemovePos = new Vector3(2698f, 0f, 3f);




    void Start () 
    {
        gameGroceryStore = FindObjectOfType(typeof(GameGroceryStore)) as GameGroceryStore;
    }



    public void reset()
    {
        // Only DIFFICULTY 3 clears packed items, and it destroys every GroceryStoreItem in the
        // scene, not just those under bagContainer, before restarting the slot index at zero.
        if(currentGroceryStoreData.DIFFICULTY == 3)
        {
            //destroy all grocery items
            GroceryStoreItem[] itemsArr = FindObjectsOfType(typeof(GroceryStoreItem)) as GroceryStoreItem[];
            foreach (GroceryStoreItem i in itemsArr)
            {   
                Destroy(i.gameObject);
            }

            numItemsInBag = 0;
        }
    }


    /// <summary>
    /// Snaps all four pieces to their hide positions without tweening and activates this object, so
    /// the next showGroceryBag slides the table in from off screen.
    /// </summary>
    public void positionItemsHide()
    {
        tableIsShowing = false;
        //hide bag and table in default positions
        bagFront.transform.localPosition = bagFrontHidePos;
        bagContainer.transform.localPosition = bagContainerHidePos;
        bagBack.transform.localPosition = bagBackHidePos;
        table.transform.localPosition = tableHidePos;
        this.gameObject.SetActive(true);
    }


    public void addListeners()
    {
        // Each add must be matched by one remove, since subscribing twice would make a single
        // click call clickedGroceryBag twice.
        groceryBagBtn.OnClickUIItem += HandleOnClickUIItem;
    }
    public void removeListeners()
    {
        groceryBagBtn.OnClickUIItem -= HandleOnClickUIItem;
    }

   
    void HandleOnClickUIItem(tk2dUIItem obj)
    {
        clickedGroceryBag();
    }
    /// <summary>
    /// Does nothing while the game counter is zero or below, so an empty bag cannot be sent away.
    /// Otherwise it stops the inactivity timer, disables belt items, sets the belt clearing at
    /// speed 2 and slides the bag off.
    /// </summary>
    public void clickedGroceryBag()
    {
        if (gameGroceryStore.gameCounter.currentCount <= 0)
        {
            return;
        }

        SoundManager.PlaySceneSound("register", gameGroceryStore.GetCurrentSoundManagerID(), true, false, 0f);

        removeListeners();

        gameGroceryStore.ignoreIntroStartVO = true;
        gameGroceryStore.runInactiveTimer = false;
        gameGroceryStore.ResetInactiveTimer();

        gameGroceryStore.belt.disableAllItems();
        gameGroceryStore.belt.clearingItems = true;
        gameGroceryStore.belt.changeBeltSpeed(2, 1f);

        hideGroceryBag();
    }


    



    /// <summary>
    /// Subscribes the click listener, then tweens the table in over 0.5 s if it is not already out,
    /// and the front, container and back pieces to their show positions over 0.5 s each with
    /// ease-out. Only the back piece's tween carries the callback that sets bagIsShowing.
    /// </summary>
    public void showGroceryBag()
    {
        addListeners();

        float durationFrontShow = .5f;
        float durationBackShow = .5f;



        TweenParms parms = new TweenParms();
        //SHOW TABLE
        if(!tableIsShowing)
        {
            parms = new TweenParms();
            parms.AutoKill(true);
            parms.Ease(EaseType.EaseOutQuad);
            parms.Prop("localPosition", tableShowPos);
            HOTween.To(table.transform, durationFrontShow, parms);
            tableIsShowing = true;
        }

        //SHOW BAG - Front
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", bagFrontShowPos);
        if (!tableIsShowing)
        {
            parms.Delay(durationFrontShow);
        }
        HOTween.To(bagFront.transform, durationBackShow, parms);   

        //SHOW BAG - ITEM CONTAINER
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", bagContainerShowPos);
        if (!tableIsShowing)
        {
            parms.Delay(durationFrontShow);
        }
        HOTween.To(bagContainer.transform, durationBackShow, parms);

        //SHOW BAG - Back
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", bagBackShowPos);
        if (!tableIsShowing)
        {
            parms.Delay(durationFrontShow);
        }
        parms.OnComplete(handleGroceryBagShowing, new object[0]);
        HOTween.To(bagBack.transform, durationBackShow, parms);   
    }
    void handleGroceryBagShowing(TweenEvent e)
    {
        bagIsShowing = true;
    }
    


    /// <summary>
    /// Gives a position local to bagContainer for slot numItemsInBag: slots 0-6 run along y -190
    /// from x -180 in steps of 70, slot 7 sits at x -260 on that row, and slots 8-13 run along y
    /// -330 from x -190. Each slot is 3 lower in z than the one before. Any other count keeps (0,
    /// -650, -42).
    /// </summary>
    public Vector3 getItemInBagPosition(string itemName)
    {
        Vector3 position = new Vector3(0, -650, -42);
        switch (numItemsInBag)
        {
            case 0:  position = new Vector3(-180f, -190f, 0f); break;
            case 1:  position = new Vector3(-110f, -190f, -3f); break;
            case 2:  position = new Vector3(-40f, -190f, -6f); break;
            case 3:  position = new Vector3(30f, -190f, -9f); break;
            case 4:  position = new Vector3(100f, -190f, -12f); break;
            case 5:  position = new Vector3(170f, -190f, -15f); break;
            case 6:  position = new Vector3(240f, -190f, -18f); break;
            case 7:  position = new Vector3(-260f, -190f, -21f); break;
            case 8:  position = new Vector3(-190f, -330f, -24f); break;
            case 9:  position = new Vector3(-120f, -330f, -27f); break;
            case 10: position = new Vector3(-50f, -330f, -30f); break;
            case 11: position = new Vector3(20f, -330f, -33f); break;
            case 12: position = new Vector3(90f, -330f, -36f); break;
            case 13: position = new Vector3(160f, -330f, -39f); break;
            default: 
                break;
        }

        //special cases for items

        if (itemName == "fresh_eggs")
        {
            // Three item names shift off their slot; for example slot 2 with bread gives (-40 -
            // 103, -190 + 222, -6) = (-143, 32, -6). The match is on the GameObject name, so a
            // renamed object gets no offset.
            position = new Vector3(position.x + 118f, position.y + 215f, position.z);
        }

        if (itemName == "bread")
        {
            position = new Vector3(position.x - 103f, position.y + 222f, position.z);
        }

        if (itemName == "green_beans")
        {
            position = new Vector3(position.x + 125f, position.y + 215f, position.z);
        }

        return position;
    }

    
    /// <summary>
    /// Reparents the item to bagContainer so slot positions are local to the bag, then tweens it
    /// over 0.5 s to its slot's x at height 150 with its current z. Listeners stay off until
    /// handleItemInBag, so the bag cannot be sent away mid-drop.
    /// </summary>
    public void dropItemInGroceryBag(GroceryStoreItem item)
    {
        removeListeners();
        item.transform.parent = bagContainer.transform;

        Vector3 itemPos = getItemInBagPosition(item.name);
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", new Vector3(itemPos.x, 150f, item.transform.localPosition.z));
        parms.OnComplete(handleItemAboveBag, item);
        HOTween.To(item.transform, .5f, parms);
    }

    /// <summary>
    /// Sets the item's z to its slot's z before the fall so it already has its final depth while
    /// moving down. numItemsInBag is unchanged since dropItemInGroceryBag, so both calls here give
    /// the same slot.
    /// </summary>
    void handleItemAboveBag(TweenEvent e)
    {
        GroceryStoreItem item = e.parms[0] as GroceryStoreItem;

        item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, getItemInBagPosition(item.name).z);

        //drop into bag
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", getItemInBagPosition(item.name));
        parms.OnComplete(handleItemInBag, item);
        HOTween.To(item.transform, .5f, parms);
    }

    /// <summary>
    /// Removes the item's PolygonCollider2D so it no longer takes part in collisions, then advances
    /// the slot index, the game counter and the register count.
    /// </summary>
    void handleItemInBag(TweenEvent e)
    {
        GroceryStoreItem item = e.parms[0] as GroceryStoreItem;

        PolygonCollider2D collider2D = item.GetComponent<PolygonCollider2D>();
        Destroy(collider2D);

        numItemsInBag++;

        gameGroceryStore.gameCounter.addCount(1);
        gameGroceryStore.register.currentCount++;

        // Counts 1-19 just speak their number; at exactly 20 the number plays and
        // clickedGroceryBag sends the bag away, which leaves listeners off. Counts above 20 speak
        // nothing.
        if (gameGroceryStore.register.currentCount <= 20)
        {
            if (gameGroceryStore.register.currentCount < 20)
            {
                gameGroceryStore.PlayNumberVO(gameGroceryStore.register.currentCount);
            }           
            
            //play number 20 vo and close out register
            if(gameGroceryStore.register.currentCount == 20)
            {
                gameGroceryStore.PlayNumberVO(gameGroceryStore.register.currentCount);
                clickedGroceryBag();
            }

            
        }

        // Listeners come back unless the bag has just started closing at twenty.
        if (gameGroceryStore.register.currentCount != 20)
        {
            addListeners();
        }


        //keep playing, take another item, ignore first time in easy and hard round
        if(currentGroceryStoreData.DIFFICULTY == 1 || currentGroceryStoreData.DIFFICULTY == 2)
        {
            //start belt again with speed reset to 1
            gameGroceryStore.belt.changeBeltSpeed(2, 1f);
            gameGroceryStore.belt.clearingItems = true;
        }


        
        // DIFFICULTY 3 restarts the inactivity timer and runs the belt at speed 1, whereas the
        // block above sets speed 2 and the clearing flag for DIFFICULTY 1 and 2.
        if (currentGroceryStoreData.DIFFICULTY == 3)
        {            
            gameGroceryStore.runInactiveTimer = true;
            //start belt again with speed reset to 1
            gameGroceryStore.belt.changeBeltSpeed(1, 1f);
            gameGroceryStore.belt.runBelt = true;
        }
    }


   


    /// <summary>
    /// Slides the front, container and back pieces to their remove positions over 0.6 s each with
    /// ease-out and leaves the table in place; bagIsShowing turns false when the back piece
    /// arrives.
    /// </summary>
    void hideGroceryBag()
    {
        removeListeners();

        float durationFrontHide = .6f;
        float durationBackHide = .6f;

        //HIDE BAG - Front
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", bagFrontRemovePos);
        HOTween.To(bagFront.transform, durationFrontHide, parms);

        //HIDE BAG - ITEM CONTAINER
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", bagContainerRemovePos);
        HOTween.To(bagContainer.transform, durationFrontHide, parms);    

        //HIDE BAG - Back
        parms = new TweenParms();
        parms.AutoKill(true);
        parms.Ease(EaseType.EaseOutQuad);
        parms.Prop("localPosition", bagBackRemovePos);
        parms.OnComplete(handleGroceryBagRemoved, new object[0]);
        HOTween.To(bagBack.transform, durationBackHide, parms);  
    }
    void handleGroceryBagRemoved(TweenEvent e)
    {
        bagIsShowing = false;
    }






    //runs while game runs
    void Update()
    {
        //checks after grocery bag is showing every frame if bag has finished being built and is showing
        if (waitingOnBag && !bagIsShowing)
        {
            // Clearing the flag first makes this run once per setting of waitingOnBag, and only
            // after the hide tween has finished; the new belt piece count is zeroed before the
            // game checks for the last item.
            waitingOnBag = false;
            gameGroceryStore.belt.numNewBeltPieces = 0;
            gameGroceryStore.checkIfLastItemInEasyHardRounds();
        }
    }
}
