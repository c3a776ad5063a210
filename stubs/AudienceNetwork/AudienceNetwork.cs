// Stand-in for the parts of the Audience Network SDK (an ad service, not rebuilt) that
// src/AudienceNetwork/ lacks. An ad registers the SDK's AdHandler on a GameObject; a load answers
// on a later frame, filled unless a test sets AudienceNetworkAd.NoFill, and every callback reaches
// the game through AdHandler.executeOnMainThread. Showing an interstitial consumes it.
using System;
using AudienceNetwork.Utility;
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdSize
	{
		// The value is the banner's height.
		BANNER_HEIGHT_50 = 50
	}

	public interface IAdSettingsBridge
	{
		void addTestDevice (string deviceID);

		void setUrlPrefix (string urlPrefix);
	}

	/// <summary>
	/// Where the SDK would hand the settings to its Android library; here it logs them.
	/// </summary>
	internal class AdSettingsBridgeAndroid : AdSettingsBridge
	{
		public override void addTestDevice (string deviceID)
		{
			Debug.Log ("Audience Network (Android): test device " + deviceID);
		}

		public override void setUrlPrefix (string urlPrefix)
		{
			Debug.Log ("Audience Network (Android): url prefix " + urlPrefix);
		}
	}

	/// <summary>
	/// Screen figures in the ad's units: device pixels over the density (dpi / 160).
	/// </summary>
	internal class AdUtilityBridge
	{
		public static readonly AdUtilityBridge Instance = new AdUtilityBridge ();

		public double width ()
		{
			return convert (Screen.width);
		}

		public double height ()
		{
			return convert (Screen.height);
		}

		public double convert (double deviceSize)
		{
			return deviceSize * 160.0 / (Screen.dpi > 0 ? Screen.dpi : 160.0);
		}

		public void prepare ()
		{
			// The native views would be readied here; the stand-in has none.
		}
	}

	public abstract class AudienceNetworkAd : IDisposable
	{
		/// <summary>
		/// The one switch a test may flip: while set, every load answers "no fill".
		/// </summary>
		public static bool NoFill = false;

		protected readonly string description;
		protected bool loaded;
		private AdHandler handler;

		protected AudienceNetworkAd (string description)
		{
			this.description = "Audience Network " + description;
		}

		public void Register (GameObject gameObject)
		{
			handler = gameObject.AddComponent<AdHandler> ();
		}

		public void LoadAd ()
		{
			Debug.Log (description + ": loads");
			AdHandler loading = handler;
			EngineLoop.Later (() => {
				if (loading != handler)
					return;
				loaded = !NoFill;
				Debug.Log (description + (loaded ? ": loaded" : ": no fill"));
				if (loaded)
					Callback (Loaded ());
				else if (Failed () != null)
					Callback (() => Failed () ("No fill"));
			});
		}

		public void Dispose ()
		{
			Debug.Log (description + ": disposed");
			if (handler != null)
				handler.removeFromParent ();
			handler = null;
		}

		protected abstract Action Loaded ();

		protected abstract Action<string> Failed ();

		protected void Callback (Action callback)
		{
			if (callback != null)
				handler.executeOnMainThread (callback);
		}
	}

	public sealed class AdView : AudienceNetworkAd
	{
		public Action AdViewDidLoad;
		public Action<string> AdViewDidFailWithError;
		public Action AdViewWillLogImpression;
		public Action AdViewDidClick;

		private readonly AdSize size;
		private bool impressionLogged;

		public AdView (string placementId, AdSize size) : base ("banner " + placementId)
		{
			this.size = size;
		}

		/// <summary>
		/// Shows the banner across the screen with its top at y, in the ad's units.
		/// </summary>
		public void Show (double y)
		{
			AdUtility.prepare ();
			Debug.Log (description + ": shown at y " + y + ", " + AdUtility.width () + " by " + (int) size + " (screen " + AdUtility.width () + " by " + AdUtility.height () + ")");
			if (loaded && !impressionLogged)
			{
				impressionLogged = true;
				Callback (AdViewWillLogImpression);
			}
		}

		protected override Action Loaded ()
		{
			return AdViewDidLoad;
		}

		protected override Action<string> Failed ()
		{
			return AdViewDidFailWithError;
		}
	}

	public sealed class InterstitialAd : AudienceNetworkAd
	{
		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;
		public Action InterstitialAdWillLogImpression;
		public Action InterstitialAdDidClick;

		public InterstitialAd (string placementId) : base ("interstitial " + placementId)
		{
		}

		public void Show ()
		{
			if (!loaded)
			{
				Debug.Log (description + ": not loaded, nothing shown");
				return;
			}
			loaded = false;
			Debug.Log (description + ": shown full screen");
			Callback (InterstitialAdWillLogImpression);
		}

		protected override Action Loaded ()
		{
			return InterstitialAdDidLoad;
		}

		protected override Action<string> Failed ()
		{
			return InterstitialAdDidFailWithError;
		}
	}
}
