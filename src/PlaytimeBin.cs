/*
 * Sets a bin's look for each round. resetBin hides the icon and both walls, and initBin shows the
 * large wall with default colours for difficulty 3 or the small wall otherwise.
 */
using UnityEngine;

public class PlaytimeBin : MonoBehaviour
{
    public PlaytimeData currentPlaytimeData;
    
    public GameObject binSensor;

    public tk2dSprite binIcon;
    
    public tk2dSprite binFront;
    
    public GameObject binItemsContainer;
    
    public tk2dSprite binBack;
    
    public GameObject binWallSmall;
    public GameObject binWallLarge;
    
    public Color colorDefaultFront;
    public Color colorDefaultBack;
    
    // Use this for initialization
    void Start()
    {
    }
    
    public void resetBin()
    {
        binIcon.gameObject.SetActive(false);
        
        binWallSmall.gameObject.SetActive(false);
        binWallLarge.gameObject.SetActive(false);
    }
    
    public void initBin(PlaytimeData data)
    {
        currentPlaytimeData = data;

        if (currentPlaytimeData.DIFFICULTY == 3)
        {
            binFront.color = colorDefaultFront;
            binBack.color = colorDefaultBack;
            binIcon.gameObject.SetActive(false);
            
            binWallLarge.gameObject.SetActive(true);
        }
        else
        {
            binWallSmall.gameObject.SetActive(true);
        }

        // This check comes after the difficulty branch, so BIN_HAS_ICON can show the icon even in
        // explore.
        if (currentPlaytimeData.BIN_HAS_ICON)
        {
            binIcon.gameObject.SetActive(true);
        }
    }
    
    // Update is called once per frame
    void Update()
    {
    }
}
