/*
 * Wraps Unity Ads. It initializes once with the platform's game id, then routes the outcome of
 * each shown ad. A finished ad resumes play as a reconnect. For any other outcome, the collection
 * flag, which is cleared on every result, chooses between collection failure and the game result.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public static class DRADAFEN_UnityAdsManager
{
	// Raised by the collection popup before ShowAd; the continue popup keeps it down.
	public static bool _isCollectionFlag;

	private static bool mIsInitCalled;

	public static bool isInitialized
	{
		get { return Advertisement.isInitialized; }
	}

	public static void CheckInitialize()
	{
		// Later calls return at once, so Initialize is called only once, even before it reports
		// success.
		if(mIsInitCalled)
		{
			return;
		}
		mIsInitCalled = true;

		Dev1Framework framework = Dev1Framework.Instance;
		// Every platform except iPhone uses the Android id.
		string gameId = Application.platform == RuntimePlatform.IPhonePlayer ? framework.UnityAdsIOSID : framework.UnityAdsAndroidID;
		Advertisement.Initialize(gameId, framework.UnityAdsTestMode);
	}

	public static bool IsReady()
	{
		return Advertisement.IsReady();
	}

	public static void ShowAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(options);
	}

	private static void HandleShowResult(ShowResult result)
	{
		bool isCollection = _isCollectionFlag;
		_isCollectionFlag = false;

		if(result == ShowResult.Finished)
		{
			GameMainManager.Instance.loadingGameState(GameMainManager.GameState.TAG_GAMESTATE_RECONNECT);
		}
		else if(isCollection)
		{
			GameMainManager.Instance.collectionFail();
		}
		else
		{
			Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT);
		}
	}
}
