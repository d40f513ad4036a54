// Stand-in for the Unity engine: waits for the end of the frame.
namespace UnityEngine
{
	public class WaitForEndOfFrame
	{
	}
}
