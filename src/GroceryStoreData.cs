/// <summary>
/// Field-only record: difficulty, an item and its letter, explore answers and voice-over keys.
/// </summary>
public class GroceryStoreData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string ITEM;
	public string ITEM_LETTER;
	public string[] EXPLORE_ANSWERS;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
}
