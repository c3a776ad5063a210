/*
 * Drives the example's ad manager through its scene and button presses and checks the lines the ad
 * networks and handler log. It covers which banner shows at start, how the AdDisabled and
 * FacebookAdsAllowedRecord records steer it, the order in which ShowInterstitialAD picks
 * Chartboost and then AdMob or Audience Network, and the retries after a failed load. Records are
 * stored before StartGame so they are in force when the scene starts. Press returns only the log
 * of that press, while Log holds everything since the last Restart.
 */
using System.Collections.Generic;
using System.Reflection;
using AudienceNetwork;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	private const string FACEBOOK_RECORD = "FacebookAdsAllowedRecord";
	/// <summary>
	/// Each test appends the state word it expects, so showing, hiding and disposing are all
	/// matched against the same placement.
	/// </summary>
	private const string ADMOB_BANNER = "AdMob banner YOUR_ADMOB_BANNER_UNIT_ID at the Bottom: ";
	private const string FACEBOOK_BANNER = "Audience Network banner YOUR_FACEBOOK_BANNER_PLACEMENT_ID: ";

	[Fact]
	public void StartCachesAFullScreenAdOnEachNetworkAndShowsTheAdmobBanner ()
	{
		StartGame ();
		Assert.Contains ("Chartboost: interstitial at Default cached", Log);
		Assert.Contains ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID: loaded", Log);
		Assert.Contains (ADMOB_BANNER + "shown", Log);
		// With the record unset, Audience Network is never touched at start.
		Assert.DoesNotContain ("Audience Network", Log);
		Assert.Contains ("www CheckCountry  starting", Log);
	}

	[Fact]
	public void StartWithFacebookAllowedShowsItsBannerAtTheBottom ()
	{
		Store (FACEBOOK_RECORD, 1);
		StartGame ();
		Assert.Contains ("Audience Network interstitial YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID: loaded", Log);
		// At 480 dpi the logged density is 3, so the 1080x2160 screen is 360 by 720 in those
		// units: a full-width banner 50 high at the bottom sits at y 720 - 50 = 670.
		Assert.Contains (FACEBOOK_BANNER + "shown at y 670, 360 by 50", Log);
		Assert.DoesNotContain ("AdMob banner", Log);
	}

	[Fact]
	public void WillDisplayADNeedsSpareHeightBelowTheGameAndAdsEnabled ()
	{
		// The default 1080x2160 screen has a height to width ratio of 2, which leaves room under
		// the game; 1536x2048 is only about 1.33, so the same call turns false.
		Assert.True (AdBannerManager.WillDisplayAD ());
		Screen.width = 1536;
		Screen.height = 2048;
		Assert.False (AdBannerManager.WillDisplayAD ());
		// The tall screen is restored first, so the next false comes from the AdDisabled record
		// alone.
		Screen.width = 1080;
		Screen.height = 2160;
		Store ("AdDisabled", 1);
		Assert.False (AdBannerManager.WillDisplayAD ());
		Assert.True (AdBannerManager.IsAdDisabled ());
	}

	[Fact]
	public void DisableAdHidesTheAdmobBannerAndEnableAdShowsItAgain ()
	{
		StartGame ();
		Assert.Contains (ADMOB_BANNER + "hidden", Press ("AdBannerManager DisableAd"));
		Assert.True (AdBannerManager.IsAdDisabled ());
		Assert.Contains (ADMOB_BANNER + "shown", Press ("AdBannerManager EnableAd"));
		Assert.False (AdBannerManager.IsAdDisabled ());
	}

	[Fact]
	public void DisableAdIsStillInForceAfterARestart ()
	{
		StartGame ();
		Press ("AdBannerManager DisableAd");
		// Restart clears the log, so the asserts see only the second start; the stored disable
		// must stop both the banner request and the Chartboost caching.
		Restart ();
		StartGame ();
		Assert.DoesNotContain ("RequestAdmobBanner", Log);
		Assert.DoesNotContain ("Chartboost", Log);
	}

	[Fact]
	public void DisableAdDisposesTheFacebookBannerAndEnableAdShowsANewOne ()
	{
		Store (FACEBOOK_RECORD, 1);
		StartGame ();
		// The Facebook banner is disposed rather than hidden, so EnableAd has to build a new one,
		// again at y 670.
		Assert.Contains (FACEBOOK_BANNER + "disposed", Press ("AdBannerManager DisableAd"));
		Assert.Contains (FACEBOOK_BANNER + "shown at y 670", Press ("AdBannerManager EnableAd"));
	}

	[Fact]
	public void EnableAdAfterAStartWithAdsDisabledReadiesTheFullScreenAds ()
	{
		// A start with ads disabled caches nothing, so the full-screen ad shown after EnableAd
		// must have been readied by EnableAd itself.
		Store ("AdDisabled", 1);
		StartGame ();
		Press ("AdBannerManager EnableAd");
		string log = Press ("AdBannerManager ShowInterstitialAD");
		Assert.Contains ("Chartboost: interstitial at Default shown full screen", log);
	}

	[Fact]
	public void ABannerThatLoadsAfterDisableAdStaysHidden ()
	{
		// Only one frame runs after loading, so the AdMob banner's load completes during the
		// DisableAd press and must not show.
		ExampleHost.LoadScene (NO_SERVER);
		EngineLoop.Frame ();
		string log = Press ("AdBannerManager DisableAd");
		Assert.Contains ("HandleAdLoaded event received", log);
		Assert.DoesNotContain (ADMOB_BANNER + "shown", log);
	}

	[Fact]
	public void ShowInterstitialADStartsWithChartboostAndSkipsFacebookWhenNotAllowed ()
	{
		StartGame ();
		// The first call uses the Chartboost ad cached at start and caches the next one; the
		// second moves on to AdMob because the Facebook record is unset.
		string first = Press ("AdBannerManager ShowInterstitialAD");
		Assert.Contains ("Chartboost: interstitial at Default shown full screen", first);
		Assert.Contains ("Chartboost: interstitial at Default cached", first);
		string second = Press ("AdBannerManager ShowInterstitialAD");
		Assert.Contains ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID: shown full screen", second);
		Assert.DoesNotContain ("Audience Network", second);
		// The closed AdMob ad is replaced by a new one.
		Assert.Contains ("HandleInterstitialClosed", second);
		Assert.Contains ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID: loaded", second);
	}

	[Fact]
	public void ShowInterstitialADShowsFacebookAfterChartboostWhenAllowed ()
	{
		Store (FACEBOOK_RECORD, 1);
		StartGame ();
		Press ("AdBannerManager ShowInterstitialAD");
		// With the record set, the second call picks Audience Network instead of AdMob.
		string second = Press ("AdBannerManager ShowInterstitialAD");
		Assert.Contains ("Audience Network interstitial YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID: shown full screen", second);
		Assert.Contains ("Facebook Interstitial ad logged impression", second);
		Assert.DoesNotContain ("AdMob interstitial", second);
	}

	[Fact]
	public void ShowInterstitialADWithNoneReadyRequestsAllThree ()
	{
		// No banner on this screen, so only the full-screen ads ask the networks.
		Screen.width = 1536;
		Screen.height = 2048;
		Store (FACEBOOK_RECORD, 1);
		// GameTest resets these flags for each test. With all three networks failing to fill,
		// nothing is ready when the button is pressed, so each network is asked again and nothing
		// is shown.
		CBExternal.NoFill = AdMobAd.NoFill = AudienceNetworkAd.NoFill = true;
		StartGame ();
		string log = Press ("AdBannerManager ShowInterstitialAD");
		Assert.Contains ("start cache all ADS", log);
		Assert.Contains ("Chartboost: caches interstitial", log);
		Assert.Contains ("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID: loads", log);
		Assert.Contains ("Audience Network interstitial YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID: loads", log);
		Assert.DoesNotContain ("shown full screen", log);
	}

	[Fact]
	public void ShowInterstitialADShowsNothingWhenTheUserDisabledAds ()
	{
		StartGame ();
		Press ("AdBannerManager DisableAd");
		// With ads disabled by the user, the press writes nothing at all.
		Assert.Equal ("", Press ("AdBannerManager ShowInterstitialAD"));
	}

	[Fact]
	public void AFacebookBannerErrorRequestsTheAdmobBanner ()
	{
		Store (FACEBOOK_RECORD, 1);
		// Only Audience Network fails here; its banner error must fall back to AdMob's banner,
		// which fills.
		AudienceNetworkAd.NoFill = true;
		StartGame ();
		Assert.Contains ("Ad view failed to load with error: No fill", Log);
		Assert.Contains (ADMOB_BANNER + "shown", Log);
	}

	[Fact]
	public void AnAdmobBannerFailureRequestsAgainOnTheNextFrame ()
	{
		// AdMob never fills, so each frame's failure leads to exactly one new request. After frame
		// n the log holds n entries, for example 3 after the third frame.
		AdMobAd.NoFill = true;
		ExampleHost.LoadScene (NO_SERVER);
		for (int frame = 1; frame <= 3; frame++)
		{
			EngineLoop.Frame ();
			Assert.Equal (frame, Count ("RequestAdmobBanner enter"));
		}
	}

	[Fact]
	public void TestBannerButtonsMoveTheFacebookBannerBy10AndShowTheTestText ()
	{
		Store (FACEBOOK_RECORD, 1);
		StartGame ();
		// The up press is expected to leave the banner at y 610 and log the screen, dpi and
		// density; the down press then moves it 10 lower, to 620.
		string up = Press ("AdBannerManager TestBannerUp");
		Assert.Contains (FACEBOOK_BANNER + "shown at y 610", up);
		Assert.Contains ("Test text: screen 1080x2160, dpi 480, density 3", up);
		Assert.Contains (FACEBOOK_BANNER + "shown at y 620", Press ("AdBannerManager TestBannerDown"));
	}

	[Fact]
	public void AdHandlerRunsQueuedCallbacksInItsUpdateThoseQueuedWhileDrainingIncluded ()
	{
		// Nothing runs before a frame. A callback queued from inside another still runs in that
		// same frame, right after it.
		AdHandler handler = new GameObject ("Ad").AddComponent<AdHandler> ();
		List<string> ran = new List<string> ();
		handler.executeOnMainThread (() => {
			ran.Add ("first");
			handler.executeOnMainThread (() => ran.Add ("queued while draining"));
		});
		Assert.Empty (ran);
		EngineLoop.Frame ();
		Assert.Equal (new[] { "first", "queued while draining" }, ran);
	}

	[Fact]
	public void AdHandlerRemoveFromParentRemovesOnlyTheHandler ()
	{
		GameObject ad = new GameObject ("Ad");
		AdHandler handler = ad.AddComponent<AdHandler> ();
		// A second component lets the test tell that only the handler goes, not the whole object.
		ad.AddComponent<MyUIRoot> ();
		handler.removeFromParent ();
		Assert.Null (ad.GetComponent (typeof (AdHandler)));
		Assert.NotNull (ad.GetComponent (typeof (MyUIRoot)));
	}

	[Fact]
	public void AdSettingsReachTheAndroidBridgeOnlyOnAndroid ()
	{
		AdSettings.AddTestDevice ("device-hash");
		AdSettings.SetUrlPrefix ("http://prefix/");
		// The Android lines show that the bridge picked for the current platform forwards both
		// settings.
		Assert.Contains ("Audience Network (Android): test device device-hash", Log);
		Assert.Contains ("Audience Network (Android): url prefix http://prefix/", Log);
		// The bridge is chosen once, so the choice on another platform is asked of its maker.
		Application.platform = RuntimePlatform.IPhonePlayer;
		// createInstance is private, so reflection calls it while the platform reads IPhonePlayer,
		// returning the bridge that platform would get.
		IAdSettingsBridge other = (IAdSettingsBridge) typeof (AdSettings).Assembly.GetType ("AudienceNetwork.AdSettingsBridge")
			.GetMethod ("createInstance", BindingFlags.NonPublic | BindingFlags.Static).Invoke (null, null);
		// Android is set back before the call, so the missing log line can only come from the
		// iPhone bridge.
		Application.platform = RuntimePlatform.Android;
		other.addTestDevice ("other-device");
		Assert.DoesNotContain ("other-device", Log);
	}
}
