/// <summary>
/// Field-only record: difficulty, round type, int sign answer options, colour, shape, number and
/// voice-over keys.
/// </summary>
public class CarRoundData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string ROUND_TYPE;
	public int[] SIGN_ANSWER_OPTIONS;
	public string ROUND_COLOR;
	public string ROUND_SHAPE;
	public int ROUND_NUMBER;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
}
