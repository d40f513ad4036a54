// Stand-in for the Unity engine: a sprite's texture and extent.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Texture2D texture;
		public Bounds bounds;
	}
}
