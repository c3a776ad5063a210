using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine, the ad SDKs and PlayerPrefs are one static world: tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game on a 1080x2160 screen at 480 dpi, with empty PlayerPrefs, every ad
/// network filling, and the log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	// Nothing listens there, so the country check fails at once and changes nothing.
	protected const string NO_SERVER = "http://127.0.0.1:1/";

	private readonly StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		Console.SetOut (log);
		EngineLoop.PlayerPrefsFile = Path.GetTempFileName ();
		GoogleMobileAds.Api.AdMobAd.NoFill = false;
		AudienceNetwork.AudienceNetworkAd.NoFill = false;
		ChartboostSDK.CBExternal.NoFill = false;
		Screen.width = 1080;
		Screen.height = 2160;
		Screen.dpi = 480f;
		EngineLoop.Restart ();
	}

	public void Dispose ()
	{
		File.Delete (EngineLoop.PlayerPrefsFile);
	}

	protected string Log { get { return log.ToString (); } }

	protected static void Store (string record, int value)
	{
		PlayerPrefs.SetInt (record, value);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Loads the example's scene and runs frames until nothing waits.
	/// </summary>
	protected void StartGame (string server = NO_SERVER)
	{
		ExampleHost.LoadScene (server);
		ExampleHost.RunFrames (3);
	}

	protected void Restart ()
	{
		EngineLoop.Restart ();
		log.GetStringBuilder ().Clear ();
	}

	/// <summary>
	/// Presses the button, as a line of the example's input, runs frames until nothing waits, and
	/// returns what was logged meanwhile.
	/// </summary>
	protected string Press (string line)
	{
		int from = Log.Length;
		ExampleHost.Press (line);
		ExampleHost.RunFrames (3);
		return Log.Substring (from);
	}

	protected int Count (string text)
	{
		return Regex.Matches (Log, Regex.Escape (text)).Count;
	}
}
