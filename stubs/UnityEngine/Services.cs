// Stand-in for the Unity engine's services that the game's scripts call (a host program, not
// rebuilt): PlayerPrefs kept in a file, WWW doing a real HTTP GET, Resources read from the build's
// Resources folder, and audio that only logs what plays (no sound device here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values;

		/// <summary>
		/// The saved values, read from the file at the first use after a start.
		/// </summary>
		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int> ();
					if (File.Exists (EngineLoop.PlayerPrefsFile))
						foreach (string[] pair in File.ReadAllLines (EngineLoop.PlayerPrefsFile).Select (l => l.Split ('=')))
							values[pair[0]] = int.Parse (pair[1]);
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values[key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (EngineLoop.PlayerPrefsFile, Values.Select (p => p.Key + "=" + p.Value));
		}

		internal static void Reload ()
		{
			values = null;
		}
	}

	/// <summary>
	/// An HTTP GET started when made; a coroutine that yields it resumes once the answer is in.
	/// </summary>
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient ();
		private readonly Task<string[]> request;

		public WWW (string url)
		{
			request = Get (url);
		}

		public bool isDone { get { return request.IsCompleted; } }

		public string text { get { return request.Result[0]; } }

		/// <summary>
		/// Null when the request succeeded.
		/// </summary>
		public string error { get { return request.Result[1]; } }

		private static async Task<string[]> Get (string url)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync (url);
				string body = await response.Content.ReadAsStringAsync ();
				return new[] { body, response.IsSuccessStatusCode ? null : (int) response.StatusCode + " " + response.ReasonPhrase };
			}
			catch (Exception e)
			{
				return new[] { "", e.Message };
			}
		}
	}

	public class TextAsset : Object
	{
		public TextAsset (string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public static class Resources
	{
		/// <summary>
		/// Loads Resources/path.txt from beside the build as a TextAsset; null when there is none.
		/// </summary>
		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists (file) ? new TextAsset (File.ReadAllText (file)) { name = path } : null;
		}
	}

	public sealed class AudioClip : Object
	{
		/// <summary>
		/// A clip of silence: no sound files ship with the scripts.
		/// </summary>
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Component
	{
		public float pitch = 1f;
		public int priority = 128;

		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("Audio: plays " + clip.name + " at pitch " + pitch + ", priority " + priority);
		}
	}
}
