using UnityEngine;
using System;
using System.Collections.Generic;

//structure to hold all our data parsed from the parent tips file
public class ParentTipsData
{
	public string FONT_NAME;
	public int TEXT_PADDING;
	public bool IS_BULLET;
	public string COPY; //will change based on language
}

//manager for watching the parent tips file and parsing it into a dictionary
public class ParentTipsManager : MonoBehaviour
{
	public static Dictionary<string, ParentTipsData> parentTipsDictionary;
	
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(gameObject);
	}
	
	//load in all tips and parse them out into our data structure
	public static void loadTips()
	{
		//basically parsing and splitting up a file like a CSV
		parentTipsDictionary = new Dictionary<string, ParentTipsData>();
		
		string stringsFileName = ZUtils.getStringsFileName();
		
		TextAsset tipsData = Resources.Load("Strings/" + stringsFileName) as TextAsset;
		// Lines split on either a CRLF or an LF line ending.
		string[] dataVariables = tipsData.text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
		
		// Line 0 is a header and is skipped; parsing stops at a row starting with END.
		for(int i = 1; i < dataVariables.Length; i++)
		{
			// Columns are font, padding, bullet flag, English copy, Spanish copy; bad numbers or
			// flags throw.
			string[] formattedTipData = dataVariables[i].Split("|"[0]);
			
			if(formattedTipData[0] == "END")
			{
				break;
			}
			
			ParentTipsData tipsData2;		
			tipsData2 = new ParentTipsData();
			tipsData2.FONT_NAME = formattedTipData[0];
			tipsData2.TEXT_PADDING = Int32.Parse(formattedTipData[1]);
			tipsData2.IS_BULLET = bool.Parse(formattedTipData[2]);
			
			//decide string here
			if(PMGameData.CURRENT_LANGAUGE == "en")
			{
				tipsData2.COPY = formattedTipData[3];
			}
			if(PMGameData.CURRENT_LANGAUGE == "es")
			{
				tipsData2.COPY = formattedTipData[4];
			}
			
			
			// Keys are line numbers, so duplicates cannot occur within one load.
			parentTipsDictionary.Add(i.ToString(), tipsData2);
		}
	}
}
