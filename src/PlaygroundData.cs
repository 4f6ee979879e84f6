/// <summary>
/// Field-only record: difficulty, side, item location, character type, a hint key, and correct and
/// incorrect voice-over keys for easy/hard and explore.
/// </summary>
public class PlaygroundData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string SIDE;
	public string ITEM_LOCATION;
	public string CHARACTER_TYPE;
	public string ROUND_HINT_VO;
	public string ROUND_CORRECT_EASY_HARD_VO;
	public string ROUND_INCORRECT_EASY_HARD_VO;
	public string ROUND_CORRECT_EXPLORE_VO;
	public string ROUND_INCORRECT_EXPLORE_VO;
}
