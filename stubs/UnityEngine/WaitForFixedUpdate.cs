// Stand-in for the Unity engine: waits for the next fixed (physics) step.
namespace UnityEngine
{
	public class WaitForFixedUpdate
	{
	}
}
