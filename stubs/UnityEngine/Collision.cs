// Stand-in for the Unity engine: what a body hit.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;
	}
}
