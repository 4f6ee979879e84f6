/// <summary>
/// Plain record of public fields with no behaviour: names, an integer difficulty, a shuffle flag,
/// per-round arrays, answer arrays and start and end strings.
/// </summary>
public class RestaurantData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public bool CAN_SHUFFLE_FOOD;
	public string[] ROUND_ANIMALS;
	public bool[] ROUND_PLATES;
	public string[] ROUND_FOODS;
	public string[] ANSWER_FOOD_EN;
	public string[] ANSWER_FOOD_ES;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
}
