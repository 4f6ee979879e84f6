/*
 * Turns the downloaded catalog JSON into GameData entries. The root's first element holds three
 * lists, read in order as popular, featured and all games. Each valid entry goes to MAAppManager
 * as soon as it is built. The parsed trees stay in arrJson until MAAppManager.OnFinishedParsing
 * clears them.
 */
using UnityEngine;
using System.Collections.Generic;

public class MAJParser : MonoBehaviour 
{
	public static int      NumGameTypes = 3;
	public static MAJParser instance;
	public JSONObject[] arrJson;
	
	private void Awake()
    {
        if (instance != null) 
        {
            DestroyImmediate(this);
            return;
        }
        instance = this;
		arrJson = new JSONObject[NumGameTypes];
    }
    private void OnDestroy () 
    {
        if (instance == this) 
        {
            instance = null;
        }
    }
    
	public void ParseResultStr(string paramStr)
    {
        // Parsing happens only right after a download; OnFinishedParsing and the Finished state
        // follow either way.
        if (MAAppManager.instance.status ==  TYPE_STATUS.DownloadingJson_Done)
        {
            MAAppManager.instance.status = TYPE_STATUS.ParsingJson;
			JSONObject obj_String = new JSONObject(paramStr,-2,false,false);
            // Both references to the raw text are dropped here so the text can be collected.
            paramStr = null;
            MAJsonDownloader.instance.strResult = string.Empty;
			obj_String = obj_String.list[0];
			for (int i = 0; i < NumGameTypes; i++)			
			{
				arrJson[i] = obj_String.list[i];
			}
			
			ParseGamesList(arrJson[0],GameType.popular);
			ParseGamesList(arrJson[1],GameType.featured);
			ParseGamesList(arrJson[2],GameType.all);			
		}
        MAAppManager.instance.OnFinishedParsing();
		MAAppManager.instance.status = TYPE_STATUS.Finished;
    }
	
	void ParseGamesList(JSONObject paramJson,GameType paramGType)
	{
		// An entry without a name is skipped; other missing fields only log a warning and keep
		// their defaults.
		foreach(JSONObject game in paramJson.list) 
		{
			GameData newData = new GameData();
			newData.type = paramGType;
			JSONObject field = game.GetField("name");
			if (field != null)
			{
				newData.name = field.str;
			}
			else
			{
				MADebug.LogWarning("Name not found  : " + game.str);
				continue;
			}
			
			field = game.GetField("image");
			if (field != null)
			{
				newData.imageURL = "https://" + field.str;
				newData.imageName = newData.imageURL.Substring(newData.imageURL.LastIndexOf('/') + 1);
			}
			else
			{
				MADebug.LogWarning("image not found  : " + game.str);
			}
			
			field = game.GetField("platform_str");
			if (field != null)
			{
				newData.platformStr = field.str;
			}
			
			field = game.GetField("platforms");
			if (field != null)
			{
				ParsePlatformButtonsList(field,newData.dicButtons);
                MADebug.Log("NumButtons Created : " + newData.dicButtons.Keys.Count);
			}
			else
			{
				MADebug.LogWarning("platforms not found  : " + game.str);
			}
            // Only featured entries read a description.
            if (paramGType == GameType.featured)
            {
			    field = game.GetField("description");
			    if (field != null)
			    {
				    newData.desc = field.str;
			    }
			    else
			    {
				    MADebug.LogWarning("description not found  : " + game.str);
			    }
			}
            MAAppManager.instance.AddGameItem(newData);
		}		

	}

	void ParsePlatformButtonsList(JSONObject paramJson, Dictionary<PlatformType,PlatformButton> paramListButtons)
	{
		foreach(JSONObject platfBtn in paramJson.list) 
		{
			PlatformButton newPlatfBtn;
			newPlatfBtn = new PlatformButton();
			JSONObject field = platfBtn.GetField("platform");
			if (field != null)
			{
				newPlatfBtn.type = GetPlatformTypeFromString(field.str);
			}
			else
			{
				MADebug.LogWarning("platformtype not found  : " + platfBtn.str);
				continue;
			}
			
			field = platfBtn.GetField("url");
			if (field != null)
			{
				newPlatfBtn.storeLink = field.str;
			}
			else
			{
				MADebug.LogWarning("url not found  : " + platfBtn.str);
			}
            // The first entry for each platform wins and repeats are ignored. An entry without a
            // url keeps the default link.
            if (!paramListButtons.ContainsKey(newPlatfBtn.type))
            {
                paramListButtons.Add(newPlatfBtn.type, newPlatfBtn);
            }            
		}
	}
    
	/// <summary>
	/// Matches against the lower-case names of enum values 0 to 9, so the input must already be
	/// lower case; no match gives PlatformType.None.
	/// </summary>
	PlatformType GetPlatformTypeFromString(string str)
	{
		for (int i = 0; i < 10; i++)
		{
			if (str.Equals(((PlatformType)i).ToString().ToLower()))
			{
				return (PlatformType)i;
			}
		}
		return PlatformType.None;
	}
	
	public void DebugOutputJsonObject(JSONObject json) 
	{
	}

	public void DebugOutputJsonObjectWithoutKeys(JSONObject json) 
	{
	}
}
