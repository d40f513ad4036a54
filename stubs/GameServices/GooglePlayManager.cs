// Stand-in for the mobile game-service plugin: Google Play events.
using System;

public static class GooglePlayManager
{
	public static Action<GooglePlayResult> ActionAchievementsLoaded;
}
