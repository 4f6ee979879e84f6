/*
 * Steps the player through a numbered sequence of tooltips, lifting one scene object above a mask
 * while its tip shows. createTooltip saves and raises focusedItem, disables its collider and fills
 * the tooltip for currentIndex. handleTooltipShowing then listens on screenBtn, and a click hides
 * the tooltip. handleTooltipHidden restores the item, advances currentIndex and notifies
 * ScreenHome or GameHub. Indexes 1 to 3 belong to the home screen and 4 to 6 to the game hub;
 * reaching 4 or 7 saves a completion flag.
 */
using UnityEngine;

public class TooltipManager : MonoBehaviour
{	
	public tk2dUIItem screenBtn;
	public Tooltip tooltip;
	public bool isActive;
	/// <summary>
	/// Set before createTooltip and left unchanged until handleTooltipHidden, so the saved position
	/// and collider are restored on the same item.
	/// </summary>
	public GameObject focusedItem;
	public Vector3 focusedItemOGPos;
	/// <summary>
	/// Position in the tip sequence; it starts at 1 and only handleTooltipHidden increases it.
	/// </summary>
	public int currentIndex = 1;
		
	private string TOOLTIP_HOME_1_EN = "See messages from VELVATIX KIDS in your mailbox.";
	private string TOOLTIP_HOME_1_ES = "Vea los mensajes de VELVATIX KIDS en su buzón de correo.";

	private string TOOLTIP_HOME_2_EN = "Learn about other apps available from VELVATIX KIDS.";
	private string TOOLTIP_HOME_2_ES = "Entérese de otras aplicaciones disponibles de VELVATIX KIDS.";

	private string TOOLTIP_HOME_3_EN = "Read and listen in Spanish.";
	private string TOOLTIP_HOME_3_ES = "Leer y escuchar en inglés.";
	
	private string TOOLTIP_GAME_HUB_1_EN = "Read about the skills your child will practice and how you can help.";
	private string TOOLTIP_GAME_HUB_1_ES = "Lea acerca de las habilidades que su hijo va a practicar y cómo usted puede ayudar.";

	private string TOOLTIP_GAME_HUB_2_EN = "Find ideas for fun ways to develop your child’s math and reading skills.  Updated regularly.";
	private string TOOLTIP_GAME_HUB_2_ES = "Encuentre ideas de maneras divertidas para desarrollar las habilidades para la lectura y las matemáticas de su hijo. Actualizado con regularidad.";

	private string TOOLTIP_GAME_HUB_3_EN = "Find useful links to games, activities, and parenting information. Updated regularly.";
	private string TOOLTIP_GAME_HUB_3_ES = "Encuentre útiles enlaces a juegos, actividades e información para padres. Actualizado con regularidad.";
	
	private void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public void createTooltip() 
	{
		// Store current position
		focusedItemOGPos = focusedItem.transform.position;
		// Bring the object closer to the camera so it appears above the tooltip mask
		focusedItem.transform.position = new Vector3(focusedItem.transform.position.x, focusedItem.transform.position.y, -1001.0f);
		// The collider, if the item has one, is switched off while the item is lifted.
		BoxCollider2D myCollider = focusedItem.GetComponent<BoxCollider2D>();
		if(myCollider)
			myCollider.enabled = false;
		
		isActive = true;
		screenBtn.gameObject.SetActive(true);
		tooltip.gameObject.SetActive(true);
		
		string myEnString = string.Empty;
		string myEsString = string.Empty;
		// Only tip 1 passes angle 1; all others use 0.
		float myAngle = 0.0f;
		
		// An index outside 1 to 6 leaves both strings empty but still shows the tooltip.
		switch (currentIndex)
		{
			case 1 :
				myAngle = 1.0f;
				myEnString = TOOLTIP_HOME_1_EN;
				myEsString = TOOLTIP_HOME_1_ES;
				break;
				
			case 2 :
				myEnString = TOOLTIP_HOME_2_EN;
				myEsString = TOOLTIP_HOME_2_ES;
				break;
				
			case 3 :
				myEnString = TOOLTIP_HOME_3_EN;
				myEsString = TOOLTIP_HOME_3_ES;
				break;
			
			case 4 :
				myEnString = TOOLTIP_GAME_HUB_1_EN;
				myEsString = TOOLTIP_GAME_HUB_1_ES;
				break;
			
			case 5 :
				myEnString = TOOLTIP_GAME_HUB_2_EN;
				myEsString = TOOLTIP_GAME_HUB_2_ES;
				break;
			
			case 6 :
				myEnString = TOOLTIP_GAME_HUB_3_EN;
				myEsString = TOOLTIP_GAME_HUB_3_ES;
				break;
		}
		
		tooltip.setupTooltip(currentIndex, myEnString, myEsString);
		tooltip.show(0.75f, myAngle);
	}
	
