/// <summary>
/// Field-only book record: ID name, object name, text name and colour.
/// </summary>
public class LibraryBookData
{
	public string ID_NAME;
	public string OBJECT_NAME;
	public string TEXT_NAME;
	public string BOOK_COLOR;
}
