// Stand-in for the Google ads plugin: interstitial events and banners.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
	public static Action OnInterstitialLoaded;
	public static Action OnInterstitialOpened;

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return new GoogleMobileAdBanner();
	}
}
