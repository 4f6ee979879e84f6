using UnityEngine;

/// <summary>
/// Top bar with back button, title, and the sort bar whose listeners it manages.
/// </summary>
public class GameHubNavBar : MonoBehaviour
{
	public GameHub gameHub;
	public tk2dUIItem backBtn;
	public LanguageLabel titleTextLabel;
	public GameHubIcon icon;
	public GameHubBG bg;
	
	//nested components
	public SortBar sortBar;
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	
	public void SetTitleText(string titleStringEN, string titleStringES)
	{
		titleTextLabel.labelEN = titleStringEN;
		titleTextLabel.labelES = titleStringES;
		// The label is refreshed at once so the bounds below measure the new text, not the old.
		titleTextLabel.instantUpdate();
		
		float titleTextBoundsWidth = (titleTextLabel.txt_label.GetEstimatedMeshBoundsForString(titleTextLabel.txt_label.text).extents.x * 2.0f);
		float titleTextBoundsHeight = titleTextLabel.txt_label.GetEstimatedMeshBoundsForString(titleTextLabel.txt_label.text).extents.y * 2.0f;
		
		// Same fitting rule as the game title: widths over 1200 are scaled down, never up.
		float titleTextScale = 1200.0f/titleTextBoundsWidth;
		
		//if the font is too big, and it's cut off, shrink it to show the whole thing
		if(titleTextScale >= 1.0f)
		{
			titleTextScale = 1.0f;
		}
		titleTextLabel.transform.localScale = new Vector3(titleTextScale, titleTextScale, 1);
	}
	
	
	public void addListeners()
	{
		backBtn.OnClickUIItem += HandleOnClickUIItem;
		
		//addlistenrs to other child components
		sortBar.addListeners();
	}
	
	/// <summary>
	/// Must mirror addListeners, including the sort bar.
	/// </summary>
	public void removeListeners()
	{
		backBtn.OnClickUIItem -= HandleOnClickUIItem;
		
		sortBar.removeListeners();
	}
	
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
		gameHub.HandleOnClickUIItem(obj);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
