// Stand-in for the mobile game-service plugin: the signed-in player.
public class UM_Player
{
	public string PlayerId;
}
