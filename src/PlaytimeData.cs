/// <summary>
/// One sorting round. BIN_ITEMS_LEFT and BIN_ITEMS_RIGHT name the toys (GameObject names) that belong
/// in each bin; together they are the toys the round shows.
/// </summary>
public class PlaytimeData
{
    public string NAME;
    public string DEBUG_BTN_NAME;
    public int DIFFICULTY;
    public string ROUND_START_VO;
    public string ROUND_WRONG_VO;
    public string[] BIN_ITEMS_LEFT;
    public string[] BIN_ITEMS_RIGHT;
    public bool BIN_HAS_ICON;
}
