/// <summary>
/// Field-only record: difficulty, book ID names and answer names, and voice-over keys.
/// </summary>
public class LibraryData
{
	public string NAME;
	public string DEBUG_BTN_NAME;
	public int DIFFICULTY;
	public string[] BOOK_ID_NAMES;
	public string[] BOOK_ID_ANSWER_NAMES;
	public string ROUND_START_VO;
	public string ROUND_END_VO;
}
