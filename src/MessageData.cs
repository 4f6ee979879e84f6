// One message of the news feed or of a location's activity/resource list. A struct: callers copy it,
// change READ/FAVORITED/TRASHED and write it back into PushNotificationManager.messagesDictionary.
// A blank one (new MessageData()) has null strings; PushNotificationManager fills missing strings with
// string.Empty, since callers compare them with string.Empty.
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
