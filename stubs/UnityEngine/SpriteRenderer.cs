// Stand-in for the Unity engine: draws a sprite (the stand-in draws nothing).
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
