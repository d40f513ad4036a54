// Stand-in for the native UI plugin: the loading preloader.
using UnityEngine;

public static class MNP
{
	public static void ShowPreloader(string title, string message)
	{
		Debug.Log("[Preloader] " + title + ": " + message);
	}

	public static void HidePreloader()
	{
		Debug.Log("[Preloader] hidden");
	}
}
