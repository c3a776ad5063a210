/*
 * Runs the country check against a local HTTP service built by AdsServices and checks what the
 * answer does to FacebookAdsAllowedRecord. A country in the allowed list turns Facebook ads on
 * from the next start, and one outside it turns them off. An unreachable service leaves the record
 * unchanged.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class CountryCheckTests : GameTest
{
	private HttpListener services;

	/// <summary>
	/// Starts the web services' stand-in on a free port of 127.0.0.1 and returns its address.
	/// </summary>
	private string Serve (string country, params string[] facebookCountries)
	{
		// Binding to port 0 lets the system pick a free port; the probe is stopped so AdsServices
		// can bind that same port.
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint) probe.LocalEndpoint).Port;
		probe.Stop ();
		services = AdsServices.Start (port, country, facebookCountries);
		return "http://127.0.0.1:" + port + "/";
	}

	private void StartAgain ()
	{
		// The service is stopped before restarting, so the second start finds no service.
		if (services != null)
			services.Stop ();
		Restart ();
		StartGame ();
	}

	[Fact]
	public void AnAllowedCountryTurnsFacebookOnFromTheNextStart ()
	{
		StartGame (Serve ("US", "GB", "US"));
		Assert.Contains ("cID=US", Log);
		Assert.Contains ("set FACEBOOK ads TRUE", Log);
		// The answer only changes the stored record, so this start still uses AdMob.
		Assert.Contains ("RequestAdmobBanner", Log);
		StartAgain ();
		Assert.Contains ("RequestFacebookBanner", Log);
		Assert.Contains ("RequestFacebookInterstitial", Log);
	}

	[Fact]
	public void ACountryNotAllowedTurnsFacebookOff ()
	{
		Store ("FacebookAdsAllowedRecord", 1);
		StartGame (Serve ("FR", "US"));
		Assert.Contains ("set FACEBOOK ads FLASE", Log);
		StartAgain ();
		Assert.Contains ("RequestAdmobBanner", Log);
		Assert.DoesNotContain ("RequestFacebookBanner", Log);
	}

	[Fact]
	public void AnUnreachableServiceIsLoggedAndTheRecordKept ()
	{
		Store ("FacebookAdsAllowedRecord", 1);
		StartGame (NO_SERVER);
		Assert.Contains ("www get country code error:", Log);
		Restart ();
		Assert.Equal (1, PlayerPrefs.GetInt ("FacebookAdsAllowedRecord"));
	}
}
