/*
 * A toggle button for the debug panel. Each click flips isActive and then reports to the
 * PMDebugger found on enable, and Update redraws the label and icon colours from isActive and the
 * matching text and colour fields.
 */
using UnityEngine;

public class PMRadioBtn : MonoBehaviour 
{
	public PMDebugger debugger;
	public tk2dUIItem uiItem;
	
	public tk2dTextMesh btnTxt;
	public string currentBtnText;
	public string btnTextInactive;
	public string btnTextActive;
	
	public int roundNum;
	public int btnDifficulty; //Easy = 1, Hard = 2, Explore = 3, Freeplay = 4
	
	public tk2dSprite icon;
	public tk2dSprite iconBG;
	public Color iconInactiveColor;
	public Color iconBGInactiveColor;
	public Color iconActiveColor;
	public Color iconBGActiveColor;
	
	public bool isActive;

	void Start() 
	{
	
	}
	
	void OnEnable()
	{
		this.debugger = FindObjectOfType(typeof(PMDebugger)) as PMDebugger;
		this.uiItem = this.GetComponent<tk2dUIItem>();
		// Subscribed on each enable and removed on disable, so the handler is attached once while
		// the button is active.
		this.uiItem.OnClickUIItem += this.HandleOnClickUIItem;
		
		// The two variable buttons keep their state across enables; all other buttons start
		// unchecked.
		if(this.name != "VariableRadioBtn1" && this.name != "VariableRadioBtn2")
		{
			this.toggleBtnOff();
		}
	}
	
	void OnDisable()
	{
		this.uiItem.OnClickUIItem -= this.HandleOnClickUIItem;
	}
	
	/// <summary>
	/// With all three texts equal, the label stays the same whether the button is on or off.
	/// </summary>
	public void setAllTextTo(string s)
	{
		this.currentBtnText = s;
		this.btnTextActive = s;
		this.btnTextInactive = s;
	}
	
	#region EventHandlers
	private void HandleOnClickUIItem(tk2dUIItem obj)
	{
		if(this.isActive) 
		{ 
			this.toggleBtnOff(); 
		}
		else 
		{ 
			this.toggleBtnOn(); 
		}
		debugger.handleRadioBtnClicked(this);
	}
	#endregion
	
	public void toggleBtnOn()
	{
		this.currentBtnText = this.btnTextActive;
		this.isActive = true;
	}
	
	public void toggleBtnOff()
	{
		this.currentBtnText = this.btnTextInactive;
		this.isActive = false;
	}
	
	void Update()
	{
		// Except for the two variable buttons, an active button is forced off while the debugger's
		// canDebug is false.
		if(this.name != "VariableRadioBtn1" && this.name != "VariableRadioBtn2")
		{
			if(!this.debugger.canDebug && this.isActive)
			{
				this.toggleBtnOff();
			}
		}
		if(this.btnTxt.text != this.currentBtnText) { this.btnTxt.text = this.currentBtnText; }
		if(this.isActive)
		{
			if(this.icon.color != this.iconActiveColor) { this.icon.color = this.iconActiveColor; }
			if(this.iconBG.color != this.iconBGActiveColor) { this.iconBG.color = this.iconBGActiveColor; }
		}
		else
		{
			if(this.icon.color != this.iconInactiveColor) { this.icon.color = this.iconInactiveColor; }
			if(this.iconBG.color != this.iconBGInactiveColor) { this.iconBG.color = this.iconBGInactiveColor; }
		}
	}
}
