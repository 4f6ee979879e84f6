/// <summary>
/// Field-only record: difficulty, the answer building and item, and building and answer lists for
/// easy, hard and explore.
/// </summary>
public class InTownData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string ANSWER_BUILDING;
	public string ANSWER_ITEM;
	public string[] EASY_BUILDINGS;
	public string[] EASY_ANSWERS;
	public string[] HARD_BUILDINGS;
	public string[] HARD_ANSWERS;
	public string[] EXPLORE_BUILDINGS;
	public string[] EXPLORE_ANSWERS;
}
