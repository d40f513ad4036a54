/*
 * Central game controller that survives scene loads and drives the game through a state machine.
 * ProcessGameState records the new state, runs that state's handler, then invokes any per-state
 * delegate registered in GameStateDelegates. Handlers often chain further states: INIT moves to
 * INTRO, and TITLE moves to LOGIN. Scores and counters are kept XOR-encoded through
 * DRADAFEN_XORValue and decoded on every read, and score changes are forwarded to the achievement
 * and leaderboard managers.
 */
using UnityEngine;

public class Dev1Framework : CSingletonMonobehaviour<Dev1Framework>
{
	[Tooltip("게임 패키지명")]
	[Header("[GameInfo]")]
	public string GamePackageName;
	[Tooltip("Game을 붙이지 않은 상태의 테스트인지 여부")]
	[Header("[Debug Mode]")]
	public bool IsNotGameMode;
	[Tooltip("HighScore를 초기화할지 여부")]
	public bool IsInitHighScore;
	[Tooltip("FrameRate 표시 여부")]
	public bool IsShowFrameRate;
	[Tooltip("LogMessage 표시 여부")]
	public bool IsShowLogMessage;
	[Tooltip("ScreenLogMessage 표시 여부")]
	public bool IsShowScreenLogMessage;
	[Tooltip("FunctiosnButtonBox 표시 여부")]
	public bool IsShowFunctionsButtonBox;
	[Tooltip("BannerArea 표시 여부")]
	public bool IsShowBannerArea;
	[Tooltip("BannerAD 강제 숨김 여부")]
	public bool ForceHideBannerAD;
	/// <summary>
	/// Ad spacing step: starts at InterstitialIntervalCount in Start, grows by one per shown ad up
	/// to InterstitialIntervalMaxCount.
	/// </summary>
	private int InterstitialIntervalFixCnt;
	[Tooltip("UnityAds 테스트모드 여부")]
	public bool UnityAdsTestMode;

	[Tooltip("게임 이어하기 가능 횟수 초기화값")]
	public int GameContinueInitCount = 1;			//이어하기 가능한 횟수 초기화값

	//프레임워크 멤버변수
	[HideInInspector]
	public bool IsFirstLogin;
	[HideInInspector]
	public bool IsEnableBackKey;
	[Header("[AD Settings]")]
	[Tooltip("전면광고 노출 간격")]
	public int InterstitialIntervalCount = 7;
	[Tooltip("전면광고 노출 간격 최대치")]
	public int InterstitialIntervalMaxCount = 10;
	[Tooltip("UnityAds AndroidID")]
	public string UnityAdsAndroidID = string.Empty;
	[Tooltip("UnityAds iOSID")]
	public string UnityAdsIOSID = string.Empty;
	[Tooltip("진행중인 GameState")]
	public DRADAFEN_GameState gameState = DRADAFEN_GameState.DRADAFEN_GameState_NONE;	// 현재 상태
	private DRADAFEN_GameState prevGameState = DRADAFEN_GameState.DRADAFEN_GameState_NONE;
	//게임별 멤버변수
	[HideInInspector]
	private int mGamePlayCount; // 플레이 횟수
	private int mGameContinueAvailableCount;	//남은 이어하기 가능한 횟수
	private int mGameObjectCount;			//게임 오브젝트 누적 포인트
	private int mGameScore;			//게임 스코어
	private int mHighScore;			//최고 점수
	private string mScoreUnit;		//점수 단위

