// Stand-in for Google Mobile Ads (AdMob), an ad service that is not rebuilt. A load answers on a
// later frame, filled unless a test sets AdMobAd.NoFill; showing an interstitial consumes it and it
// is then dismissed. Each step is logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Bottom
	}

	public enum Gender
	{
		Male
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	/// <summary>
	/// The request's targeting only steers which ad a real server picks; the stand-in keeps none.
	/// </summary>
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddKeyword (string keyword)
			{
				return this;
			}

			public Builder SetGender (Gender gender)
			{
				return this;
			}

			public Builder SetBirthday (DateTime birthday)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tag)
			{
				return this;
			}

			public Builder AddExtra (string key, string value)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	/// <summary>
	/// What a banner and an interstitial share: the events, and a load answered on a later frame.
	/// </summary>
	public abstract class AdMobAd
	{
		/// <summary>
		/// The one switch a test may flip: while set, every load answers "no fill".
		/// </summary>
		public static bool NoFill = false;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		protected readonly string description;
		protected bool loaded;
		private bool destroyed;

		protected AdMobAd (string description)
		{
			this.description = "AdMob " + description;
		}

		public void LoadAd (AdRequest request)
		{
			Debug.Log (description + ": loads");
			EngineLoop.Later (() => {
				if (destroyed)
					return;
				if (NoFill)
				{
					Debug.Log (description + ": no fill");
					if (OnAdFailedToLoad != null)
						OnAdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "No fill" });
					return;
				}
				loaded = true;
				Debug.Log (description + ": loaded");
				if (OnAdLoaded != null)
					OnAdLoaded (this, EventArgs.Empty);
			});
		}

		public void Destroy ()
		{
			destroyed = true;
			Debug.Log (description + ": destroyed");
		}

		/// <summary>
		/// The user looks at the ad, then closes it: opening and closed on a later frame.
		/// </summary>
		protected void OpenAndClose ()
		{
			EngineLoop.Later (() => {
				if (OnAdOpening != null)
					OnAdOpening (this, EventArgs.Empty);
				Debug.Log (description + ": closed by the user");
				if (OnAdClosed != null)
					OnAdClosed (this, EventArgs.Empty);
			});
		}
	}

	public class BannerView : AdMobAd
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base ("banner " + adUnitId + " at the " + position)
		{
		}

		public void Show ()
		{
			Debug.Log (description + ": shown");
		}

		public void Hide ()
		{
			Debug.Log (description + ": hidden");
		}
	}

	public class InterstitialAd : AdMobAd
	{
		public InterstitialAd (string adUnitId) : base ("interstitial " + adUnitId)
		{
		}

		public bool IsLoaded ()
		{
			return loaded;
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
			OpenAndClose ();
		}
	}
}
