using UnityEngine;

/// <summary>
/// Holds one child per round, named after the round's NAME, and the two bins every round shares.
/// </summary>
public class PlaytimeRoundsContainer : MonoBehaviour
{
    // The field names give the bins the names GamePlaytime.checkBinItem looks for.
    public PlaytimeBin playtimeBinLeft;
    public PlaytimeBin playtimeBinRight;

    [HideInInspector]
    public PlaytimeRound currentRound;

    public void initCurrentRound(PlaytimeData data)
    {
        // The last round takes its toys back out of the bins and resets them before the next starts.
        if (currentRound != null)
        {
            currentRound.endRound();
        }

        // Only the named round is shown.
        currentRound = null;
        foreach (Transform child in transform)
        {
            PlaytimeRound round = child.GetComponent<PlaytimeRound>();
            if (round != null)
            {
                if (child.name == data.NAME)
                {
                    currentRound = round;
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        if (currentRound == null)
        {
            Debug.LogError("PlaytimeRoundsContainer: no round named " + data.NAME);
            return;
        }

        currentRound.gameObject.SetActive(true);
        currentRound.initRound(data, playtimeBinLeft, playtimeBinRight);
    }
}