	//변수 getter/setter
	public int GamePlayCount
	{
		// Each access goes through the encoder, so the backing field never holds the plain number;
		// ++ and -= decode, change and re-encode.
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGamePlayCount); }
		set { mGamePlayCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int GameContinueAvailableCount
	{
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGameContinueAvailableCount); }
		set { mGameContinueAvailableCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int GameObjectCount{
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGameObjectCount); }
		set { mGameObjectCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int GameScore{
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGameScore); }
		set { mGameScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int HighScore{
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mHighScore); }
		set { mHighScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public string ScoreUnit{
		get { return mScoreUnit; }
		set { mScoreUnit = value; }
	}

	//버튼 소리 콜백 delegate
	public delegate void OnGameButtonDelegate();
	//GameState 콜백 delegate
	public delegate void OnGameStateDelegate();
	/// <summary>
	/// Indexed by (int)DRADAFEN_GameState, so the array needs at least as many slots as the enum has
	/// values, or the delegate lookup throws.
	/// </summary>
	public static OnGameStateDelegate[] GameStateDelegates = new OnGameStateDelegate[(int)DRADAFEN_GameState.DRADAFEN_GameState_STATE_MAX];

	void Awake()
	{
		// Keeps the current size but switches to full screen, and hides the navigation bar.
		Screen.SetResolution(Screen.width, Screen.height, true);
		ApplicationChrome.navigationBarState = ApplicationChrome.States.Hidden;
		DontDestroyOnLoad(gameObject);	// 장면이 바뀌어도 계속 유지
	}

	void OnLevelWasLoaded(int level)
	{
		// Only scene index 1 triggers the title state.
		if(level == 1)		//ScenarioIntro(0) , Main(1)
		{
			ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_TITLE);
		}
	}

	// Use this for initialization
	void Start ()
	{
		InterstitialIntervalFixCnt = InterstitialIntervalCount;
		// Runs whatever starting state was set in the inspector.
		ProcessGameState(gameState);
	}

	#region GameState별 처리
	//진행중인 게임의 상태에 따라 처리
	public void ProcessGameState(DRADAFEN_GameState gameState)
	{
		// The field is set before the repeat check, so requesting the current state again changes
		// nothing and skips the delegate.
		this.gameState = gameState;
		if(this.gameState == prevGameState)
		{
			return;
		}

		switch (gameState)
		{
			case DRADAFEN_GameState.DRADAFEN_GameState_NONE:					// 초기 상태
				break ;
			case DRADAFEN_GameState.DRADAFEN_GameState_INIT:					// 다른 Scene 진입 전 초기화
				Init ();
				break ;
			case DRADAFEN_GameState.DRADAFEN_GameState_INTRO:					// Intro
				DRADAFEN_SplashManager.Instance.StartSplash();
				break;
			case DRADAFEN_GameState.DRADAFEN_GameState_LOGIN:					// Ingame에서 로그인
				// Login runs after a one-second delay rather than inside this call.
				Invoke("Login", 1.0f);
				break;
			case DRADAFEN_GameState.DRADAFEN_GameState_PROMOTION:				// 프로모션
				Promotion ();
				break ;
			case DRADAFEN_GameState.DRADAFEN_GameState_TITLE:					// 타이틀
				Title ();
				break ;
			case DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING:			// 게임 시작.
				GameStart ();
				break ;
			case DRADAFEN_GameState.DRADAFEN_GameState_GAME_OVER:				// 게임 오버 - 이어하기등 처리
				GameOver ();
				break ;
			case DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT:			// 게임 결과 화면
				GameResult ();
				break ;
			default:
				break ;
		}

		// Uses the parameter, not the field: after TITLE chains into LOGIN, LOGIN's delegate fires
		// first, then TITLE's.
		if(GameStateDelegates[(int)gameState] != null)
		{
			GameStateDelegates[(int)gameState]();
		}
		// Read from the field, so after a chained call this holds the last state reached, e.g.
		// LOGIN after TITLE.
		prevGameState = this.gameState;
	}

	#region 프레임워크 기본 처리
	//초기화(각종 매니저 초기화), 게임 초기화
	private void Init ()
	{
		DRADAFEN_UIManager.Instance.SetUIState(DRADAFEN_UIState.DRADAFEN_UIState_Init, false);
		DRADAFEN_PlatformManager.Instance.InitPlatform();
		GamePlayCount = 0;
		IsFirstLogin = true;
		IsEnableBackKey = false;
		if(IsInitHighScore)
		{
			// Resets the score under the key for whichever player is known at this moment.
			CSingleton<DRADAFEN_Prefs>.Instance.SetInt(DRADAFEN_LeaderboardManager.Instance.GetHighScoreKey(), 0);
		}

		Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_INTRO);
	}

	public void InitGame()
	{
		GameContinueAvailableCount = GameContinueInitCount;
		GameObjectCount = 0;

		InitScore();
	}

	//로그인 처리
	private void Login()
	{
		DRADAFEN_Global.Log("Login");
		// Skipped entirely unless IsFirstLogin is set, which Init does.
		if(!IsFirstLogin)
		{
			return;
		}

		DRADAFEN_PlatformManager.Instance.Login();
	}

	//공지, 프로모션 배너, 추가 기능
	private void Promotion()
	{
		DRADAFEN_AdmobManager.Instance.ShowInterstitialAd();
	}
	#endregion

	#region 게임 처리
	//타이틀 화면
	private void Title ()
	{
		DRADAFEN_Global.Log("Title");

		// A new round's counters and score are reset each time the title is shown.
		InitGame();
		DRADAFEN_UIManager.Instance.SetUIState(DRADAFEN_UIState.DRADAFEN_UIState_TitleUI, false);
		ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_LOGIN);
	}

	//게임 시작
	private void GameStart ()
	{
		DRADAFEN_Global.Log("GameStart");
		DRADAFEN_UnityAdsManager.CheckInitialize();
		// Returning from the continue popup reuses GAME_PLAYING. This check stops a continued run
		// from counting as a new play.
		if(DRADAFEN_UIManager.Instance.uiState != DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI)
		{
			Instance.IncreasePlayCount();
			bool isShowAD = DRADAFEN_AdmobManager.Instance.IsShowInterstitialAD();
			if(isShowAD)
			{
				DRADAFEN_AdmobManager.Instance.LoadInterstitialAd();
			}

			GoogleAnalytics.SendGamePlay();
		}
		DRADAFEN_UIManager.Instance.SetUIState(DRADAFEN_UIState.DRADAFEN_UIState_IngameUI, false);
	}

	public void GameOver()
	{
		// Example with GameContinueInitCount 1: the first game over shows the continue popup and
		// leaves 0; the second goes to the result.
		if(GameContinueAvailableCount > 0)
		{
			GameContinueAvailableCount--;
			DRADAFEN_UIManager.Instance.SetUIState(DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI, false);
		}
		else
		{
			Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT);
		}
	}
	//결과 화면
	private void GameResult ()
	{
		//최고기록 갱신 확인
		CheckHighScore();

		//결과 화면 표시
		DRADAFEN_UIManager.Instance.SetUIState(DRADAFEN_UIState.DRADAFEN_UIState_ResultUI, false);

		//전면 광고 표시
		bool isShowAD = DRADAFEN_AdmobManager.Instance.IsShowInterstitialAD();
		if(isShowAD)
		{
			DRADAFEN_AdmobManager.Instance.ShowInterstitialAd();
			// Example: count 7 and step 7 give step 8 and count 15, then 9 and 24, then 10 and 34;
			// the step stays at 10 after that.
			InterstitialIntervalFixCnt++;
			if(InterstitialIntervalFixCnt > InterstitialIntervalMaxCount)
			{
				InterstitialIntervalFixCnt = InterstitialIntervalMaxCount;
			}
			InterstitialIntervalCount += InterstitialIntervalFixCnt;
		}

		DRADAFEN_AchievementManager.Instance.IncreaseAchievement(1, ACHIEVEMENT_TYPE.PLAYCOUNT);
	}

	//최고기록 갱신 체크
	private void CheckHighScore()
	{
		if(GameScore > HighScore)
		{
			HighScore = GameScore;
			// Saved before synchronizing, so SynchronizeHighScore reads the new record as the
			// local value.
			CSingleton<DRADAFEN_Prefs>.Instance.SetInt(DRADAFEN_LeaderboardManager.Instance.GetHighScoreKey(), HighScore);
			DRADAFEN_LeaderboardManager.Instance.SynchronizeHighScore();
			DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_NEWRECORD");
		}
	}

	//점수 초기화
	private void InitScore ()
	{
		// Default unit is "m"; AddScore and SetScore replace it, with null when no unit is passed.
		ScoreUnit = "m";
		GameScore = 0;

		DRADAFEN_LeaderboardManager.Instance.SynchronizeHighScore();
	}

	//점수 갱신
	public void AddScore (int addScore, string unitString = null)
	{
		GameScore += addScore;
		ScoreUnit = unitString;
		DRADAFEN_UIManager.Instance.UpdateUI(DRADAFEN_UIState.DRADAFEN_UIState_IngameUI);

		// Sends the running total, so score achievements fire once the total meets their goal.
		DRADAFEN_AchievementManager.Instance.IncreaseAchievement(GameScore, ACHIEVEMENT_TYPE.SCORE);
	}

	//점수 갱신
	public void SetScore (int score, string unitString = null)
	{
		// Example: previous 25, new 40 gives 15 added to the accumulated score; a lower new score
		// adds 0.
		int addScore = score - GameScore;
		GameScore = score;
		ScoreUnit = unitString;
		DRADAFEN_UIManager.Instance.UpdateUI(DRADAFEN_UIState.DRADAFEN_UIState_IngameUI);
		DRADAFEN_AchievementManager.Instance.IncreaseAchievement(GameScore, ACHIEVEMENT_TYPE.SCORE);
		// Only a rise over the previous score is added to the accumulated value.
		DRADAFEN_AchievementManager.Instance.IncreaseAchievement(addScore > 0 ? addScore : 0, ACHIEVEMENT_TYPE.ACCUM_SCORE);
	}

	public void AccumScore(int count)
	{
		DRADAFEN_AchievementManager.Instance.IncreaseAchievement(count, ACHIEVEMENT_TYPE.ACCUM_SCORE);
	}

	//점수 갱신
	public void AddObject (string objName, int count)
	{
		// The running total grows, but achievements receive only this call's count.
		GameObjectCount += count;

		DRADAFEN_AchievementManager.Instance.IncreaseAccumObject(objName, count);

	}
	#endregion
	#endregion

	//플레이 횟수를 늘린다.
	public void IncreasePlayCount()
	{
		//플레이 횟수 증가
		GamePlayCount++;
		DRADAFEN_Global.Log("PlayCount:" + GamePlayCount);
	}

}
