/*
 * Drives the sort and action bar used by the messages screen and the game hub, using
 * PMGameData.CURRENT_SCENE_INDEX to pick which screen's data and controls it acts on. showBar
 * switches between list mode, with three sort buttons, and full-item mode, with favorite and
 * Facebook buttons, then slides the bar in. A sort click stores the choice in that scene's own
 * sorting value, re-sorts through PushNotificationManager in updateSortingBtns, and rebuilds the
 * screen's item list. Favorite, Facebook and trash clicks are forwarded to the owning screen.
 */
using UnityEngine;

public class SortBar : MonoBehaviour {

    /// <summary>
    /// The click handler uses only the reference matching CURRENT_SCENE_INDEX, apart from TrashBtn,
    /// which goes to screenMessages with no scene check.
    /// </summary>
    public GameHub gameHub;
    public ScreenMessages screenMessages;
    public SortBtn newestSortBtn;
    public SortBtn unreadSortBtn;
    public SortBtn heartSortBtn;
    public tk2dUIItem trashBtn;
    public tk2dUIItem favoriteBtn;
    public tk2dUIItem facebookBtn;
    
    /// <summary>
    /// Local positions the bar tweens to when shown and when hidden.
    /// </summary>
    public Vector3 showPos;
    public Vector3 hidePos;
    public GameHubBG bg;


	// Use this for initialization
	void Start () {
	
	}


    void OnEnable() {
        
    }


    public void showBar(float tweenTime, bool isFullItemBar, bool isAudioType) {
		// In Spanish the two sort labels shrink to 0.85; in English they are reset to full size
		// each time the bar is shown.
		LanguageLabel tgl1 = newestSortBtn.GetComponent<LanguageLabel>();
		LanguageLabel tgl2 = unreadSortBtn.GetComponent<LanguageLabel>();

        if (PMGameData.CURRENT_LANGAUGE == "en") {
            tgl1.txt_label.transform.localScale = new Vector3(1.0f, 1.0f, 1);
            tgl2.txt_label.transform.localScale = new Vector3(1.0f, 1.0f, 1);
        }
        if (PMGameData.CURRENT_LANGAUGE == "es") {
            tgl1.txt_label.transform.localScale = new Vector3(0.85f, 0.85f, 1);
            tgl2.txt_label.transform.localScale = new Vector3(0.85f, 0.85f, 1);
        }

        // Full-item mode shows the favorite button and, for non-audio items, the Facebook button;
        // list mode shows the three sort buttons, with trash shown on the messages screen and
        // hidden on the game hub.
        if (isFullItemBar) {
            trashBtn.gameObject.SetActive(false);
            newestSortBtn.gameObject.SetActive(false);
            unreadSortBtn.gameObject.SetActive(false);
            heartSortBtn.gameObject.SetActive(false);
            favoriteBtn.gameObject.SetActive(true);

			if (isAudioType)
				facebookBtn.gameObject.SetActive(false);
			else
				facebookBtn.gameObject.SetActive(true);


        }
        else {
            if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES) { trashBtn.gameObject.SetActive(true); }
            if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) { trashBtn.gameObject.SetActive(false); }
			
            newestSortBtn.gameObject.SetActive(true);
            unreadSortBtn.gameObject.SetActive(true);
            heartSortBtn.gameObject.SetActive(true);
            favoriteBtn.gameObject.SetActive(false);

