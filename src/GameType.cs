/// <summary>
/// None is zero, so an unset GameType field reads as None.
/// </summary>
public enum GameType
{
	None,
	popular,
	featured,
	all
}
