// A struct: GameOnABusOrTrain sets NAME "explore" and DIFFICULTY 3 on the entry it holds; on shared
// entries the next createRounds would add the key "explore" twice and throw.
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
