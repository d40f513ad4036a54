// Stand-in for Unity Ads: plays an ad and reports its end on a later frame. A test may set
// whether an ad is ready and how it ends.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static ShowResult result = ShowResult.Finished;
		public static bool ready = true;

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			Debug.Log("[UnityAds] init " + gameId + (testMode ? " (test)" : ""));
			isInitialized = true;
		}

		public static bool IsReady()
		{
			return isInitialized && ready;
		}

		public static void Show(ShowOptions options)
		{
			Debug.Log("[UnityAds] show");
			Engine.Later(() =>
			{
				options.resultCallback?.Invoke(result);
			});
		}
	}
}
