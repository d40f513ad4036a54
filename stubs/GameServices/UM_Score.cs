// Stand-in for the mobile game-service plugin: one player's score.
public class UM_Score
{
	public string PlayerId;
	public long LongScore;
}
