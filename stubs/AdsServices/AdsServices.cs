// Stand-in for the two web services that AdBannerManager.CheckCountry asks, which cannot be
// reached here: a geo-IP lookup and the game's ads config. Serves both on 127.0.0.1:
//   /                                   answers "<caller's address><br><country>"
//   /AdsConfig/FacebookAdsConfig.php?country=..  answers "true" when that country may have
//                                       Facebook ads, else "false"
// Usage: AdsServices PORT COUNTRY [ALLOWED,COUNTRIES]
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class AdsServices
{
	public static void Main (string[] args)
	{
		HttpListener listener = Start (int.Parse (args[0]), args[1], args.Length > 2 ? args[2].Split (',') : new string[0]);
		Console.WriteLine ("Serving on " + listener.Prefixes.First () + " until stopped");
		Task.Delay (-1).Wait ();
	}

	/// <summary>
	/// Starts serving: the country the geo-IP lookup reports, and the countries allowed Facebook ads.
	/// </summary>
	public static HttpListener Start (int port, string country, string[] facebookCountries)
	{
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
		listener.Start ();
		Task.Run (() => {
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext ();
				}
				catch (HttpListenerException)
				{
					return;
				}
				string answer = context.Request.Url.AbsolutePath == "/AdsConfig/FacebookAdsConfig.php"
					? (facebookCountries.Contains (context.Request.QueryString["country"]) ? "true" : "false")
					: context.Request.RemoteEndPoint.Address + "<br>" + country;
				byte[] body = Encoding.UTF8.GetBytes (answer);
				context.Response.OutputStream.Write (body, 0, body.Length);
				context.Response.Close ();
			}
		});
		return listener;
	}
}
