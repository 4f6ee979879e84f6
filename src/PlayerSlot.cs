/// <summary>
/// Struct per save slot: name, language and two tooltip-done flags.
/// </summary>
public struct PlayerSlot
{
	public int Slot;
	public string Name;
	public string CurrentLanguage;
	public bool HomeTooltipsComplete;
	public bool GameHubTooltipsComplete;
}