	public void handleTooltipShowing() 
	{
		addListeners();
	}

	public void addListeners() 
	{
		// Each call adds one subscription and each removeListeners call removes one, so the two
		// must stay paired.
		screenBtn.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeListeners() 
	{
		screenBtn.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	/// <summary>
	/// Unsubscribes before hiding, so further clicks during the hide don't call hide again.
	/// </summary>
	private void HandleOnClickUIItem (tk2dUIItem obj)
	{
		removeListeners();
		tooltip.hide(0.4f);
	}
	
	public void handleTooltipHidden() 
	{
		BoxCollider2D myCollider = focusedItem.GetComponent<BoxCollider2D>();
		if(myCollider)
			myCollider.enabled = true;
		
		// Restore z position
		focusedItem.transform.position = focusedItemOGPos;
		screenBtn.gameObject.SetActive(false);
		tooltip.gameObject.SetActive(false);
		// Advances before the checks below, so they see the next tip number. Example: after tip 3
		// on the home screen, currentIndex becomes 4, which saves the flag and ends the home
		// sequence.
		currentIndex++;
		
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_HOME) 
		{ 
			// Looked up by type each time because this manager survives scene loads and keeps no
			// scene reference.
			ScreenHome myScreenHome = FindObjectOfType(typeof(ScreenHome)) as ScreenHome;
			
			if(currentIndex == 2) 
			{
				myScreenHome.handleTooltipHidden();
			}
			
			if(currentIndex == 3) 
			{
				myScreenHome.handleTooltipHidden();
			}
			
			if(currentIndex == 4)
			{
				PMGameData.HOME_TOOLTIPS_COMPLETE = true;
				// Save that we've seen the tooltips by storing it
				SaveManager.Save(SaveManager.CurrentSlot, "save_home_tooltips_complete", PMGameData.HOME_TOOLTIPS_COMPLETE, true);
				isActive = false;
				myScreenHome.handleTooltipHidden();
			}
		}
		
		if(PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_GAME_HUB) 
		{ 
			GameHub myHubScreen = FindObjectOfType(typeof(GameHub)) as GameHub;
			
			if(currentIndex == 5) 
			{
				myHubScreen.handleTooltipHidden();
			}
			
			if(currentIndex == 6) 
			{
				myHubScreen.handleTooltipHidden();
			}
			
			// At 7 the hub gets AddListeners instead of handleTooltipHidden, and isActive clears.
			if(currentIndex == 7)
			{
				PMGameData.GAME_HUB_TOOLTIPS_COMPLETE = true;
				// Save that we've seen the tooltips by storing it
				SaveManager.Save(SaveManager.CurrentSlot, "save_game_hub_tooltips_complete", PMGameData.GAME_HUB_TOOLTIPS_COMPLETE, true);
				myHubScreen.AddListeners();
				isActive = false;
			}
		}
		
	}
	
	private void Update()
	{
		
	}
}
