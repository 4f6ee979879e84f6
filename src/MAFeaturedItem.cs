/*
 * Holds the widgets of one featured game entry, filled from its GameData.
 */
using UnityEngine;

public class MAFeaturedItem : MonoBehaviour 
{
    public UILabel title;
    public UITexture icon;
    public UILabel desc;
    public MAUrlButton[] buttons; // Japanese Version
    public MAUrlButton defaultUrl; // Other Versions
    public int numMaxDescChars;
}
