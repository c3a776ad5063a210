using UnityEngine;

/// <summary>
/// The display's metrics as Android gives them, from the screen's size and dpi. A screen that
/// reports no dpi counts as Android's baseline of 160, so no density is 0.
/// </summary>
public static class DisplayMetricsAndroid
{

	private const float BASELINE_DPI = 160f;

	private static float Dpi
	{
		get { return Screen.dpi > 0 ? Screen.dpi : BASELINE_DPI; }
	}

	public static float Density
	{
		get { return Dpi / BASELINE_DPI; }
	}

	public static int DensityDPI
	{
		get { return (int) Dpi; }
	}

	public static int WidthPixels
	{
		get { return Screen.width; }
	}

	public static int HeightPixels
	{
		get { return Screen.height; }
	}

	// The user's font scale is the default 1, so text scales with the density.
	public static float ScaledDensity
	{
		get { return Density; }
	}

	public static float XDPI
	{
		get { return Dpi; }
	}

	public static float YDPI
	{
		get { return Dpi; }
	}
}
