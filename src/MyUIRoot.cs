using UnityEngine;

/// <summary>
/// The UI root. Its test text shows the figures a tester places the banner by.
/// </summary>
public class MyUIRoot : MonoBehaviour
{

	private static MyUIRoot _instance = null;

	void Awake ()
	{
		_instance = this;
	}

	public static MyUIRoot GetInstance ()
	{
		return _instance;
	}

	public void DisplayTestText ()
	{
		Debug.Log ("Test text: screen " + Screen.width + "x" + Screen.height + ", dpi " + DisplayMetricsAndroid.DensityDPI
			+ ", density " + DisplayMetricsAndroid.Density + ", scaled density " + DisplayMetricsAndroid.ScaledDensity);
	}
}
