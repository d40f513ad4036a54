// Stand-in for the Unity engine: the running application.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.Quit = true;
		}

		/// <summary>
		/// Unity would open the link; this stub only logs it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation { sceneIndex = index };
			Engine.LoadLater(op);
			return op;
		}
	}
}
