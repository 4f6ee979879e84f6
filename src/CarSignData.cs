// A struct: CarRoadSign.initRoadSign writes its own number into the entry it holds, and each sign
// must be judged by its own number (GameInTheCar.isCorrectSign), not by the last sign placed.
public struct CarSignData
{
	public int SIGN_ID;
	public string SIGN_SPRITE_NAME;
	public string SIGN_COLOR;
	public string SIGN_SHAPE;
	public string SIGN_VO_NAME;
	public int SIGN_NUMBER;
}
