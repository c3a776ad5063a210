// Stand-in for the Chartboost SDK, an ad service that is not rebuilt. A cache request answers on a
// later frame, filled unless a test sets CBExternal.NoFill; showing an interstitial consumes it.
// Each step is logged.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ("Default");

		private readonly string name;

		private CBLocation (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public static class CBExternal
	{
		/// <summary>
		/// The one switch a test may flip: while set, every cache request answers "no fill".
		/// </summary>
		public static bool NoFill = false;

		private static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation> ();

		static CBExternal ()
		{
			EngineLoop.Restarted += interstitials.Clear;
		}

		public static void cacheInterstitial (CBLocation location)
		{
			Cache ("interstitial", location, () => interstitials.Add (location));
		}

		public static void cacheMoreApps (CBLocation location)
		{
			Cache ("more apps page", location, () => { });
		}

		public static bool hasInterstitial (CBLocation location)
		{
			return interstitials.Contains (location);
		}

		public static void showInterstitial (CBLocation location)
		{
			if (interstitials.Remove (location))
				Debug.Log ("Chartboost: interstitial at " + location + " shown full screen");
			else
				Debug.Log ("Chartboost: no interstitial cached at " + location + ", nothing shown");
		}

		private static void Cache (string what, CBLocation location, System.Action keep)
		{
			Debug.Log ("Chartboost: caches " + what + " at " + location);
			EngineLoop.Later (() => {
				if (NoFill)
				{
					Debug.Log ("Chartboost: no fill for " + what + " at " + location);
					return;
				}
				keep ();
				Debug.Log ("Chartboost: " + what + " at " + location + " cached");
			});
		}
	}
}
