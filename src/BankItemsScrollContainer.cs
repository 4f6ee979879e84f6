/*
 * Shows one page of sticker thumbnails from the Stickers/Manifest JSON and turns pointer gestures
 * into paging or into pulling a sticker out. Paging can come from the buttons, the A/D keys or a
 * horizontal swipe of 50 pixels. It destroys the current thumbs through cleanBankItems and builds
 * the next page with populateBankItems, placed one screen width to the side, and OrganizeItems
 * then eases the thumbs into place each frame. A press on a thumb stores its ID and a copy of its
 * texture. If MouseDirectionFinder then reports an upward drag, StickersBank.spawnFullItem creates
 * the full sticker, and the gesture counts as holding until release.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class BankItemsScrollContainer : MonoBehaviour
{
	public bool canGrabBankItem = true;
	public int currentThumbID = -1;
	public tk2dUIItem LeftBtn;
	public tk2dUIItem RightBtn;
	
	public StickersBank stickersBank;

	public MouseDirectionFinder mouseDirectionFinder;
	
	public BankItemFull bankItemFull;
	public BankItemThumb bankItemThumb;
	List<BankItemThumb> thumbContainer = new List<BankItemThumb>();
	private float offsetPosX;
	
	public bool canScroll = true;
	
	private BankItemThumb[] thumbsArray;

	private float containerWidth;

	float velocityDamper = 0.9f;
	public float lastMouseXPos;
	public float currentVelocity;
	public float throwVelocity;

	public bool mousedDownOnItem;

	public Texture currentThumbTexture;

	int itemsPerPage = 8;

	public bool isHoldingItem;

	bool didSpawn;

	Vector2 mousePos;

	int currentPage;

	JSONNode json;

	// Use this for initialization
	void Awake () 
	{
		mouseDirectionFinder = GetComponent<MouseDirectionFinder>();
		// Page size is the number of 250-wide slots that fit across the screen, minus two; e.g. a
		// width of 2048 gives 8 - 2 = 6.
		itemsPerPage = (Mathf.FloorToInt(PMGameData.SCREEN_RESOLUTION.x / 250f)) -2;
		RightBtn.OnClick += GoRight;
		LeftBtn.OnClick += GoLeft;
		TextAsset stickerManifest = Resources.Load<TextAsset>("Stickers/Manifest");
		json = JSON.Parse (stickerManifest.text);
	}
	

	void cleanBankItems()
	{
		foreach (BankItemThumb thumb in thumbContainer)
		{
			thumb.cleanThumb();
		}

		// A fresh list replaces the old one; each cleaned thumb has already destroyed its own
		// GameObject.
		thumbContainer = new List<BankItemThumb>();
	}

	public void populateBankItems(int direction = 0)
	{
		float thumbOffset = 75;
		float posX = 0;
		float spriteWidth = 0;
		JSONArray allStickers = json ["Stickers"].AsArray;
		int old_i = 0;
		// pageEnd caps the last page at the manifest length, so thumbsArray is sized to the real
		// count; e.g. 20 stickers at 6 per page make page 3 hold entries 18 and 19.
		int pageEnd = Mathf.Min((currentPage+1) * itemsPerPage, allStickers.Count);
		thumbsArray = new BankItemThumb[pageEnd - currentPage * itemsPerPage];

		
		// Page p shows manifest entries p*itemsPerPage up to but not including (p+1)*itemsPerPage or the manifest end.
		for(int i = currentPage * (itemsPerPage); i<pageEnd; i++)
		{
			BankItemThumb newthumb = Instantiate(bankItemThumb) as BankItemThumb;
			newthumb.name = allStickers[i];
			thumbsArray[old_i] = newthumb;
			// ID is the index within the page, not within the manifest.
			newthumb.ID = old_i;
			newthumb.textureName = allStickers [i].Value;
			newthumb.initThumb();
			old_i++;
			thumbContainer.Add(newthumb);
			
			newthumb.transform.parent = transform;
			
			// Each thumb is centred half its width past the running edge plus the 75 gap;
			// direction shifts the whole page one screen width right (+1) or left (-1) so
			// OrganizeItems can slide it in.
			float firstPosX = posX + (newthumb.spriteWidth/2) + thumbOffset;
			spriteWidth = newthumb.spriteWidth;
			posX += (spriteWidth + thumbOffset);
			 
			newthumb.transform.localPosition = new Vector3(firstPosX + (PMGameData.SCREEN_RESOLUTION.x)*direction,0,-1);
		}

		addBtnListeners();
		
		containerWidth = posX + thumbOffset;
		
		offsetPosX = -(PMGameData.SCREEN_RESOLUTION.x/2) ;
		transform.localPosition = new Vector3(offsetPosX,-200,0);
	}

	/// <summary>
	/// Runs every frame: lays thumbs out in a row from x 0, moves each a Time.deltaTime*5 fraction
	/// of the way toward its slot, and recentres the container from the summed rendered widths.
	/// </summary>
	void OrganizeItems()
	{
		float thumbOffset = 75;
		float posX = 0;
		float spriteWidth = 0;
		float totalWidths = 0;
		
		for(int i = 0; i< thumbContainer.Count; i++)
		{

			BankItemThumb lastThumb = thumbContainer[i];

			lastThumb.transform.parent = transform;
			
			if(i != 0)
			{
				// The centre-to-centre step is half of each neighbour's width plus the gap; e.g.
				// widths 200 and 100 put the second thumb 225 to the right of the first.
				posX += (thumbContainer[i-1].spriteWidth/2) + (lastThumb.spriteWidth/2) + thumbOffset;
			}								 
			
			lastThumb.transform.localPosition = Vector3.Lerp(lastThumb.transform.localPosition,new Vector3(posX,0,-1),Time.deltaTime*5);
			totalWidths += lastThumb.GetComponent<Renderer>().bounds.size.x;
		}
		
		// widthLeft is half the space left after the thumbs and half a gap per thumb; it becomes
		// the container's left margin.
		float widthLeft = (PMGameData.SCREEN_RESOLUTION.x - totalWidths - (thumbContainer.Count * thumbOffset * 0.5f))/2;
		
		containerWidth = posX + thumbOffset;
		offsetPosX = -((PMGameData.SCREEN_RESOLUTION.x + widthLeft)/2);

		transform.localPosition = new Vector3(-(PMGameData.SCREEN_RESOLUTION.x/2) + widthLeft,-200,0);
	}
	
	public void addBtnListeners()
	{
		// Each thumb on the current page needs a tk2dUIItem component for the press handler to
		// attach to.
		for(int i=0; i<thumbsArray.Length; i++)
		{
			
			BankItemThumb thumb = thumbsArray[i];
			tk2dUIItem thumbBtn = thumb.GetComponent<tk2dUIItem>();
			
			thumbBtn.OnDownUIItem += HandleOnDownUIItem;
			
		}
	}
	
	public void removeBtnListeners()
	{
		for(int i=0; i<thumbsArray.Length; i++)
		{
			
			BankItemThumb thumb = thumbsArray[i];
			tk2dUIItem thumbBtn = thumb.GetComponent<tk2dUIItem>();
			
			thumbBtn.OnClickUIItem -= this.HandleOnDownUIItem;
			
		}
	}
	
	void HandleOnDownUIItem (tk2dUIItem obj)
	{
		mousedDownOnItem = true;
		BankItemThumb thumb = obj.GetComponent<BankItemThumb>();
		currentThumbID = thumb.ID;
		// The texture is copied because cleanThumb destroys the thumb's own texture when the page
		// changes, and the copy must still be there for spawnFullItem.
		currentThumbTexture = (Texture) Instantiate(thumb.thumbTexture);
		Resources.UnloadUnusedAssets();
	}   

	void GoLeft()
	{
		currentPage--;
		
		// Stepping below page 0 clamps back and keeps the current thumbs instead of rebuilding
		// them.
		if(currentPage < 0)
		{
			currentPage = 0;
		}
		else
		{
			cleanBankItems();
			populateBankItems(-1);
		}
	}

	void GoRight()
	{
		JSONArray allStickers = json["Stickers"].AsArray;
		currentPage++;

	
		// Page count rounds up, so a trailing partial page is reachable.
		if(currentPage >= ((allStickers.Count + itemsPerPage - 1)/itemsPerPage))
		{
			// Clamps to the last page; e.g. 20 stickers at 6 per page give (20+5)/6 = 4 pages, so
			// the index stays at 3 and nothing is rebuilt.
			currentPage = ((allStickers.Count + itemsPerPage - 1)/itemsPerPage) - 1;
		}
		else
		{
			cleanBankItems();
			populateBankItems (1);
		}
	}
	
	void Update()
	{
		// Called every frame regardless of canScroll, so newly built pages keep easing into place.
		OrganizeItems();

		if(Input.GetKeyDown(KeyCode.A))
		{
			GoLeft ();
		}
		else if(Input.GetKeyDown(KeyCode.D))
		{
			GoRight ();
		}
		
		if(canScroll)
		{
			Vector3 mousePosition = Input.mousePosition;
			
			
			if(stickersBank.isOpen)
			{
				
				// While a spawned sticker is held, only release matters; it resets grab and
				// direction state so the next press starts fresh.
				if(isHoldingItem)
				{
					if(Input.GetMouseButtonUp(0))
					{
						isHoldingItem = false;
						canGrabBankItem = true;
						lastMouseXPos = mousePosition.x;
						currentVelocity = 0;
						currentVelocity = 0;
						throwVelocity = 0;
						mouseDirectionFinder.foundMovementDirection = false;
						mouseDirectionFinder.movementDirection = "";
					}
				}
				
				else
				{
					if(Input.GetMouseButtonDown(0))
					{
						
						// A press records its start point and clears spawn and velocity state for
						// the new gesture.
						mousePos = mousePosition;
						
						didSpawn = false;
						mousedDownOnItem = false;
						currentVelocity = 0;
						throwVelocity = 0;
						lastMouseXPos = mousePosition.x;
					}
					
					if(Input.GetMouseButtonUp(0))
					{
						if(!didSpawn)
						{
							
							// A positive difference means the pointer moved left, which goes to
							// the next page; it must reach at least 50 pixels either way to page.
							float difMouseX = (mousePos.x-mousePosition.x);
							
							if(difMouseX >= 50 )
							{
								GoRight();
							}
							else if(difMouseX<=-50)
							{
								GoLeft();
							}
						}
						
						mouseDirectionFinder.foundMovementDirection = false;
						mouseDirectionFinder.movementDirection = "";
						// On release, the last drag delta becomes the coasting velocity.
						currentVelocity = throwVelocity;
						canGrabBankItem = true;
						mousedDownOnItem = false;
					}
					
					if(Input.GetMouseButton(0))
					{
						if(mouseDirectionFinder.foundMovementDirection)
						{
							// An upward drag spawns the full sticker once; canGrabBankItem blocks
							// further spawns until release.
							if(canGrabBankItem && mouseDirectionFinder.movementDirection == "north")
							{
								
								didSpawn = true;
								stickersBank.spawnFullItem(currentThumbID,currentThumbTexture);
								canGrabBankItem = false;
								isHoldingItem = true;
							}
							else
							{
								throwVelocity = (mousePosition.x - lastMouseXPos) * 1f;
								float setPosition = transform.localPosition.x - ((lastMouseXPos - mousePosition.x)*1);
								
								lastMouseXPos = mousePosition.x;
							}
						}
						else if(mousedDownOnItem)
						{
							// Direction detection is set up differently depending on whether the
							// press landed on a thumb.
							mouseDirectionFinder.setFindDirections(true,true,false,true);
						}
						else
						{
							
							mouseDirectionFinder.setFindDirections(false,true,false,true);
						}
					}
					else
					{
						float setPosition = transform.localPosition.x + currentVelocity;
						// Velocity decays by 10% each frame, e.g. 20 becomes 18, then 16.2.
						currentVelocity = currentVelocity * velocityDamper;
					}
					float posX = transform.localPosition.x;
					
					if(posX >= offsetPosX)
					{
						posX = offsetPosX;
					}
					if(posX <= -containerWidth + PMGameData.SCREEN_RESOLUTION.x + offsetPosX)
					{
						posX = -containerWidth + PMGameData.SCREEN_RESOLUTION.x + offsetPosX;
					}
				}
				
				
			}
		}
	}
}
