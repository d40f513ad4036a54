// Stand-in for the Unity engine: the scene's ears.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
	}
}
