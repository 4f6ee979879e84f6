/// <summary>
/// Last message, activity and resource IDs, each kept separately for English and Spanish.
/// </summary>
public class IDData
{
	public string NAME;
	public int LAST_MESSAGE_ID_EN;
	public int LAST_MESSAGE_ID_ES;
	public int LAST_ACTIVITY_ID_EN;
	public int LAST_ACTIVITY_ID_ES;
	public int LAST_RESOURCE_ID_EN;
	public int LAST_RESOURCE_ID_ES;
}
