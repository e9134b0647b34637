// Stand-in for the MoPub ads plugin: loaded ad units, the banner and the interstitial of each, shown in the game's log.
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
	private static readonly HashSet<string> s_adUnits = new HashSet<string>();
	private static readonly HashSet<string> s_interstitialsRequested = new HashSet<string>();

	public static void loadPluginsForAdUnits(string[] adUnitIds)
	{
		foreach (string adUnitId in adUnitIds)
		{
			s_adUnits.Add(adUnitId);
		}
		Debug.Log("MoPub: loaded ad units " + string.Join(", ", adUnitIds));
	}

	public static void showBanner(string adUnitId, bool shouldShow)
	{
		if (IsLoaded(adUnitId))
		{
			Debug.Log("MoPub: banner " + adUnitId + (shouldShow ? " shown" : " hidden"));
		}
	}

	public static void requestInterstitialAd(string adUnitId, string keywords)
	{
		if (IsLoaded(adUnitId))
		{
			s_interstitialsRequested.Add(adUnitId);
			Debug.Log("MoPub: interstitial " + adUnitId + " requested (" + keywords + ")");
		}
	}

	public static void showInterstitialAd(string adUnitId)
	{
		if (!IsLoaded(adUnitId))
		{
			return;
		}
		if (!s_interstitialsRequested.Remove(adUnitId))
		{
			Debug.LogWarning("MoPub: interstitial " + adUnitId + " was not requested");
			return;
		}
		Debug.Log("MoPub: interstitial " + adUnitId + " shown");
	}

	private static bool IsLoaded(string adUnitId)
	{
		if (s_adUnits.Contains(adUnitId))
		{
			return true;
		}
		Debug.LogError("MoPub: ad unit " + adUnitId + " is not loaded");
		return false;
	}
}
