// Stand-in for the Unity engine: a sound of the Resources folder; only its length is read.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}
}
