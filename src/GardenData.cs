/// <summary>
/// Field-only round record: difficulty, pattern, dirt rows and dirt per row, an example bool array,
/// dirt and seed flower types and colours, three flags and voice-over keys.
/// </summary>
public class GardenData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string PATTERN;
	public string PATTERN_TYPE;
	public int NUM_DIRT_ROWS;
	public int NUM_DIRT_PER_ROW;
	public bool[] EXAMPLE_ARRAY;
	public int[] DIRT_FLOWER_TYPES;
	public int[] SEED_FLOWER_TYPES;
	public string[] DIRT_FLOWER_COLORS;
	public string[] SEED_FLOWER_COLORS;
	public bool SAME_FLOWER_TYPE;
	public bool SAME_FLOWER_COLORS;
	public bool USER_CREATES_ANSWER;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
	public string[] ROUND_WRONG_ANSWER_VO;
}
