/// <summary>
/// Holds compile-time text constants. Pop-up prompts and the parent tips title each come as an _EN
/// and _ES pair, so a caller picks the variant matching the current language. A further set holds
/// one name string per game. Being const, each value is copied into the code that reads it at build
/// time, so a change only takes effect once that code is rebuilt.
/// </summary>
public class GameStrings
{
	/// <summary>
	/// The two delete prompts use the same pairing; adding a language means adding a suffix to
	/// every pair.
	/// </summary>
	public const string POP_UP_DELETE_ALL_MESSAGES_EN = "Are you sure you want to trash all messages?";
	public const string POP_UP_DELETE_ALL_MESSAGES_ES = "¿Está seguro que desea enviar a la papelera todos los mensajes?";
	
	public const string POP_UP_DELETE_ALL_STICKERS_EN = "Are you sure you want to delete all stickers?";
	public const string POP_UP_DELETE_ALL_STICKERS_ES = "¿Seguro que quieres tirar todas las pegatinas a la basura?";
	
	/// <summary>
	/// Every game's keep-playing prompt has identical wording but its own constant, so one game's
	/// text can change without touching the others.
	/// </summary>
	public const string POP_UP_IN_THE_GARDEN_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_IN_THE_GARDEN_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_BATH_TIME_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_BATH_TIME_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_AT_THE_ZOO_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_AT_THE_ZOO_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_AT_A_PARTY_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_AT_A_PARTY_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_KITCHEN_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_KITCHEN_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_IN_THE_CAR_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_IN_THE_CAR_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_PLAYTIME_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_PLAYTIME_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_RESTAURANT_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_RESTAURANT_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_PLAYGROUND_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_PLAYGROUND_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_GROCERY_STORE_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_GROCERY_STORE_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_LIBRARY_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_LIBRARY_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_IN_TOWN_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_IN_TOWN_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	public const string POP_UP_ON_A_BUS_OR_TRAIN_KEEP_PLAYING_EN = "Do you want to keep playing?";
	public const string POP_UP_ON_A_BUS_OR_TRAIN_KEEP_PLAYING_ES = "¿Quieres seguir jugando?";
	
	/// <summary>
	/// Heading text in both languages, paired the same way as the prompts.
	/// </summary>
	public const string PARENT_TIPS_TITLE_EN = "PARENT TIPS";
	public const string PARENT_TIPS_TITLE_ES = "PADRES CONSEJOS";
	
	/// <summary>
	/// One name per game, each built as strings_game_ plus the game name in lower case with
	/// underscores. A new game would follow the same pattern.
	/// </summary>
	public const string AT_A_PARTY_STRINGS = "strings_game_at_a_party";
	public const string AT_THE_ZOO_STRINGS = "strings_game_at_the_zoo";
	public const string BATH_TIME_STRINGS = "strings_game_bath_time";
	public const string GROCERY_STORE_STRINGS = "strings_game_grocery_store";
	public const string IN_THE_CAR_STRINGS = "strings_game_in_the_car";
	public const string IN_THE_GARDEN_STRINGS = "strings_game_in_the_garden";
	public const string IN_TOWN_STRINGS = "strings_game_in_town";
	public const string KITCHEN_STRINGS = "strings_game_kitchen";
	public const string LIBRARY_STRINGS = "strings_game_library";
	public const string ON_A_BUS_OR_TRAIN_STRINGS = "strings_game_on_a_bus_or_train";
	public const string PLAY_TIME_STRINGS = "strings_game_play_time";
	public const string PLAYGROUND_STRINGS = "strings_game_playground";
	public const string RESTAURANT_STRINGS = "strings_game_restaurant";
	public const string STICKERS_STRINGS = "strings_game_stickers";
}
