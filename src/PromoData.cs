/// <summary>
/// Struct: name, ID, read flag, language, title, body, image URL and date string.
/// </summary>
public struct PromoData
{
	public string NAME;
	public int ID;
	public bool READ;
	public string LANGUAGE;
	public string TITLE;
	public string BODY;
	public string IMAGE_URL;
	public string DATE;
}
