// Stand-in for the mobile game-service plugin: the answer to LoadTopScores.
public class UM_LeaderboardResult
{
	public bool IsSucceeded;
	public UM_Leaderboard Leaderboard;
}
