// Stand-in for the Unity engine: a scene load that completes on a later frame.
namespace UnityEngine
{
	public class AsyncOperation
	{
		internal int sceneIndex;
		public bool isDone;
	}
}
