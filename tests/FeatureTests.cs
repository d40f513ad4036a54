/*
 * End-to-end tests that boot the registered scenes through GameTest, drive the game with button
 * calls, SendMessage taps and key presses, and step frames with Engine.Frame, Engine.Run and
 * RunUntil. Each then checks game and UI state, labels, PlayerPrefs and the lines the host printed
 * into log. Every test starts from the state that GameTest's constructor resets, so stored values
 * a test depends on, such as a high score or a collection score, are set before Boot or
 * StartWithIntroGoal. Checks on log read either any line or only the last one, so the order of
 * calls matters where log.Last is used.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class FeatureTests : GameTest
{
	[Fact]
	public void BootGoesThroughSplashAndSignInToTheTitle()
	{
		// The high score is stored under the per-player HighScoreKey; 7 is expected in the
		// framework, on the leaderboard, on the title label and in the first of three top-score
		// rows, the other two reading 0.
		PlayerPrefs.SetInt(HighScoreKey, 7);
		Boot();

		Assert.Contains("StartSplash", log);
		Assert.NotNull(Object.FindObjectOfType<GameMainManager>());
		Assert.True(DRADAFEN_PlatformManager.Instance.IsLogIn());
		Assert.Equal(DRADAFEN_UIState.DRADAFEN_UIState_TitleUI, UI.uiState);
		Assert.Equal(7, Framework.HighScore);
		Assert.Equal(7, LeaderboardScore);
		Assert.Equal("7", UI.TitleUI.HighScoreLabel.text);
		Assert.Equal(new[] { "7", "0", "0" }, UI.TitleUI.TopScoreLabels.Select(l => l.text));
		Assert.False(UI._loadingUI.activeSelf);
		Assert.Contains("[Banner] show", log);
		Assert.True(Framework.IsEnableBackKey);
	}

	[Fact]
	public void GoalsScoreCountObjectsAndRaiseTheLevel()
	{
		// Turning the wind off keeps AimedGoal's straight-ahead taps scoring; the intro throw
		// already counts as a score of 1.
		StartWithIntroGoal(windOff: true);
		Assert.Equal(1, Framework.GameScore);
		Assert.Equal(1, Main.collectionScore);
		Assert.Equal(1f, Main._arrowAngle.angleSeconds);

		for(int i = 0; i < 4; i++) AimedGoal();

		Assert.Equal(5, Framework.GameScore);
		Assert.Equal(5, Framework.GameObjectCount);
		// After five goals in all, angleSeconds has moved from 1 to 1.5, which is how the level
		// change shows here.
		Assert.Equal(1.5f, Main._arrowAngle.angleSeconds);
		Assert.Equal("5", UI.IngameUI.ScoreLabel.text);
	}

	[Fact]
	public void AMissGoesToTheContinuePopupAndOnToTheResult()
	{
		// With a continue still available, a miss opens the continue popup. No then ends the game:
		// the score of 1 becomes the stored and submitted high score, and the round's collection
		// score moves into GameDataManager, leaving Main's at 0.
		StartWithIntroGoal();
		Miss();
		Assert.Equal(DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI, UI.uiState);
		Assert.True(UI.IngamePopupUI.gameObject.activeSelf);

		UI.IngamePopupUI.ClickedNoButton();

		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT, Framework.gameState);
		Assert.Equal("1", UI.GameResultUI.HighScoreLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt(HighScoreKey));
		Assert.Equal(1, LeaderboardScore);
		Assert.Equal(1, GameDataManager.Instance.getCollectionScore());
		Assert.Equal(0, Main.collectionScore);
	}

	[Fact]
	public void ContinueThroughTheRewardedAdKeepsTheScore()
	{
		StartWithIntroGoal();
		Miss();
		// Yes shows the rewarded ad, which GameTest sets to finish, and 0.1 s later play resumes
		// with the score kept; GamePlayCount stays 1, so a continue is not counted as a new play.
		// The second miss goes straight to the result.
		UI.IngamePopupUI.ClickedYesButton();
		Engine.Run(0.1f);

		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING, Framework.gameState);
		Assert.Equal(DRADAFEN_UIState.DRADAFEN_UIState_IngameUI, UI.uiState);
		Assert.Equal(1, Framework.GameScore);
		Assert.Equal(1, Framework.GamePlayCount);

		Miss();
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT, Framework.gameState);
	}

	[Fact]
	public void TheCollectionPopupShowsTheReachedItemAndYesGoesOn()
	{
		// A stored collection score of 1 plus the intro goal gives 2, the score that RuleTests
		// shows for item 1, so this miss opens the collection popup with item 1's thumbnail
		// instead of the continue popup.
		GameDataManager.Instance.AddScorePlayerSetting(1);
		StartWithIntroGoal();
		Miss();

		Assert.True(UI._collectionPopup.gameObject.activeSelf);
		Assert.Equal("item_thumbnail_1", UI._collectionPopup._collectionItem.mainTexture.name);
		Assert.Equal(2, GameDataManager.Instance.getScoreLastScore());

		// Yes continues play as the continue popup would; the next miss shows the ordinary
		// continue popup, not the collection popup again.
		UI._collectionPopup.ClickedYesButton();
		Engine.Run(0.1f);
		Assert.False(UI._collectionPopup.gameObject.activeSelf);
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING, Framework.gameState);
		Assert.Equal(1, Framework.GameScore);

		Miss();
		Assert.False(UI._collectionPopup.gameObject.activeSelf);
		Assert.Equal(DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI, UI.uiState);
	}

	[Fact]
	public void TheCollectionListShowsLockedAndUnlockedRowsAndCloses()
	{
		// With 10 stored, the first two of the five rows read UNLOCKED and the others show their
		// unlock score (25, 50, 80).
		GameDataManager.Instance.AddScorePlayerSetting(10);
		Boot();
		GameObject.Find("CollectionButton").SendMessage("showCollectionItemList");

		CollectionListView list = UI._collectionListView;
		// The list pauses the game by setting timeScale to 0; closing it sets timeScale back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("MyScore : 10", list._totalScore.text);
		Transform grid = list._gridObject.transform;
		string[] rows = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).FindChild("ItemContent").GetComponent<UILabel>().text).ToArray();
		Assert.Equal(new[] { "UNLOCKED", "UNLOCKED", "Unlock Score : 25", "Unlock Score : 50", "Unlock Score : 80" }, rows);

		list.ClickedCollectionCloseButton();
		Engine.Run(0.2f);
		Assert.False(list.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		Main.showCollectionList();
		// Escape while the list is open closes the list without also opening the quit dialog, so
		// Current stays null.
		Engine.Press(KeyCode.Escape);
		Engine.Run(0.2f);
		Assert.False(list.gameObject.activeSelf);
		Assert.Null(MobileNativeDialog.Current);
	}

	[Fact]
	public void TheBackKeyDialogResumesOnNoAndQuitsOnYes()
	{
		Boot();
		// On the title, Escape opens the quit dialog after one frame and pauses the game; NO
		// resumes at timeScale 1 without quitting, while YES sets Engine.Quit.
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.NotNull(MobileNativeDialog.Current);
		Assert.Equal(0f, Time.timeScale);

		MobileNativeDialog.Current.Answer(AndroidDialogResult.NO);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Engine.Quit);

		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		MobileNativeDialog.Current.Answer(AndroidDialogResult.YES);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void TheServicesAnswerTheirButtons()
	{
		PlayerPrefs.SetInt(HighScoreKey, 3);
		Boot();
		// The accumulated count of 5 for achievement_richman is logged as 10%, and the leaderboard
		// line ends with the player id and the stored score of 3.
		DRADAFEN_AchievementManager.Instance.IncreaseAccumObject("achievement_richman", 5);

		DRADAFEN_LeaderboardManager.Instance.ShowLeaderBoard();
		DRADAFEN_AchievementManager.Instance.ShowAchievement();
		DRADAFEN_PlatformManager.Instance.ShareGameResult(3);
		DRADAFEN_PlatformManager.Instance.GoToPlayStore();
		Assert.Contains(log, l => l.StartsWith("[Leaderboard]") && l.EndsWith("player-1 3"));
		Assert.Contains("[Achievements] achievement_richman: 10%", log);
		Assert.Contains(log, l => l.StartsWith("[Share]") && l.Contains("I got 3 scores"));
		Assert.Contains("OpenURL: market://details?id=local.paperbin", log);
		// Each step checks only the newest log line, so FocusOut and FocusIn are checked right
		// after they are called.
		DRADAFEN_AdmobManager.Instance.FocusOut();
		Assert.Equal("[Banner] hide", log.Last());
		DRADAFEN_AdmobManager.Instance.FocusIn();
		Assert.Equal("[Banner] show", log.Last());

		// The PROMOTION state shows an interstitial and ends on the title UI, which logs Title a
		// second time.
		Framework.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_PROMOTION);
		Assert.Contains("[Ads] interstitial", log);
		Assert.Equal(2, log.Count(l => l == "Title"));
		Assert.Equal(DRADAFEN_UIState.DRADAFEN_UIState_TitleUI, UI.uiState);
	}

	[Fact]
	public void TheDebugTogglesShowTheirState()
	{
		StartWithIntroGoal();
		// The three debug buttons toggle on SendMessage, and one frame lets the debug text fill
		// with the angle; pressing DebugButton again hides the text.
		GameObject.Find("DebugButton").SendMessage("isDebug");
		GameObject.Find("CleanDebugButton").SendMessage("isCleanDebug");
		GameObject wind = GameObject.Find("WindDebugButton");
		wind.SendMessage("isWindDebug");
		Engine.Frame();

		Assert.StartsWith("angle : ", Main._debugText.text);
		Assert.True(Main._debugText.gameObject.activeSelf);
		Assert.True(Main._isCleanDebug);
		Assert.True(Main._isWindDebug);
		Assert.True(wind.transform.FindChild("Image").gameObject.activeSelf);

		GameObject.Find("DebugButton").SendMessage("isDebug");
		Assert.False(Main._debugText.gameObject.activeSelf);
	}

	[Fact]
	public void TheGuidePopupOpensClosesAndTakesTheBackKey()
	{
		Boot();
		GameObject guide = UI.TitleUI.GameGuidePopup;
		UI.TitleUI.ClickedGuideOpenButton();
		Assert.True(guide.activeSelf);
		UI.TitleUI.ClickedGuideCloseButton();
		Assert.False(guide.activeSelf);

		UI.TitleUI.ClickedGuideOpenButton();
		// Escape while the guide is open closes only the guide; no quit dialog is opened.
		Engine.Press(KeyCode.Escape);
		Engine.Run(0.1f);
		Assert.False(guide.activeSelf);
		Assert.Null(MobileNativeDialog.Current);
	}

	[Fact]
	public void TheResultButtonsGoOnOrStartANewGame()
	{
		StartWithIntroGoal();
		Miss();
		UI.IngamePopupUI.ClickedNoButton();
		// The first result beats the stored 0, so the new-record sound plays; log is cleared so
		// the second result, a score of 1 that does not beat 1, can be checked for its absence.
		Assert.Contains("[Sound] FX_UI_NEWRECORD", log);

		GameObject buttons = GameObject.Find("GameOverButtonTest");
		// flowButton goes on playing with the score kept, while refreshButton starts a new game:
		// score 0, one more play counted and the continues reset to their initial count.
		buttons.SendMessage("flowButton");
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING, Framework.gameState);
		Assert.Equal(1, Framework.GameScore);

		log.Clear();
		Miss();
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT, Framework.gameState);
		Assert.DoesNotContain("[Sound] FX_UI_NEWRECORD", log);

		int plays = Framework.GamePlayCount;
		buttons.SendMessage("refreshButton");
		Assert.Equal(0, Framework.GameScore);
		Assert.Equal(DRADAFEN_UIState.DRADAFEN_UIState_IngameUI, UI.uiState);
		Assert.Equal(plays + 1, Framework.GamePlayCount);
		Assert.Equal(Framework.GameContinueInitCount, Framework.GameContinueAvailableCount);
	}

	[Fact]
	public void SharingAFileAndTheScreenGoesThroughTheJavaBridge()
	{
		Boot();
		DRADAFEN_PlatformManager.Instance.ShareImageFromFile("/sdcard/shot.png");
		// The file path is turned into a file URI and an activity is started, both through calls
		// logged by the Java bridge.
		Assert.Contains("[Java] android.net.Uri.parse(file:///sdcard/shot.png)", log);
		Assert.Contains(log, l => l.StartsWith("[Java] com.unity3d.player.UnityPlayer.currentActivity.startActivity("));

		GameObject.Find("WYAndroidNative").SendMessage("TestShareScreenShot");
		Engine.Frame();
		// The screenshot is logged as base64 in the fourth comma-separated argument, up to the
		// '...'. Its first bytes must be the PNG signature, and the big-endian IHDR width and
		// height at bytes 16 and 20 must equal Screen's size.
		string call = log.Single(l => l.Contains(".startShareScreenShot(Hello Share Intent, "));
		byte[] png = System.Convert.FromBase64String(call.Split(", ")[3].Split("...")[0]);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Equal(Screen.width, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		Assert.Equal(Screen.height, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
	}

	[Fact]
	public void TheScreenLogKeepsTheLastTenLines()
	{
		// Scene 0 is built as usual but with the screen log turned on before Boot loads it.
		Engine.AddScene(0, () =>
		{
			Scenes.BuildBoot();
			Framework.IsShowScreenLogMessage = true;
		});
		Boot();
		Assert.Contains("Title", UI.DebugUI.LogLabel.text.Split("\n"));

		for(int i = 0; i < 12; i++) DRADAFEN_Global.Log("line " + i);
		Assert.Equal(string.Join("\n", Enumerable.Range(2, 10).Select(i => "line " + i)), UI.DebugUI.LogLabel.text);
	}

	[Fact]
	public void TheUtilitiesSwitchListenersSortParticlesAndShowThePreloader()
	{
		Boot();
		AudioListener listener = Object.FindObjectOfType<AudioListener>();
		// SetAudioListener switches the scene's AudioListener off and on again.
		DRADAFEN_Global.SetAudioListener(false);
		Assert.False(listener.enabled);
		DRADAFEN_Global.SetAudioListener(true);
		Assert.True(listener.enabled);

		ParticleSortingOrder particle = Main._missParticle.GetComponent<ParticleSortingOrder>();
		// SetOrder sets every particle renderer at once. With m_isTestOrder set, activating the
		// miss particle and running a frame gives every renderer the order m_Order.
		particle.SetOrder(3);
		Assert.All(particle.m_ArrParticleRender, r => Assert.Equal(3, r.sortingOrder));
		particle.m_isTestOrder = true;
		particle.m_Order = 5;
		Main._missParticle.SetActive(true);
		Engine.Frame();
		Assert.All(particle.m_ArrParticleRender, r => Assert.Equal(5, r.sortingOrder));

		// Each preloader call is checked by the newest log line only.
		DRADAFEN_PlatformManager.Instance.SetPreloader(true);
		Assert.Equal("[Preloader] LOADING: Loading... Please Wait", log.Last());
		DRADAFEN_PlatformManager.Instance.SetPreloader(false);
		Assert.Equal("[Preloader] hidden", log.Last());
	}
}
