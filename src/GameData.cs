/*
 * Holds one parsed game entry: its name, category, image location, store buttons keyed by
 * platform, and the UI items built for it in the landscape and portrait layouts.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameData
{
    public string name;
    public GameType type;
    public string imageURL;
    public Dictionary<PlatformType, PlatformButton> dicButtons;
    public string desc;
    public string platformStr;
    public string imageName;
    public Texture2D imageTexture;    
    //The data structures below are for the GUItems built from this Data
    public List<MAFeaturedItem> behFeatured;
    public List<MASmallIconItem> behOther;

    public GameData()
    {
        name = string.Empty;
        type = GameType.None;
        imageURL = string.Empty;
        dicButtons = new Dictionary<PlatformType, PlatformButton>();
        desc = string.Empty;
        platformStr = string.Empty;
        imageName = string.Empty;
        // Every entry starts with the shared default icon until its own image arrives, so
        // MAAppManager.instance must already exist when an entry is built.
        imageTexture = MAAppManager.instance.defaultGameIconTex;
        
        behFeatured = new List<MAFeaturedItem>();
        behOther = new List<MASmallIconItem>();
    }
}
