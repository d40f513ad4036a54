/*
 * Opens the Play Store page for the framework's configured package name.
 */
using UnityEngine;

public static class DRADAFEN_AOS_SocialSharingProxy
{
	public static void GoToPlayStore()
	{
		Application.OpenURL("market://details?id=" + Dev1Framework.Instance.GamePackageName);
	}
}
