/*
 * Drives one full-size sticker that can be dragged around the sticker scene. initFull builds its
 * tk2d sprite from a texture, records the sprite's size and links it to the scene's GameStickers
 * and StickersBank; Start then sizes the 2D box collider from that size. Pressing the item claims
 * the single grab slot on GameStickers, tells the bank about it and stores the cursor offset. Each
 * Update then follows the cursor, keeps the item inside the screen area of the current background,
 * checks whether it overlaps the trash button, and ends the drag on left mouse release. The flip
 * flag is applied through the x scale.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BankItemFull : MonoBehaviour
{
    public GameStickers gameStickers;
    public StickersBank stickersBank;
    public tk2dUIItem uiItem;

    public int stickerSeasonIndex;

    public int ID;
    public string spriteName;
    private tk2dSprite sprite;
    public bool isFlipped;
    public bool stuckToMouse;
    public bool isTouchingTrash;

    public float spriteWidth;
    public float spriteHeight;

    /// <summary>
    /// Gap between the item's position and the cursor at grab time, added back each frame so the
    /// point where the item was pressed stays under the cursor instead of its center snapping to
    /// it.
    /// </summary>
    Vector3 mousePosOffset;

    /// <summary>
    /// Textures whose name equals one of these strings get a random starting rotation in initFull;
    /// the match is on texture.name, exact and case-sensitive.
    /// </summary>
    string[] itemsWithRotation = new string[3] { "1_sticker_item_009", "1_sticker_item_010", "1_sticker_item_011" };

    public void initFull(int id, Texture texture)
    {
        // The first GameStickers and StickersBank found in the scene are used; the season index is
        // read once here.
        gameStickers = FindObjectOfType(typeof(GameStickers)) as GameStickers;
        stickerSeasonIndex = gameStickers.BGIndex;

        stickersBank = FindObjectOfType(typeof(StickersBank)) as StickersBank;
        ID = id;
        tk2dSpriteFromTexture spriteTex = GetComponent<tk2dSpriteFromTexture>();
        spriteTex.texture = texture;
        spriteTex.anchor = tk2dBaseSprite.Anchor.MiddleCenter;
        spriteTex.spriteCollectionSize.pixelsPerMeter = 1;
        // ForceBuild rebuilds the sprite right away so the renderer bounds read below already
        // reflect the new texture; these sizes later set the collider and the screen clamp.
        spriteTex.ForceBuild();

        spriteWidth = spriteTex.GetComponent<Renderer>().bounds.size.x;
        spriteHeight = spriteTex.GetComponent<Renderer>().bounds.size.y;

        //determine if item gets rotated randomly

        for (int a = 0; a < itemsWithRotation.Length; a++)
        {
            string imageName = itemsWithRotation[a];
            if (texture.name == imageName)
            {
                // Random.Range with integers excludes the upper bound, so the angle is a whole
                // number from 0 to 359 degrees.
                transform.localRotation = Quaternion.Euler(new Vector3(0, 0, UnityEngine.Random.Range(0, 360)));
            }
        }
    }

    void Start()
    {
        BoxCollider2D bc = GetComponent<BoxCollider2D>();
        // spriteWidth and spriteHeight are set in initFull, so initFull has to run before this
        // Start; otherwise the box keeps a zero size.
        bc.size = new Vector2(spriteWidth, spriteHeight);

        uiItem = GetComponent<tk2dUIItem>();
    }

    public void addBtnListeners()
    {
        tk2dUIItem uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnDownUIItem += HandleOnDownUIItem;
    }

    public void removeBtnListeners()
    {
        tk2dUIItem uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnDownUIItem -= HandleOnDownUIItem;
    }

    private void HandleOnDownUIItem(tk2dUIItem obj)
    {
        // Only one item can be dragged at a time: the first pressed item claims
        // currentlyGrabbedItem, and later presses return here until Update clears it on mouse
        // release.
        if (gameStickers.currentlyGrabbedItem == null)
        {
            gameStickers.currentlyGrabbedItem = this;
        }
        else
        {
            return;
        }

        SoundManager.PlaySceneSound("click", "Shared", true, false, 0);
        stickersBank.handleGrabbedNewItem(this);
        stuckToMouse = true;

        //reset the mouse offset
        Vector3 itemPos = transform.localPosition;
        Vector3 unityMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Subtracting the bank container's x shift puts the cursor in the same horizontal frame as
        // this item's localPosition while the backgrounds are scrolled; Update repeats the same
        // step so the stored offset stays consistent.
        Vector3 adjustedMousePos = new Vector3(unityMouse.x - gameStickers.bankItemsContainer.transform.localPosition.x, unityMouse.y, unityMouse.z);

        mousePosOffset = new Vector3(itemPos.x - adjustedMousePos.x, itemPos.y - adjustedMousePos.y, -2);
    }

    void Update()
    {
        // Scale is written only when it differs, and any other scale is replaced by exactly plus
        // or minus one on x and one on y and z.
        if (isFlipped == true)
        {
            if (transform.localScale.x != -1)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
        else
        {
            if (transform.localScale.x != 1)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }

        if (stuckToMouse == true)
        {
            // Backgrounds sit 2727 units apart, so this is the x of the current background's
            // center in container space; for BGIndex 2 it is 5454.
            float xScaledOffset = gameStickers.BGIndex * 2727;

            Vector3 unityMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Vector3 adjustedMousePos = new Vector3(unityMouse.x - gameStickers.bankItemsContainer.transform.localPosition.x, unityMouse.y, unityMouse.z); 
       
            // The overlap test uses the cursor shifted back by the background offset and a radius
            // of 100; any collider named TrashBtn in that circle sets isTouchingTrash for this
            // frame, and it is false otherwise.
            Collider2D[] coll2DArr = Physics2D.OverlapCircleAll(new Vector2(adjustedMousePos.x - xScaledOffset, adjustedMousePos.y), 100);

            isTouchingTrash = false;
            foreach(Collider2D c2d in coll2DArr)
            {
                if (c2d.gameObject.name == "TrashBtn")
                {
                    isTouchingTrash = true;
                    break;
                }
                else
                {
                    isTouchingTrash = false;
                }
            }

            //apply the offset that the player clicked on
            Vector3 newPos = new Vector3(adjustedMousePos.x + mousePosOffset.x, adjustedMousePos.y + mousePosOffset.y, transform.localPosition.z);

            //contrain it to screen
            float posOutOfBoundX = newPos.x;
            float posOutOfBoundY = newPos.y;

            // Keeps the whole sprite inside the screen around the current background: with BGIndex
            // 2, screen width W and sprite width 100, an x below 5454 - W/2 + 50 is pulled back to
            // exactly that value.
            if (newPos.x - spriteWidth * 0.5f <= -(PMGameData.SCREEN_RESOLUTION.x * 0.5f) + xScaledOffset)
            {
                posOutOfBoundX = -(PMGameData.SCREEN_RESOLUTION.x * 0.5f - xScaledOffset) + (spriteWidth * 0.5f);
            }
            if (newPos.x + spriteWidth * 0.5f >= (PMGameData.SCREEN_RESOLUTION.x * 0.5f) + xScaledOffset)
            {
                posOutOfBoundX = (PMGameData.SCREEN_RESOLUTION.x * 0.5f) + xScaledOffset - (spriteWidth * 0.5f);
            }
            if (newPos.y - spriteHeight * 0.5f <= -(PMGameData.SCREEN_RESOLUTION.y * 0.5f))
            {
                posOutOfBoundY = -(PMGameData.SCREEN_RESOLUTION.y * 0.5f) + (spriteHeight * 0.5f);
            }
            if (newPos.y + spriteHeight * 0.5f >= PMGameData.SCREEN_RESOLUTION.y * 0.5f)
            {
                posOutOfBoundY = (PMGameData.SCREEN_RESOLUTION.y * 0.5f) - (spriteHeight * 0.5f);
            }

            newPos = new Vector3(posOutOfBoundX, posOutOfBoundY, newPos.z);
            // end contrain

            transform.localPosition = newPos;

            // Releasing the left button ends the drag and frees currentlyGrabbedItem, which also
            // lets handleSwipe in GameStickers move the backgrounds again.
            if (Input.GetMouseButtonUp(0))
            {
                gameStickers.currentlyGrabbedItem = null;
                this.gameObject.layer = 9;
                stuckToMouse = false;
            }
        }
    }
}
