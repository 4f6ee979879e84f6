// A struct: SaveManager copies a slot out of PlayerSlots, changes it and writes it back.
public struct PlayerSlot
{
	public int Slot;
	public string Name;
	public string CurrentLanguage;
	public bool HomeTooltipsComplete;
	public bool GameHubTooltipsComplete;
}
