/// <summary>
/// Field-only record: names, difficulty, a letter and two voice-over keys.
/// </summary>
public class BathTimeData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string LETTER;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
}
