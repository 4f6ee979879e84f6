/// <summary>
/// Pairs a PlatformType with the store link string for it.
/// </summary>
public class PlatformButton
{
	public PlatformType type;
	public string storeLink;
}
