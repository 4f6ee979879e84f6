/// <summary>
/// A struct: flag changes made on a copy taken from a dictionary stay local until the copy is
/// stored back.
/// </summary>
public struct MessageData
{
	public int ID;
	public int DIFFICULTY;

	public string TITLE;
	public string SUBTITLE;
	public string BODY;
	public string DESCRIPTION;
	public string URL;
	public string LANGUAGE;
	public string CONTENT_TYPE;

	public bool READ;
	public bool FAVORITED;
	public bool TRASHED;
}
