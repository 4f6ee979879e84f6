// Stand-in for DisplayMetricsAndroid: the screen's metrics, read from UnityEngine.Screen.
using UnityEngine;

public static class DisplayMetricsAndroid
{
	public static int WidthPixels { get; private set; }
	public static int HeightPixels { get; private set; }
	public static float XDPI { get; private set; }
	public static float YDPI { get; private set; }

	// Reads the metrics from Screen; an unknown dpi counts as Android's baseline 160.
	public static void DisplayMetricsAndroid1()
	{
		WidthPixels = Screen.width;
		HeightPixels = Screen.height;
		XDPI = YDPI = Screen.dpi > 0 ? Screen.dpi : 160f;
	}
}
