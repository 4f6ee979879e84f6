/// <summary>
/// Field-only round record: a smoothie colour and difficulty, six item option lists each with a
/// matching arrow string, a colour and count for the left and right arrows, three start voice-over
/// keys and one end key.
/// </summary>
public class KitchenData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public string SMOOTHIE_COLOR;
	public int DIFFICULTY;
	public string[] ITEM_1_OPTIONS;
	public string[] ITEM_2_OPTIONS;
	public string[] ITEM_3_OPTIONS;
	public string[] ITEM_4_OPTIONS;
	public string[] ITEM_5_OPTIONS;
	public string[] ITEM_6_OPTIONS;
	public string ITEM_1_ARROW;
	public string ITEM_2_ARROW;
	public string ITEM_3_ARROW;
	public string ITEM_4_ARROW;
	public string ITEM_5_ARROW;
	public string ITEM_6_ARROW;
	public string ARROW_LEFT_COLOR;
	public string ARROW_RIGHT_COLOR;
	public int ARROW_LEFT_COUNT;
	public int ARROW_RIGHT_COUNT;
	public string ROUND_START_VO;
	public string ROUND_START_VO_1;
	public string ROUND_START_VO_2;
	public string ROUND_END_VO;
}
