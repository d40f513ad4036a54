// Stand-in for the Unity engine: the extent of a sprite.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 size;
	}
}
