/*
 * Forwards clicks on the back button to the credits screen, which decides what to do with them.
 * Call addListeners and removeListeners in pairs, because each addListeners call adds one more
 * subscription.
 */
using UnityEngine;

public class CreditsNavBar : MonoBehaviour 
{
	public ScreenCredits screenCredits;
	public tk2dUIItem backBtn;
	public LanguageLabel titleTextLabel;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void addListeners()
	{
		backBtn.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeListeners()
	{
		backBtn.OnClickUIItem -= HandleOnClickUIItem;
	}
	
	void HandleOnClickUIItem (tk2dUIItem obj)
	{
		screenCredits.HandleOnClickUIItem(obj);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
