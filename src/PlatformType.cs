// Names are matched against the catalogue's lower-case "platform" strings (MAJParser tries values 0..9).
public enum PlatformType
{
	None,
	android,
	android_phone,
	android_tablet
}