            facebookBtn.gameObject.SetActive(false);

        }


		
		
		// The bar is activated before tweening so the move is visible; EaseOutBack overshoots
		// showPos slightly before settling.
		this.gameObject.SetActive(true);
		
		Holoville.HOTween.TweenParms tp = new Holoville.HOTween.TweenParms();
		tp.AutoKill(true);
		tp.Ease(Holoville.HOTween.EaseType.EaseOutBack);					
		tp.Prop("localPosition", this.showPos);
		tp.OnComplete(handleShowTweenComplete);
		
		Holoville.HOTween.HOTween.To(this.transform,  tweenTime, tp);

        // Marks the sort button for the scene's stored sort value and re-sorts the data to match
        // it.
        this.updateSortingBtns();
	}
	
	private void handleShowTweenComplete(Holoville.HOTween.TweenEvent e) {
	}
	
	
	
	public void hideBar(float tweenTime) {
		// An inactive bar is left as is, so hiding a bar that is not showing does nothing.
		if(!this.gameObject.activeInHierarchy) {
			return;
		}

		Holoville.HOTween.TweenParms tp = new Holoville.HOTween.TweenParms();
		tp.AutoKill(true);
		// EaseInBack pulls back slightly before moving toward hidePos.
		tp.Ease(Holoville.HOTween.EaseType.EaseInBack);					
		tp.Prop("localPosition", this.hidePos);
		tp.OnComplete(handleShowTweenComplete);
		
		Holoville.HOTween.HOTween.To(this.transform,  tweenTime, tp);		
	}
	
	private void handleHideTweenComplete(Holoville.HOTween.TweenEvent e) {
		this.gameObject.SetActive(false);
	}


    /// <summary>
    /// Must be paired with removeListeners: each call adds another subscription, so calling it
    /// twice makes every click run the handler twice.
    /// </summary>
    public void addListeners() {
        tk2dUIItem tgl1 = newestSortBtn.GetComponent<tk2dUIItem>();
        tgl1.OnClickUIItem += HandleOnClickUIItem;
        tk2dUIItem tgl2 = unreadSortBtn.GetComponent<tk2dUIItem>();
        tgl2.OnClickUIItem += HandleOnClickUIItem;
        tk2dUIItem tgl3 = heartSortBtn.GetComponent<tk2dUIItem>();
        tgl3.OnClickUIItem += HandleOnClickUIItem;


        favoriteBtn.OnClickUIItem += HandleOnClickUIItem;
        facebookBtn.OnClickUIItem += HandleOnClickUIItem;

        trashBtn.OnClickUIItem += HandleOnClickUIItem;

    }


    public void removeListeners() {
        tk2dUIItem tgl1 = newestSortBtn.GetComponent<tk2dUIItem>();
        tgl1.OnClickUIItem -= HandleOnClickUIItem;
        tk2dUIItem tgl2 = unreadSortBtn.GetComponent<tk2dUIItem>();
        tgl2.OnClickUIItem -= HandleOnClickUIItem;
		tk2dUIItem tgl3 = heartSortBtn.GetComponent<tk2dUIItem>();
		tgl3.OnClickUIItem -= HandleOnClickUIItem;

        favoriteBtn.OnClickUIItem -= HandleOnClickUIItem;
        facebookBtn.OnClickUIItem -= HandleOnClickUIItem;

        trashBtn.OnClickUIItem -= HandleOnClickUIItem;
	}



    /// <summary>
    /// Every click logs the item's name and plays the shared click sound, then branches on the
    /// clicked object's name, which must match the cases exactly.
    /// </summary>
    private void HandleOnClickUIItem(tk2dUIItem obj) {
        print(obj.name);
        SoundManager.PlaySceneSound("click", "Shared");

		switch(obj.name) {
			case "NewestBtn":
                // A click on the sort already in force is ignored, so the list is not rebuilt for
                // no change. Otherwise the sort value is stored first, updateSortingBtns re-sorts
                // the data, and only then are the items destroyed and recreated in the new order.
                if(!this.newestSortBtn.isActive) {
                    if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES) {
                        PMGameData.MESSAGES_SORTING_VALUE = "newest";
                        this.updateSortingBtns();
                        screenMessages.messagesScrollContainer.destroyAllMessageItems();
                        screenMessages.messagesScrollContainer.createItems();
                    }
                    if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) {
                        PMGameData.GAME_HUB_SORTING_VALUE = "newest";
                        this.updateSortingBtns();
                        gameHub.itemsScrollContainer.destroyAllMessageItems();
                        gameHub.itemsScrollContainer.createItems();
                    }
                }
				break;
			case "UnreadBtn":
                if(!this.unreadSortBtn.isActive) {
                    if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES) {
                        PMGameData.MESSAGES_SORTING_VALUE = "unread";
                        this.updateSortingBtns();
                        screenMessages.messagesScrollContainer.destroyAllMessageItems();
                        screenMessages.messagesScrollContainer.createItems();
                    }
                    if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) {
                        PMGameData.GAME_HUB_SORTING_VALUE = "unread";
                        this.updateSortingBtns();
                        gameHub.itemsScrollContainer.destroyAllMessageItems();
                        gameHub.itemsScrollContainer.createItems();
                    }
                }
				break;
			case "HeartBtn":
				if(!this.heartSortBtn.isActive) {
                    if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES) {
                        PMGameData.MESSAGES_SORTING_VALUE = "favorites";
                        this.updateSortingBtns();
                        screenMessages.messagesScrollContainer.destroyAllMessageItems();
                        screenMessages.messagesScrollContainer.createItems();
                    }
                    if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) {
                        PMGameData.GAME_HUB_SORTING_VALUE = "favorites";
                        this.updateSortingBtns();
                        gameHub.itemsScrollContainer.destroyAllMessageItems();
                        gameHub.itemsScrollContainer.createItems();
                    }
				}
				break;
			case "FavoriteBtn":
                // Favorite and Facebook act on the full item held by whichever screen is current.
                if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES) {
                    screenMessages.fullMessageItem.handleFavoriteBtnClicked();
                }
                if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) {
                    gameHub.fullMessageItem.handleFavoriteBtnClicked();
                }
				break;
			case "FacebookBtn":
                if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES) {
                    screenMessages.fullMessageItem.handleFacebookBtnClicked();
                }
                if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) {
                    gameHub.fullMessageItem.handleFacebookBtnClicked();
                }
				break;
			case "TrashBtn":
				// showBar activates trash on the messages screen and hides it on the game hub, so
				// it is forwarded to screenMessages.
				this.screenMessages.HandleOnClickUIItem(obj);
				break;

		}
    }


    /// <summary>
    /// Each scene keeps its own sorting value; the value maps to a sortItems code (newest 1, unread
    /// 2, favorites 3), and exactly one sort button is marked active. A value matching no case
    /// leaves both the data order and the buttons unchanged.
    /// </summary>
    public void updateSortingBtns() {
        if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_MESSAGES) {
            switch(PMGameData.MESSAGES_SORTING_VALUE) {
                case "newest":
                    PushNotificationManager.sortItems(1);
                    this.newestSortBtn.isActive = true;
                    this.unreadSortBtn.isActive = false;
                    this.heartSortBtn.isActive = false;
                    break;
                case "unread":
                    PushNotificationManager.sortItems(2);
                    this.newestSortBtn.isActive = false;
                    this.unreadSortBtn.isActive = true;
                    this.heartSortBtn.isActive = false;
                    break;
                case "favorites":
                    PushNotificationManager.sortItems(3);
                    this.newestSortBtn.isActive = false;
                    this.unreadSortBtn.isActive = false;
                    this.heartSortBtn.isActive = true;
                    break;
            }
        }
        if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) {
            switch(PMGameData.GAME_HUB_SORTING_VALUE) {
                case "newest":
                    PushNotificationManager.sortItems(1);
                    this.newestSortBtn.isActive = true;
                    this.unreadSortBtn.isActive = false;
                    this.heartSortBtn.isActive = false;
                    break;
                case "unread":
                    PushNotificationManager.sortItems(2);
                    this.newestSortBtn.isActive = false;
                    this.unreadSortBtn.isActive = true;
                    this.heartSortBtn.isActive = false;
                    break;
                case "favorites":
                    PushNotificationManager.sortItems(3);
                    this.newestSortBtn.isActive = false;
                    this.unreadSortBtn.isActive = false;
                    this.heartSortBtn.isActive = true;
                    break;
            }
        }

    }



	
	
	// Update is called once per frame
	void Update () {
	
	}
}
