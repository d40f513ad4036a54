// Stand-in for the mobile ads plugin: interstitial ads.
using UnityEngine;

public static class UM_AdManager
{
	public static void Init()
	{
		Debug.Log("[Ads] init");
	}

	public static void LoadInterstitialAd()
	{
		Engine.Later(() =>
		{
			GoogleMobileAd.OnInterstitialLoaded?.Invoke();
		});
	}

	public static void ShowInterstitialAd()
	{
		Debug.Log("[Ads] interstitial");
		GoogleMobileAd.OnInterstitialOpened?.Invoke();
	}
}
