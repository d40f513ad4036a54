// Stand-in for the Unity engine: a running coroutine, which another may wait on.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal float resumeAt;
	}
}
