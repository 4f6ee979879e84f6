/// <summary>
/// Five-value enumeration; Default is declared first, so it is the zero value a new field holds.
/// </summary>
public enum StickerSeason
{
	Default,
	Fall,
	Winter,
	Spring,
	Summer
}
