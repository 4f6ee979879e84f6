/*
 * Keeps a text mesh showing labelEN or labelES to match PMGameData.CURRENT_LANGAUGE, checked every
 * frame. Any other language code leaves the text unchanged.
 */
using UnityEngine;

public class LanguageLabel : MonoBehaviour
{	
	public tk2dTextMesh txt_label;
	public string labelEN = string.Empty;
	public string labelES = string.Empty;
	
	private void Start()
	{
	}
	
	public void instantUpdate() 
	{
		if(PMGameData.CURRENT_LANGAUGE == "en") 
		{
			if(txt_label.text != labelEN) 
			{
				txt_label.text = labelEN;
			}
		}
		if(PMGameData.CURRENT_LANGAUGE == "es") 
		{	
			if(txt_label.text != labelES) 
			{
				txt_label.text = labelES;
			}
		}
	}
	
	private void Update()
	{
		instantUpdate();
	}
}
