// Stand-in for the Unity engine: a particle renderer's drawing order.
namespace UnityEngine
{
	public class ParticleRenderer : Component
	{
		public int sortingOrder;
	}
}
