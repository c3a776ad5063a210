/*
 * Manages banner and full-screen ads through three ad libraries: Facebook Audience Network, AdMob
 * and Chartboost. Start reads stored preferences, sets up full-screen ads, and picks a Facebook or
 * AdMob banner when the screen has room. It then starts a coroutine that asks a geo-IP service and
 * a config service whether Facebook ads are allowed, and stores the answer. Full-screen ads rotate
 * among the three networks, and the networks not ready are requested again after each attempt.
 * PlayerPrefs holds both the disable record and the Facebook permission; DisableAd and EnableAd
 * flip the first while hiding or restoring banners.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using AudienceNetwork;

public class AdBannerManager : MonoBehaviour
{

	private const string MY_AD_LOG = "MyAdLog";
	/// <summary>
	/// Stored as 1 when the config service answered "true" and 0 otherwise; only Start reads it
	/// into facebookAdsAllowedFlag.
	/// </summary>
	private const string FACEBOOK_ADS_ALLOWED_RECORD = "FacebookAdsAllowedRecord";
	/// <summary>
	/// A value of 1 means ads are turned off; WillDisplayAD, IsAdDisabled and Start read it, and
	/// DisableAd and EnableAd write it.
	/// </summary>
	private const string RECORD_NAME = "AdDisabled";
	/// <summary>
	/// Minimum spare height, in units of a 640-wide layout, that WillDisplayAD requires before a
	/// banner is shown.
	/// </summary>
	public const int DEFINE_BANNER_HEIGHT = 85;
	/// <summary>
	/// Rotation order is 1 to 3. INTERSTITIAL_TYPE_MAX is one past the last type, where
	/// ShowInterstitialAD wraps back to the first.
	/// </summary>
	private const int INTERSTITIAL_TYPE_CB = 1;
	private const int INTERSTITIAL_TYPE_FACEBOOK = 2;
	private const int INTERSTITIAL_TYPE_ADMOB = 3;
	private const int INTERSTITIAL_TYPE_MAX = 4;

	// Facebook code
	private bool facebookAdsAllowedFlag = false;
	private AdView adBannerView;
	private AudienceNetwork.InterstitialAd interstitialFacebookAd;
	/// <summary>
	/// Set by the Facebook load callback and cleared when ShowInterstitialAD shows the ad; it gates
	/// the Facebook slot of the rotation.
	/// </summary>
	private bool isFacebookInterstitialLoaded = false;

	// Admob code
	private BannerView bannerView;
	private GoogleMobileAds.Api.InterstitialAd interstitial;

	/// <summary>
	/// Set in Start, so GetInstance returns null until an instance has started.
	/// </summary>
	private static AdBannerManager _instance = null;

	private int adDisabled = 0;

	private bool requesting = false;

	private string facebookBannerId = "YOUR_FACEBOOK_BANNER_PLACEMENT_ID";
	private string facebookInterstitialId = "YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID";
	private string admobBannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
	private string admobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	/// <summary>
	/// Network tried first by the next ShowInterstitialAD; after a show it points to the network
	/// after the one shown.
	/// </summary>
	private int interstitialNextType = INTERSTITIAL_TYPE_CB;

	/// <summary>
	/// Vertical banner position that TestBannerUp and TestBannerDown move in steps of 10.
	/// </summary>
	private int testY = 620;

	private int _facebookBannerHeight = 50;

	/// <summary>
	/// Addresses of the geo-IP service and of the ads-config service that CheckCountry asks.
	/// </summary>
	public string countryServiceUrl = "http://api.wipmania.com/";
	public string adsConfigServiceUrl = "https://ads-config.example/";

	void Start ()
	{

		_instance = this;

		Debug.Log ("MyAdLog AdBannerManager  Start enter *****  add test device ");

		// Read before InterstitialADInit and the banner request, because both branch on the
		// Facebook flag.
		int facebookAdsAllowedRecord = PlayerPrefs.GetInt (FACEBOOK_ADS_ALLOWED_RECORD, 0);

		if (facebookAdsAllowedRecord == 1)
		{
			facebookAdsAllowedFlag = true;
		}
		else
		{
			facebookAdsAllowedFlag = false;
		}

		// A missing record reads as 0, meaning ads are enabled.
		adDisabled = PlayerPrefs.GetInt (RECORD_NAME);

		InterstitialADInit ();
		Debug.Log ("MyAdLog AdBannerManager  InterstitialADInit  pass  ");

		if (WillDisplayAD ())
		{

			// A Facebook banner that fails to load switches to AdMob, so AdMob serves the banner
			// when Facebook is not allowed or fails.
			if (facebookAdsAllowedFlag)
			{

				RequestFacebookBanner ();

			}
			else
			{
				RequestAdmobBanner ();
			}
		}

		// Runs last; its answer only changes the stored record, which this Start has already read,
		// so it takes effect at the next Start.
		StartCoroutine ("CheckCountry");

	}

	private IEnumerator CheckCountry ()
	{
		Debug.Log ("MyAdLog  !!!!!!!! www CheckCountry  starting");
	    // The two requests run in sequence: the reply to this first one holds the country code,
	    // which the second request passes to the config service.
	    WWW wwwCountryData = new WWW  (countryServiceUrl);
		yield return wwwCountryData;

		// On either request's error the stored Facebook record is left as it was.
		if (wwwCountryData.error != null)
		{
			Debug.Log ("MyAdLog  !!!!!!!! www get country code error:" + wwwCountryData.error);
		}
		else
		{


			Debug.Log ("MyAdLog  !!!!!!!! www get country code succeed   text=" + wwwCountryData.text);
			string wholeSentenceBeforeCID = wwwCountryData.text;

			// Takes everything after the first "<br>". If the marker is missing, IndexOf gives -1
			// and the text from index 3 on (none, in a shorter reply) is sent as the country.
			string cID = wholeSentenceBeforeCID.Substring (System.Math.Min (wholeSentenceBeforeCID.IndexOf ("<br>") + 4, wholeSentenceBeforeCID.Length));
			Debug.Log ("MyAdLog  !!!!!!!! www get country code succeed   cID=" + cID);

			WWW wwwConfigData = new WWW (adsConfigServiceUrl + "AdsConfig/FacebookAdsConfig.php?game=CharmHeroes&country=" + cID); 
			yield return wwwConfigData;

			if (wwwConfigData.error != null)
				Debug.Log ("MyAdLog  !!!!!!!! www get ads config error:" + wwwConfigData.error);
			else
			{
				string res = wwwConfigData.text.Trim ();

				Debug.Log ("MyAdLog  !!!!!!!! www get country code succeed   res=" + res);

				// Only the exact trimmed text "true" allows Facebook; an empty reply or any other
				// text stores 0.
				if (res.Equals ("true"))
				{
					PlayerPrefs.SetInt (FACEBOOK_ADS_ALLOWED_RECORD, 1);
					PlayerPrefs.Save ();
					Debug.Log ("MyAdLog  !!!!!!!! www get country code succeed   set FACEBOOK ads TRUE");
				}
				else
				{
					PlayerPrefs.SetInt (FACEBOOK_ADS_ALLOWED_RECORD, 0);
					PlayerPrefs.Save ();
					Debug.Log ("MyAdLog  !!!!!!!! www get country code succeed   set FACEBOOK ads FLASE");
				}
			}
		}

	}
	

	/////////////////////////////////////////////////
	///////////////////start banner code
	/////////////////////////////////////////////////

	public static bool WillDisplayAD ()
	{

		if (PlayerPrefs.GetInt (RECORD_NAME) == 1)
			return false;

		// Scales the screen to 640 wide and keeps what is left beyond a 960-tall layout, split
		// between top and bottom. For 1080x1920: 1920*640/1080 ≈ 1137.8, minus 960 is 177.8, and
		// halved is 88.9, which meets 85, so the result is true; a 640x960 screen leaves 0 and
		// gets no banner.
		if ((Screen.height * 640.0f / Screen.width - 960.0f) / 2.0f >= DEFINE_BANNER_HEIGHT)
			return true;
		else
			return false;
	}

	public static AdBannerManager GetInstance ()
	{

		return _instance;
	}

	public static bool IsAdDisabled ()
	{

		if (PlayerPrefs.GetInt (RECORD_NAME) == 1)
			return true;
		else
			return false;
	}

	public void DisableAd ()
	{



		adDisabled = 1;
		PlayerPrefs.SetInt (RECORD_NAME, adDisabled);
		PlayerPrefs.Save ();

		if (bannerView != null)
		{

			// The AdMob banner is only hidden and kept, so EnableAd can show it again; the
			// Facebook banner below is disposed and has to be requested anew.
			bannerView.Hide ();
		}

		if (adBannerView != null)
		{



			adBannerView.Dispose ();
			adBannerView = null;
		}

	}

	public void EnableAd ()
	{
		adDisabled = 0;
		PlayerPrefs.SetInt (RECORD_NAME, adDisabled);
		PlayerPrefs.Save ();

		if (bannerView != null)
		{
			bannerView.Show ();
		}

		if (adBannerView != null)
		{
			// The y value is the screen height divided by the scaled density, less the banner's
			// height of 50; for example 1920 / 3 = 640, which gives 590.
			adBannerView.Show (Screen.height / DisplayMetricsAndroid.ScaledDensity - 50f);
		}
		// DisableAd disposed the Facebook banner, so a new one is requested.
		else if (facebookAdsAllowedFlag && WillDisplayAD ())
		{
			RequestFacebookBanner ();
		}

		// A Start with ads disabled skipped the full-screen ads; they are set up now.
		if (interstitial == null)
		{
			InterstitialADInit ();
		}
	}


	/////////////////////////////////////////////////
	///////////////////end banner code 
	/////////////////////////////////////////////////


	/////////////////////////////////////////////////
	///////////////////start interstitial code
	/////////////////////////////////////////////////



	private void InterstitialADInit ()
	{

		// Gated by UserManager's AdDisabled flag, not by the stored record read in Start. Ads from
		// all three networks are cached or requested in advance, so ShowInterstitialAD can find
		// them ready.
		if (!UserManager.GetInstance ().AdDisabled)
		{
			Debug.Log ("MyAdLog  @@@@@@@@@@@@@@@@@@@@@@@@@@@@  Start  call CBBinding init");

			ChartboostSDK.CBExternal.cacheInterstitial (ChartboostSDK.CBLocation.Default);

			ChartboostSDK.CBExternal.cacheMoreApps (ChartboostSDK.CBLocation.Default);

			RequestInterstitial ();

			RequestFacebookInterstitial ();
		}

	}


	public void ShowInterstitialAD ()
	{
		if (!UserManager.GetInstance ().AdDisabled)
		{
			Debug.Log ("MyAdLogMMMMMMMMMMM  CB cache = " + ChartboostSDK.CBExternal.hasInterstitial (ChartboostSDK.CBLocation.Default));

			Debug.Log ("MyAdLog  MMMMMMMMMMM  Facebook cache =" + isFacebookInterstitialLoaded);

			Debug.Log ("MyAdLogMMMMMMMMMMM  Admob cache = " + interstitial.IsLoaded ());


			int nextType = interstitialNextType;

			int ADSType = 0;

			// Tries each of the three networks at most once, starting at interstitialNextType and
			// wrapping from 3 back to 1; a show sets i to 100 to leave the loop. For example, with
			// next = 2 and no Facebook ad loaded, AdMob (3) is tried next; if it is loaded it
			// shows, and next becomes 1.
			for (int i = 0; i < INTERSTITIAL_TYPE_ADMOB; i++)
			{

				switch (nextType)
				{

				case INTERSTITIAL_TYPE_CB: 
					if (ChartboostSDK.CBExternal.hasInterstitial (ChartboostSDK.CBLocation.Default))
					{

						Debug.Log ("MyAdLog  ShowInterstitialAD  enter  Displayed Chartboost ==== ");
						i = 100;
						interstitialNextType = INTERSTITIAL_TYPE_FACEBOOK;
						ChartboostSDK.CBExternal.showInterstitial (ChartboostSDK.CBLocation.Default);
						ADSType = INTERSTITIAL_TYPE_CB;
					}
					break;

				case INTERSTITIAL_TYPE_FACEBOOK: 
					if (facebookAdsAllowedFlag && isFacebookInterstitialLoaded)
					{
						Debug.Log ("MyAdLog  ShowInterstitialAD  enter  Displayed Facebook Interstitial ==== ");
						i = 100;
						interstitialNextType = INTERSTITIAL_TYPE_ADMOB;
						interstitialFacebookAd.Show ();
						// Cleared at once so the same ad is not offered again before a new one
						// loads.
						isFacebookInterstitialLoaded = false;

						Debug.Log ("MyAdLogHas cached facebook ads. Display it");
						ADSType = INTERSTITIAL_TYPE_FACEBOOK;
					}
					break;

				case INTERSTITIAL_TYPE_ADMOB: 
					if (interstitial.IsLoaded ())
					{

						Debug.Log ("MyAdLog  ShowInterstitialAD  enter  Displayed AdMob ==== ");
						i = 100;
						interstitialNextType = INTERSTITIAL_TYPE_CB;
						interstitial.Show ();
						ADSType = INTERSTITIAL_TYPE_ADMOB;
					}
					break;
				}
				nextType++;
				if (nextType >= INTERSTITIAL_TYPE_MAX)
					nextType = INTERSTITIAL_TYPE_CB;
			}

			// Refills after the attempt: if nothing was shown, all three networks are requested;
			// otherwise only the networks not ready are requested.
			switch (ADSType)
			{
			case 0: //no ads has loaded yet
				//request them all
				Debug.Log ("MyAdLog  _+_+_+_+_+_+_+_+  start cache all ADS");
				RequestInterstitial ();
				RequestFacebookInterstitial ();
				ChartboostSDK.CBExternal.cacheInterstitial (ChartboostSDK.CBLocation.Default);
				break;

			case INTERSTITIAL_TYPE_CB://only cb ads has shown 
				//request admob and fb ads
				Debug.Log ("MyAdLog  MMMMMMMMMMM  start cache CB and unity and Admob");

				if (!ChartboostSDK.CBExternal.hasInterstitial (ChartboostSDK.CBLocation.Default))
				{
					Debug.Log ("MyAdLog_+_+_+_+_+_+_+_+  start cache CB");
					ChartboostSDK.CBExternal.cacheInterstitial (ChartboostSDK.CBLocation.Default);
				}
				if (!interstitial.IsLoaded ())
				{
					Debug.Log ("MyAdLog_+_+_+_+_+_+_+_+  start cache Admob");
					RequestInterstitial ();
				}
				RequestFacebookInterstitial ();
				break;

			// No new Facebook ad is requested here; the next one comes from a later call that
			// lands in another case.
			case INTERSTITIAL_TYPE_FACEBOOK://only facebook ads has shown 
				Debug.Log ("MyAdLogMMMMMMMMMMM  start cache CB and Admob");
				if (!ChartboostSDK.CBExternal.hasInterstitial (ChartboostSDK.CBLocation.Default))
				{
					Debug.Log ("MyAdLog_+_+_+_+_+_+_+_+  start cache CB");
					ChartboostSDK.CBExternal.cacheInterstitial (ChartboostSDK.CBLocation.Default);
				}
				if (!interstitial.IsLoaded ())
				{
					Debug.Log ("MyAdLog_+_+_+_+_+_+_+_+  start cache ADmob");
					RequestInterstitial ();
				}
				break;


			case INTERSTITIAL_TYPE_ADMOB://only ADmob ads has shown
				Debug.Log ("MyAdLogMMMMMMMMMMM  start cache CB and Upsight");
				if (!ChartboostSDK.CBExternal.hasInterstitial (ChartboostSDK.CBLocation.Default))
				{
					Debug.Log ("MyAdLog_+_+_+_+_+_+_+_+  start cache CB");
					ChartboostSDK.CBExternal.cacheInterstitial (ChartboostSDK.CBLocation.Default);
				}
				RequestFacebookInterstitial ();
				break;
			}

		}

	}


	/// <summary>
	/// Lowers testY by 10, shows the Facebook banner at the new position, and refreshes the UI test
	/// text; TestBannerDown does the same with +10.
	/// </summary>
	public void TestBannerUp ()
	{
		if (adBannerView != null)
		{
			
			testY -= 10;
			adBannerView.Show (testY);
		}

		Debug.Log ("testY=" + testY);

		MyUIRoot.GetInstance ().DisplayTestText ();
	}

	public void TestBannerDown ()
	{
		if (adBannerView != null)
		{
			
			testY += 10;
			adBannerView.Show (testY);
		}
		Debug.Log ("testY=" + testY);


		MyUIRoot.GetInstance ().DisplayTestText ();
	}



	/////////////////////////////////////////////////
	///////////////////start facebook code 
	/////////////////////////////////////////////////

	private void RequestFacebookBanner ()
	{
		Debug.Log ("MyAdLog  RequestFacebookBanner enter---");

		// Any earlier Facebook banner is disposed first, so only one exists at a time.
		if (adBannerView != null)
		{
			adBannerView.Dispose ();
			adBannerView = null;
		}
			

		adBannerView = new AdView (facebookBannerId, AudienceNetwork.AdSize.BANNER_HEIGHT_50);

		adBannerView.Register (this.gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		adBannerView.AdViewDidLoad = (delegate() {

			Debug.Log ("MyAdLogAd view loaded. Show y pos=" + (Screen.height / 2 - 50));
			Debug.Log ("MyAdLogAd view loaded. Show Density=" + DisplayMetricsAndroid.Density);
			Debug.Log ("MyAdLogAd view loaded. Show DensityDPI=" + DisplayMetricsAndroid.DensityDPI);
			Debug.Log ("MyAdLogAd view loaded. Show WidthPixels=" + DisplayMetricsAndroid.WidthPixels);
			Debug.Log ("MyAdLogAd view loaded. Show HeightPixels=" + DisplayMetricsAndroid.HeightPixels);
			Debug.Log ("MyAdLogAd view loaded. Show ScaledDensity=" + DisplayMetricsAndroid.ScaledDensity);
			Debug.Log ("MyAdLogAd view loaded. Show XDPI=" + DisplayMetricsAndroid.XDPI);
			Debug.Log ("MyAdLogAd view loaded. Show YDPI=" + DisplayMetricsAndroid.YDPI);
			// Uses the same position formula as EnableAd.
			adBannerView.Show (Screen.height / DisplayMetricsAndroid.ScaledDensity - 50f);

		});

		// Handle ad errors by reloading the ad with Admob 
		adBannerView.AdViewDidFailWithError = (delegate(string error) {
			Debug.Log ("MyAdLogAd view failed to load with error: " + error);
			// Each Facebook failure requests an AdMob banner instead.
			RequestAdmobBanner ();
		});

		adBannerView.AdViewWillLogImpression = (delegate() {
			Debug.Log ("MyAdLogAd view logged impression.");
		});

		adBannerView.AdViewDidClick = (delegate() {
			Debug.Log ("MyAdLogAd view clicked.");
		});

		adBannerView.LoadAd ();
	}

	/////////////////////////////////////////////////
	///////////////////start Admob code 
	/////////////////////////////////////////////////

	private void RequestAdmobBanner ()
	{
		Debug.Log ("MyAdLog  RequestAdmobBanner enter---");
		// Destroys the previous AdMob banner, so a retry replaces it instead of adding another.
		if (bannerView != null)
		{
			bannerView.Destroy ();
			bannerView = null;
		}

		bannerView = new BannerView (admobBannerId, GoogleMobileAds.Api.AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd (createAdRequest ());

	}

	/////////////////////////////////////////////////
	///////////////////start Facebook Interstitial code 
	/////////////////////////////////////////////////

	private void RequestFacebookInterstitial ()
	{
		// Returns at once unless Facebook ads were allowed at Start, so callers need not check the
		// flag.
		if (!facebookAdsAllowedFlag)
			return;
		
		Debug.Log ("MyAdLog  RequestFacebookInterstitial  enter  facebookAdsAllowedFlag=" + facebookAdsAllowedFlag);
		if (interstitialFacebookAd != null)
		{
			interstitialFacebookAd.Dispose ();
			interstitialFacebookAd = null;
		}

		interstitialFacebookAd = new AudienceNetwork.InterstitialAd (facebookInterstitialId);
		interstitialFacebookAd.Register (this.gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		interstitialFacebookAd.InterstitialAdDidLoad = (delegate() {
			Debug.Log ("MyAdLogFacebook Interstitial ad loaded.");
			// Only this callback sets the flag to true; ShowInterstitialAD reads it.
			isFacebookInterstitialLoaded = true;

		});

		interstitialFacebookAd.InterstitialAdDidFailWithError = (delegate(string error) {

			Debug.Log ("MyAdLogFacebook Interstitial ad failed to load with error: " + error);

		});

		interstitialFacebookAd.InterstitialAdWillLogImpression = (delegate() {
			Debug.Log ("MyAdLogFacebook Interstitial ad logged impression.");
		});

		interstitialFacebookAd.InterstitialAdDidClick = (delegate() {
			Debug.Log ("MyAdLogFacebook Interstitial ad clicked.");
		});

		// Initiate a request to load an ad.
		interstitialFacebookAd.LoadAd ();
	}

	/////////////////////////////////////////////////
	///////////////////start Admob Interstitial code 
	/////////////////////////////////////////////////

	private void RequestInterstitial ()
	{
		Debug.Log ("MyAdLog  RequestInterstitial  enter");
		// Replaces any previous AdMob interstitial, so each call starts a fresh load.
		if (interstitial != null)
		{
			interstitial.Destroy ();
			interstitial = null;
		}
		interstitial = new GoogleMobileAds.Api.InterstitialAd (admobInterstitialId);

		// Called when an ad request has successfully loaded.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.OnAdOpening += HandleInterstitialOpened;
		// Called when the ad is closed.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// Load the interstitial with the request.
		interstitial.LoadAd (createAdRequest ());

	}

	/// <summary>
	/// Builds the same targeted request for both the AdMob banner and the AdMob interstitial.
	/// </summary>
	private GoogleMobileAds.Api.AdRequest createAdRequest ()
	{
		return new GoogleMobileAds.Api.AdRequest.Builder ()
			.AddKeyword ("game")
			.SetGender (GoogleMobileAds.Api.Gender.Male)
			.SetBirthday (new System.DateTime (1985, 1, 1))
			.TagForChildDirectedTreatment (false)
			.AddExtra ("color_bg", "9B30FF")
			.Build ();
	}

	void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ())
		{
			interstitial.Show ();
		}
		else
		{
			MonoBehaviour.print ("Interstitial is not ready yet.");
		}
	}

	public void HandleAdLoaded (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("MyAdLogAdmob banner HandleAdLoaded event received.");
		// Checks the stored record, so a banner that finishes loading after DisableAd stays
		// hidden.
		if (!IsAdDisabled ())
			bannerView.Show ();
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("MyAdLogAdmob banner HandleFailedToReceiveAd event received with message: " + args.Message);
		// Requests a fresh AdMob banner right away after each failure.
		RequestAdmobBanner ();
	}

	public void HandleAdOpened (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("MyAdLogAdmob banner HandleAdOpened event received");
	}

	void HandleAdClosing (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("MyAdLogAdmob banner HandleAdClosing event received");
	}

	public void HandleAdClosed (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("MyAdLogAdmob banner HandleAdClosed event received");
	}


	public void HandleAdLeftApplication (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("MyAdLogAdmob banner HandleAdLeftApplication event received");
	}

	public void HandleInterstitialLoaded (object sender, System.EventArgs args)
	{
		Debug.Log ("MyAdLog  HandleInterstitialLoaded event received.");
		MonoBehaviour.print ("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log ("MyAdLog  HandleInterstitialFailedToLoad event received with message: " + args.Message);
		MonoBehaviour.print ("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialClosed event received");
		// Loads the next AdMob interstitial as soon as one is closed, which refills the rotation's
		// AdMob slot.
		RequestInterstitial ();
	}

	public void HandleInterstitialLeftApplication (object sender, System.EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialLeftApplication event received");
	}


}
