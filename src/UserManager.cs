using UnityEngine;

/// <summary>
/// The user's record. AdDisabled reads the "AdDisabled" choice that AdBannerManager.DisableAd stores.
/// </summary>
public class UserManager
{

	private const string AD_DISABLED_RECORD = "AdDisabled";

	private static UserManager _instance = null;

	public static UserManager GetInstance ()
	{
		if (_instance == null)
			_instance = new UserManager ();

		return _instance;
	}

	public bool AdDisabled
	{
		get { return PlayerPrefs.GetInt (AD_DISABLED_RECORD, 0) == 1; }
	}
}
