/// <summary>
/// Field-only record: names, difficulty and start and end voice-over keys.
/// </summary>
public class PartyData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
}
