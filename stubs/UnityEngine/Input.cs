// Stand-in for the Unity engine: keys that the host presses, released within the frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}
	}
}
