// Stand-in for the Unity engine: the base of textures.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
		public FilterMode filterMode;
	}
}
