using UnityEngine;

/// <summary>
/// One round's toys: its PlaytimeBinItem children, named as the round's data lists them.
/// </summary>
public class PlaytimeRound : MonoBehaviour
{
    PlaytimeBinItem[] binItems;
    PlaytimeBin[] bins = new PlaytimeBin[0];

    public void initRound(PlaytimeData data, PlaytimeBin binLeft, PlaytimeBin binRight)
    {
        // Dropped toys move into a bin, so the list is taken once, while they are all still here.
        if (binItems == null)
        {
            binItems = GetComponentsInChildren<PlaytimeBinItem>(true);
        }

        bins = new PlaytimeBin[] { binLeft, binRight };
        for (int i = 0; i < bins.Length; i++)
        {
            bins[i].initBin(data);
        }

        for (int i = 0; i < binItems.Length; i++)
        {
            binItems[i].initItem();
        }
    }

    public void endRound()
    {
        for (int i = 0; i < bins.Length; i++)
        {
            bins[i].resetBin();
        }

        if (binItems != null)
        {
            for (int i = 0; i < binItems.Length; i++)
            {
                binItems[i].resetItem();
            }
        }
    }

    public bool checkRoundComplete()
    {
        if (binItems == null)
        {
            return false;
        }

        for (int i = 0; i < binItems.Length; i++)
        {
            if (!binItems[i].inBin)
            {
                return false;
            }
        }
        return true;
    }
}
