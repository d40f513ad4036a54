// Stand-in for the Unity engine: the log, printed by the host.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message?.ToString());
		}
	}
}
