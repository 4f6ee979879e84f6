/// <summary>
/// Plain record of public fields with no behaviour: name and type strings, round start and end
/// strings, a difficulty, two counts and an integer array of crate numbers.
/// </summary>
public class ZooData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public string DEBUG_ANIMAL_NAME;
	public string DEBUG_ITEM_NAME;
	public string ANIMAL_TYPE;
	public string ITEM_TYPE;
	public string ROUND_START_VO_1;
	public string ROUND_START_VO_2;
	public string ROUND_START_EXPLORE_VO;
	public string ROUND_END_VO;
	public int DIFFICULTY;
	public int NUM_ANIMALS;
	public int NUM_ITEMS;
	public int[] CRATE_NUMBERS;
}
