/*
 * Drives the game hub's detail panel. It fills a title label and a body label with English and
 * Spanish text, swaps in sprites named for the current language, and shows "new" badges for unread
 * activity and resource messages of the scene in PMGameData.NEXT_SCENE_INDEX. Clicks on its four
 * buttons are forwarded to the shared GameHub. On each enable it asks the GameHub to look up the
 * text, and every frame it shrinks the title to fit a 1200-unit width.
 */
using UnityEngine;

public class GameHubGameContent : MonoBehaviour
{
	public GameHub gameHub;
	public LanguageLabel gameTitleTextLabel;
	public LanguageLabel gameBodyTextLabel;
	
	public tk2dUIItem playBtn;
	public tk2dUIItem parentTipsBtn;
	public tk2dUIItem activitiesBtn;
	public tk2dUIItem resourcesBtn;
	
	public tk2dSprite gameIconText;

	
	//new icon stuff
	public GameObject newIconActivities;
	public tk2dSprite newActivitiesIconSprite;
	public GameObject newIconResources;
	public tk2dSprite newResourcesIconSprite;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	//call this when we show the gameHub
	void OnEnable()
	{
		gameHub.findSetText();
	}
	
	public void setText(string titleStringEN, string titleStringES, string bodyTextEN, string bodyTextES)
	{
		// The sprite name ends with the language code, so "en" gives game_icon_text_en.
		gameIconText.SetSprite("game_icon_text_" + PMGameData.CURRENT_LANGAUGE);
		
		gameTitleTextLabel.labelEN = titleStringEN;
		gameTitleTextLabel.labelES = titleStringES;
		
		gameBodyTextLabel.labelEN = bodyTextEN;
		gameBodyTextLabel.labelES = bodyTextES;
	}
	
	public void updateNewIcons()
	{
		newIconActivities.gameObject.SetActive(PushNotificationManager.checkForNewMessages(PMGameData.NEXT_SCENE_INDEX, "activity") );
		
		// activeInHierarchy is also false while a parent is inactive, so the badge sprite is only
		// swapped when the badge is actually visible.
		if(newIconActivities.gameObject.activeInHierarchy)
			newActivitiesIconSprite.SetSprite("game_hub_new_icon_icon_" + PMGameData.CURRENT_LANGAUGE);
		
		newIconResources.gameObject.SetActive(PushNotificationManager.checkForNewMessages(PMGameData.NEXT_SCENE_INDEX, "resource") );
		if(newIconResources.gameObject.activeInHierarchy)
			newResourcesIconSprite.SetSprite("game_hub_new_icon_icon_" + PMGameData.CURRENT_LANGAUGE);
	}
	
	public void addListeners()
	{
		// Each += adds another subscription, so calling addListeners twice without removeListeners
		// in between forwards every click twice.
		playBtn.OnClickUIItem += HandleOnClickUIItem;
		parentTipsBtn.OnClickUIItem += HandleOnClickUIItem;
		activitiesBtn.OnClickUIItem += HandleOnClickUIItem;
		resourcesBtn.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeListeners()
	{
		playBtn.OnClickUIItem -= HandleOnClickUIItem;
		parentTipsBtn.OnClickUIItem -= HandleOnClickUIItem;
		activitiesBtn.OnClickUIItem -= HandleOnClickUIItem;
		resourcesBtn.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
		gameHub.HandleOnClickUIItem(obj);
	}
	
	void Update()
	{
		//use this code when we have a longer title and and shrink the text down to fit inside the white space
		float textWidth = (gameTitleTextLabel.txt_label.GetEstimatedMeshBoundsForString(gameTitleTextLabel.txt_label.text).extents.x * 2.0f);
		// Example: a 1500-wide title gives 1200/1500 = 0.8, while a 900-wide one gives 1.33, which
		// is capped to 1 so short titles never grow.
		float textScale = 1200.0f/textWidth;
		if(textScale >= 1.0f)
		{
			textScale = 1.0f;
		}
		
		if(gameTitleTextLabel.txt_label.transform.localScale.x != textScale)
		    gameTitleTextLabel.txt_label.transform.localScale = new Vector3(textScale, textScale, 1);
	}
}
