/// <summary>
/// Struct of a vehicle name, difficulty and four voice-over keys; assignment copies the whole
/// struct.
/// </summary>
public struct OnABusOrTrainData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string VEHICLE;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
	public string ROUND_START_EXPLORE_VO;
	public string ROUND_END_EXPLORE_VO;
}
