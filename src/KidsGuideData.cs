/// <summary>
/// Field-only entry: an ID, a target age, English and Spanish pairs of titles, bodies, goals,
/// website text and URLs, and a HAS_APP flag with app text and store URLs.
/// </summary>
public class KidsGuideData
{
	public int ID;
	public string TITLE_TITLE_EN;
	public string TITLE_TITLE_ES;
	public string TITLE_BODY_EN;
	public string TITLE_BODY_ES;
	public string TARGET_AGE;
	public string LEARNING_GOALS_BODY_EN;
	public string LEARNING_GOALS_BODY_ES;
	public string WEBSITE_BODY_EN;
	public string WEBSITE_BODY_ES;
	public string WEBSITE_URL_EN;
	public string WEBSITE_URL_ES;
	public bool HAS_APP;
	public string APP_DESCRIPTION_EN;
	public string APP_DESCRIPTION_ES;
	public string APP_URL_IOS;
	public string APP_URL_ANDROID;
	public string APP_BODY_EN;
	public string APP_BODY_ES;
}
