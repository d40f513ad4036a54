// Stand-in for the mobile game-service plugin: its settings, with the game's one leaderboard.
using System.Collections.Generic;

public class UltimateMobileSettings
{
	public static readonly UltimateMobileSettings Instance = new UltimateMobileSettings();

	public List<UM_Leaderboard> Leaderboards = new List<UM_Leaderboard> { new UM_Leaderboard { id = "leaderboard_high_score" } };
}
