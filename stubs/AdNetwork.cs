// Stand-in for the ad network's plug-in: it records what the game asks it to show, for the host's
// screen, and shows no ad. An interstitial asked for with none loaded is not shown.
using System;
using UnityEngine;

public static class AdNetwork
{
	static bool interstitialLoaded;

	public static void Start() => Engine.Record("ads started");

	public static void LoadInterstitial() => interstitialLoaded = true;

	public static void ShowInterstitial()
	{
		if (interstitialLoaded)
			Engine.Record("ad interstitial shown");
		interstitialLoaded = false;
	}

	public static AdBanner ShowBanner(Enum size, Enum horizontal, Enum vertical)
	{
		var banner = new AdBanner { place = $"{size} {horizontal} {vertical}" };
		Engine.Record($"ad banner {banner.place} shown");
		return banner;
	}
}

public class AdBanner
{
	internal string place;

	public void Hide() => Engine.Record($"ad banner {place} hidden");
}
