// Same values as PMGameData.GAME_*.
public enum GameSceneIndexes
{
	/// <summary>
	/// Numbering starts at 4 and rises by one per member up to STICKERS at 17.
	/// </summary>
	ANIMALS = 4,
	COOKING = 5,
	BUS = 6,
	BATH = 7,
	GARDEN = 8,
	PLAYROOM = 9,
	FEAST = 10,
	PLAYGROUND = 11,
	PARTY = 12,
	TOWN = 13,
	GROCERIES = 14,
	CAR = 15,
	LIBRARY = 16,
	STICKERS = 17
}
