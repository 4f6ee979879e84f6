/// <summary>
/// A struct, so it is copied on assignment: sign ID, sprite, colour, shape, voice-over and number.
/// </summary>
public struct CarSignData
{
	public int SIGN_ID;
	public string SIGN_SPRITE_NAME;
	public string SIGN_COLOR;
	public string SIGN_SHAPE;
	public string SIGN_VO_NAME;
	public int SIGN_NUMBER;
}
