// Stand-in for OSHookBridge, the app's platform SDK bridge, which can't be had here. Settings:
// GAME_BUNDLE_VERSION (the bundle version, 1 when unset) and GAME_SERVER_URL (the server's base
// address, http://127.0.0.1:8080/ when unset). It shows no ads.
using System;
using System.Net.Http;
using UnityEngine;

public static class OSHookBridge {
	public static int getBundleVersion()
	{
		return int.Parse(Environment.GetEnvironmentVariable("GAME_BUNDLE_VERSION") ?? "1");
	}

	public static string getUrl()
	{
		return Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8080/";
	}

	/// <summary>
	/// True when the server answers at all.
	/// </summary>
	public static bool isOnline()
	{
		try
		{
			using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(2) })
				client.GetAsync(getUrl()).GetAwaiter().GetResult();
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public static void TryToShowBanner()
	{
		Debug.Log("OSHookBridge: a banner was asked for (no ads here)");
	}
}
