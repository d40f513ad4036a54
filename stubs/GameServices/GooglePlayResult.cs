// Stand-in for the mobile game-service plugin: the outcome of a Google Play call.
public class GooglePlayResult
{
	public bool isSuccess;
}
