// Stand-in for the mobile game-service plugin: a leaderboard and its scores, highest first.
using System.Collections.Generic;

public class UM_Leaderboard
{
	public string id;
	public List<UM_Score> Scores = new List<UM_Score>();

	public List<UM_Score> GetScoresList(GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		return Scores;
	}
}
