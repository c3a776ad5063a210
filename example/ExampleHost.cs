// The example host: does Unity's part for the game's scripts and no more. It sets the screen,
// loads the scene's objects with the project's components, runs the frame loop, and turns each
// line of standard input, "<Type> <Method> [args]", into the call a button would make.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class ExampleHost
{
	private const int FRAMES_A_LINE = 3;
	private const int FRAME_MILLISECONDS = 16;
	private const int WAIT_MILLISECONDS = 10000;

	/// <summary>
	/// Usage: [--screen WIDTHxHEIGHT] [--dpi DPI] [--server URL of the web services' stand-in]
	/// </summary>
	public static void Main (string[] args)
	{
		string screen = Option (args, "--screen", "1080x2160");
		Screen.width = int.Parse (screen.Split ('x')[0]);
		Screen.height = int.Parse (screen.Split ('x')[1]);
		Screen.dpi = float.Parse (Option (args, "--dpi", "480"));
		LoadScene (Option (args, "--server", null));
		RunFrames (FRAMES_A_LINE);

		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			if (line.Trim ().Length == 0)
				continue;
			Console.WriteLine ("> " + line);
			Press (line);
			RunFrames (FRAMES_A_LINE);
		}
	}

	/// <summary>
	/// The scene's objects, as the game's scene holds them; the server, when given, is the address
	/// of both web services the ads manager asks.
	/// </summary>
	public static void LoadScene (string server)
	{
		new GameObject ("UIRoot").AddComponent<MyUIRoot> ();
		new GameObject ("MusicManager").AddComponent<MusicManager> ();
		new GameObject ("StageManager").AddComponent<StageManager> ();
		new GameObject ("GameEngine").AddComponent<GameEngine> ();
		AdBannerManager ads = new GameObject ("AdBannerManager").AddComponent<AdBannerManager> ();
		if (server != null)
		{
			ads.countryServiceUrl = server;
			ads.adsConfigServiceUrl = server;
		}
	}

	/// <summary>
	/// Runs the frames given, then on while anything waits (a web answer, an ad's answer), for ten
	/// seconds at most.
	/// </summary>
	public static void RunFrames (int frames)
	{
		Stopwatch clock = Stopwatch.StartNew ();
		for (int i = 0; i < frames || (!EngineLoop.Idle && clock.ElapsedMilliseconds < WAIT_MILLISECONDS); i++)
		{
			EngineLoop.Frame ();
			Thread.Sleep (FRAME_MILLISECONDS);
		}
	}

	/// <summary>
	/// Calls the public method on the scene's component of that type, or the static method, with
	/// the words after it as its arguments; a result is logged.
	/// </summary>
	public static void Press (string line)
	{
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Type type = typeof (GameEngine).Assembly.GetTypes ().FirstOrDefault (t => t.Name == words[0]);
		MethodInfo method = type == null || words.Length < 2 ? null : type.GetMethod (words[1]);
		if (method == null || method.GetParameters ().Length != words.Length - 2)
		{
			Console.WriteLine ("No such button: " + line);
			return;
		}
		object target = method.IsStatic ? null : UnityEngine.Object.FindObjectOfType (type);
		object[] arguments = method.GetParameters ().Select ((p, i) => Convert.ChangeType (words[i + 2], p.ParameterType)).ToArray ();
		try
		{
			object result = method.Invoke (target, arguments);
			if (method.ReturnType != typeof (void))
				Console.WriteLine (words[0] + "." + words[1] + " returns " + result);
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine ("Exception: " + e.InnerException);
		}
	}

	private static string Option (string[] args, string name, string fallback)
	{
		int at = Array.IndexOf (args, name);
		return at >= 0 && at + 1 < args.Length ? args[at + 1] : fallback;
	}
}
