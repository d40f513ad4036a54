// Stand-in for the Google Analytics plugin: prints each hit.
using UnityEngine;

public static class GoogleAnalytics
{
	public static void StartTracking()
	{
		Debug.Log("[Analytics] start tracking");
	}

	public static void SendGamePlay()
	{
		Debug.Log("[Analytics] event: GamePlay");
	}
}
